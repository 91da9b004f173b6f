using UnityEngine;

/// <summary>
/// The sniper rifle on the player: the shot and the scope. The scope image is this script's to
/// show; FPSInputController and GameManeger only hide it.
/// </summary>
public class GunHanddle : MonoBehaviour {
	
	public GameObject scopeImage;
	public float normalView = 60;
	// Fields of view of the scope's steps.
	public float[] zoomViews = {20, 8};
	int zoomStep;
	bool zoomed;
	Camera fpsCamera;
	
	void Awake(){
		fpsCamera = GameObject.Find("FPSCamera").GetComponent<Camera>();
	}
	
	// A shot through the centre of the screen. Only the nearest thing hit takes it.
	public void Shoot(){
		RaycastHit hit;
		if(!Physics.Raycast(fpsCamera.ScreenPointToRay(new Vector3(Screen.width / 2, Screen.height / 2, 0)), out hit)){
			return;
		}
		Hit_Body body = hit.collider.GetComponent<Hit_Body>();
		if(body != null){
			body.Hit();
		}
		TankHitted tank = hit.collider.GetComponent<TankHitted>();
		if(tank != null){
			tank.tankHit();
		}
	}
	
	// Toggles between the normal view and the scope at its current step.
	public void Zoom(){
		zoomed = !zoomed;
		ShowZoom();
	}
	
	public void ZoomAdjust(int steps){
		zoomStep = Mathf.Clamp(zoomStep + steps, 0, zoomViews.Length - 1);
		ShowZoom();
	}
	
	public void zoomFinish(){
		zoomed = false;
		zoomStep = 0;
		ShowZoom();
	}
	
	void ShowZoom(){
		fpsCamera.fieldOfView = zoomed ? zoomViews[zoomStep] : normalView;
		scopeImage.SetActive(zoomed);
	}
}
