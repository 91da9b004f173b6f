/*
 * tankHit calls Explode on every component of this object and its children through
 * BroadcastMessage.
 */
using UnityEngine;

public class TankHitted : MonoBehaviour {

	public void tankHit(){
		
		BroadcastMessage("Explode");
	}
}
