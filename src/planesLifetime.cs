using UnityEngine;

public class planesLifetime : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	/// <summary>
	/// Auto-property, so it starts at 0, and nothing here changes it.
	/// </summary>
	public int hitShots { get; set; }
	// Update is called once per frame
	void Update () {
	
	}
}
