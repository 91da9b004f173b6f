/*
 * Level menu. Wires five level buttons and a back button, shows each later level's button only
 * when its PlayerPrefs unlock key equals 1 (otherwise its locked overlay), and on selection sets
 * GameManeger.levelNo and loads the single gameplay scene. Level one has no lock check and is
 * always offered.
 */
using UnityEngine;

public class LevelSelection : MonoBehaviour {
	
	public GameObject levelOne;
	public GameObject levelTwo;
	public GameObject levelThree;
	public GameObject levelFour;
	public GameObject levelFive;
	
	public GameObject lockedTwo;
	public GameObject lockedThree;
	public GameObject lockedFour;
	public GameObject lockedFive;
	
	public GameObject levelOneDialog;
	public GameObject levelTwoDialog;
	public GameObject levelThreeDialog;
	public GameObject levelFourDialog;
	public GameObject levelFiveDialog;
	
	public GameObject backBtn;
	
	void Awake(){
	}
	
	// Use this for initialization
	void Start () {
		if(audio){
			// Volume comes from the static MainMenu.volumeVal.
			audio.volume = MainMenu.volumeVal;
		}
		// Loading dialogs start hidden and are shown just before a scene load.
		levelOneDialog.SetActive(false);
		levelTwoDialog.SetActive(false);
		levelThreeDialog.SetActive(false);
		levelFourDialog.SetActive(false);
		levelFiveDialog.SetActive(false);
		
		levelOne.GetComponent<DialogButton>().TouchDown_Click_Event += SelectLevelOne;
		levelTwo.GetComponent<DialogButton>().TouchDown_Click_Event += SelectLevelTwo;
		levelThree.GetComponent<DialogButton>().TouchDown_Click_Event += SelectLevelThree;
		levelFour.GetComponent<DialogButton>().TouchDown_Click_Event += SelectLevelFour;
		levelFive.GetComponent<DialogButton>().TouchDown_Click_Event += SelectLevelFive;		
		backBtn.GetComponent<DialogButton>().TouchDown_Click_Event += HomeScreen;
		
		// GetInt returns 0 for a missing key, so on a first run levels two to five show as locked.
		if(PlayerPrefs.GetInt("LevelTwo") == 1){
			levelTwo.SetActive(true);
			lockedTwo.SetActive(false);
		}
		else{
			levelTwo.SetActive(false);
			lockedTwo.SetActive(true);
		}
		
		if(PlayerPrefs.GetInt("LevelThree") == 1){
			levelThree.SetActive(true);
			lockedThree.SetActive(false);
		}
		else{
			levelThree.SetActive(false);
			lockedThree.SetActive(true);
		}
		if(PlayerPrefs.GetInt("LevelFour") == 1){
			levelFour.SetActive(true);
			lockedFour.SetActive(false);
		}
		else{
			levelFour.SetActive(false);
			lockedFour.SetActive(true);
		}
		if(PlayerPrefs.GetInt("LevelFive") == 1){
			levelFive.SetActive(true);
			lockedFive.SetActive(false);
		}
		else{
			levelFive.SetActive(false);
			lockedFive.SetActive(true);
		}
	}
	
	
	void SelectLevelOne(GameObject sender){
		levelOneDialog.SetActive(true);
		// Kill count is static and outlives scene loads, so it is cleared before each level.
		Hit_Body.enemyHitCount = 0;
		// All five levels load Scene_001; GameManeger reads levelNo there to choose its targets
		// and its win count.
		GameManeger.levelNo = 1;
		Application.LoadLevel("Scene_001");
		
	}
	
	void SelectLevelTwo(GameObject sender){
		levelTwoDialog.SetActive(true);
		Hit_Body.enemyHitCount = 0;
		print("tester"+sender.tag);
		GameManeger.levelNo = 2;
		Application.LoadLevel("Scene_001");
	} 
	 
	void SelectLevelThree(GameObject sender){
		levelThreeDialog.SetActive(true);
		Hit_Body.enemyHitCount = 0;
		GameManeger.levelNo = 3;
		Application.LoadLevel("Scene_001");
	} 
	
	void SelectLevelFour(GameObject sender){
		levelFourDialog.SetActive(true);
		Hit_Body.enemyHitCount = 0;
		GameManeger.levelNo = 4;
		Application.LoadLevel("Scene_001");
	} 
	
	void SelectLevelFive(GameObject sender){
		levelFiveDialog.SetActive(true);
		Hit_Body.enemyHitCount = 0;
		GameManeger.levelNo = 5;
		Application.LoadLevel("Scene_001");
	}
	
	void HomeScreen(GameObject sender){
		Application.LoadLevel("MainScreen");
	}
 
}
