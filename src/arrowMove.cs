using UnityEngine;

public class arrowMove : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		// Moves between the current y and y 8 over 2 s and reverses at each end without stopping.
		iTween.MoveTo(gameObject, iTween.Hash("y", 8, "time", 2, "loopType", "pingPong", "delay", 0.1, "easeType", "easeInOutQuad"));
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
