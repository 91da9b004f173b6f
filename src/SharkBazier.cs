/*
 * Crossfades Myself to Swim at start and on every frame.
 */
using UnityEngine;

public class SharkBazier : MonoBehaviour {
	
	public Transform Myself;
	
	void Start () {
		Myself.animation.CrossFade("Swim", 0.3f);
	}
	
	void Update () {
		Myself.animation.CrossFade("Swim", 0.3f);
	}
}
