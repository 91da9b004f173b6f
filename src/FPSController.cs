using UnityEngine;

/// <summary>
/// The player's motor. FPSInputController hands it the aim and the move of each frame.
/// </summary>
public class FPSController : MonoBehaviour {
	
	public float speed = 5;
	// Degrees a pixel of aim turns the view.
	public float sensitivity = 0.1f;
	float boost = 1;
	float breath;
	Transform fpsCamera;
	
	void Awake(){
		fpsCamera = GameObject.Find("FPSCamera").transform;
	}
	
	// The player turns around the vertical, the camera up and down. Holding the breath steadies
	// the aim.
	public void Aim(Vector2 aim){
		float turn = sensitivity / (1 + breath);
		transform.Rotate(0, aim.x * turn, 0);
		fpsCamera.Rotate(-aim.y * turn, 0, 0);
	}
	
	// Along the player's facing: z ahead, x to the side.
	public void Move(Vector3 direction){
		transform.position += transform.rotation * direction * (speed * boost * Time.deltaTime);
	}
	
	public void Boost(float value){
		boost = value;
	}
	
	public void Holdbreath(float value){
		breath = value;
	}
}
