/*
 * Moves a shark toward the goal object at Speed units per second at its own height, while
 * crossfading to Swim on every frame.
 */
using UnityEngine;

public class SharkAnim : MonoBehaviour {
	public Transform Myself;
	
	public GameObject goal;
	public Vector3 targetPosition;
	public int timethink;
	public float Speed = 3.0f;

	
	void Start () {
		if(Myself != null)
      Myself.animation.CrossFade("Swim", 0.3f);
	}
	
	void Update () {
		if(Myself != null)
      Myself.animation.CrossFade("Swim", 0.3f);
		// timethink counts frames; until it reaches zero the target keeps its inspector value,
		// then it follows goal every frame.
		if (timethink <= 0) {
			 targetPosition = goal.transform.position;
        }
        else {
            timethink--;
        }
        // Copying y keeps the movement horizontal.
        targetPosition.y = transform.position.y;
       transform.position = Vector3.MoveTowards(transform.position, targetPosition, Time.deltaTime * Speed);
    }
}
