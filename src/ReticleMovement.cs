/*
 * Each frame, casts a ray from the camera through the mouse and moves this object to where it hits
 * the object named ground, at height 5.
 */
using UnityEngine;
public class ReticleMovement : MonoBehaviour {

	void Update () {
		Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		RaycastHit[] hits = Physics.RaycastAll (ray);

		foreach (RaycastHit hit in hits) {
			if (hit.collider.name == "ground") { 
					transform.position = new Vector3 (hit.point.x, 5, hit.point.z);
			}
					
		}
	}
}

struct casthit{
public int index;
public float distance;
public string name;
}

struct casthit2{
public int index;
public float distance;
public string name;
}
