/*
 * Crossfades Myself to Walking on every frame until BazerPath.stopItween is set.
 */
using UnityEngine;

public class SoldierWalk : MonoBehaviour {
	
	public Transform Myself;
	public float fireRate = 1.5f;
	
	void Start () {
		
	}
	
	void Update () {
		if(!BazerPath.stopItween){
			Myself.animation.CrossFade("Walking", 0.03f);
		}
	}
}
