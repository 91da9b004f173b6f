/*
 * Handles the pause dialog's buttons. Resume restores time, the HUD buttons and the pause flag;
 * retry resets static state and reloads the current scene; home clears objects tagged doDestroy
 * and loads the main screen.
 */
using UnityEngine;

public class PauseScript : MonoBehaviour {
	
	GameManeger gameManeger = new GameManeger();
	public GameObject resumeButtom;
	public GameObject homeButton;
	public GameObject retryButton;
	public GameObject pauseDialog;
	
	public GameObject timer;
	
	public GameObject zoomBtn;
	public GameObject fireBtn;
	
	// Use this for initialization
	void Start () {
		resumeButtom.GetComponent<DialogButton>().TouchDown_Click_Event += resumeGame;
		homeButton.GetComponent<DialogButton>().TouchDown_Click_Event += homeScreen;
		retryButton.GetComponent<DialogButton>().TouchDown_Click_Event += retryScreen;
	}
	
	public void resumeGame (GameObject sender) {
		Time.timeScale = 1;
		pauseDialog.SetActive(false);
		timer.SetActive(true);
		zoomBtn.SetActive(true);
		fireBtn.SetActive(true);
		FPSInputController.pauseBool = false;
	}
	
	public void retryScreen(GameObject sender){
			// Replay the game!
		Time.timeScale = 1;
		// Static fields survive the reload, so they are reset before it.
		Hit_Body.enemyHitCount = 0;
		BazerPath.stopItween = false;
		FPSInputController.pauseBool = false;
		Application.LoadLevel(Application.loadedLevel);
	}
	
	public void homeScreen(GameObject sender){
		gameManeger.DeleteAll();
		Time.timeScale = 1;
		Application.LoadLevel("MainScreen");
	}
}
