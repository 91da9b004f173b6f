/*
 * Runs one shooting level in a scene that all five levels share. The static levelNo decides how
 * many children of the "Planes" object are switched on, and every frame the kill count in
 * Hit_Body.enemyHitCount is compared against that level's target. Start resets static flags in
 * FPSInputController, Hit_Body and BazerPath, activates the targets, then hides all but the first
 * seven for 25 seconds. Update bobs the ship, refreshes the two TextMesh counters, shrinks the red
 * bar from heliFiring.hitCountVal, and schedules either boolCompleteLevel or boolGameOver. Both
 * end paths freeze time, show a dialog and wire its buttons to scene loads.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ChartboostSDK;

public class GameManeger : MonoBehaviour {
	
	/// <summary>
	/// Static, so the value LevelSelection sets before loading the scene survives the load; only 1
	/// to 5 activate planes or a win check.
	/// </summary>
	public static int levelNo;
	public Transform Goal;
	public Camera gunCam;
	GunHanddle gunHanddle;
	AudioSource audioSource;
	
	public bool ifLevel5Comp = true;
	
	public GameObject levelComp;
	public GameObject gameOver;	
	public GameObject gameTimer;	
	public GameObject timerDialog;
	public GameObject loadingDialog;
	public GameObject ScopeImage;
	
	public GameObject gORetryBtn;
	public GameObject gOHomeBtn;
	public GameObject nLnextLevelBtn;	
	public GameObject nLRetryBtn;	
	
	public int tempLevelNo;
	/// <summary>
	/// Lets only the first end path that runs, win or loss, play its sound.
	/// </summary>
	bool playOnce = true;
	
	public AudioClip deadSound;
	public AudioClip levelCompSound;
	public AudioClip levelFailSound;
	
	
	List<GameObject> planesArr = new List<GameObject>();
	/// <summary>
	/// Counts of planes and helicopters actually switched on; their sum is the target shown in
	/// planesToHit.
	/// </summary>
	int planesToActive;
	int heliToActive;
	/// <summary>
	/// Last seen heliFiring.hitCountVal, so the bar shrinks only when that value changes.
	/// </summary>
	float oldValue;
	
	public GameObject crossHairZoom;
	int tempTime;
	
	public GameObject planesToHit;
	public GameObject planesHitted;
	
	public Transform cubeBlack;
	public Transform cubeRed;
	public GameObject shipToMove;
	
	bool floatup;
	
	/// <summary>
	/// Stays true until either end path runs; the level checks schedule completion only while it is
	/// true.
	/// </summary>
	bool killedPlayer = true;
	
	void Awake(){
		gunHanddle = GameObject.Find("Player").GetComponent<GunHanddle>();
	}
	
	// Use this for initialization
	void Start () {
		// Uses the attached AudioSource when there is one; GameOver plays through audioSource.
		if(audio){
			audioSource = audio;
		}
		// Both end paths set timeScale to 0, and timeScale is global across scene loads, so it is
		// restored here.
		Time.timeScale = 1;
		AdMob.StopAdMob();
		levelComp.SetActive(false);
		gameOver.SetActive(false);
		timerDialog.SetActive(true);
		loadingDialog.SetActive(false);
		Hit_Body.enemyHitCount = 0;
		FPSInputController.levelComplete = true;
		FPSInputController.pauseBool = false;
		BazerPath.isStopPath1 = false;
		// Order matters: SetActiveRemainingPlanes collects the children planesToSetActive switched
		// on, and setplanesToHit shows the counts it set.
		planesToSetActive();
		SetActiveRemainingPlanes();
		setplanesToHit();
		cubeRed.transform.renderer.material.mainTexture = (Texture)Resources.Load("black_bar", typeof(Texture));
		crossHairZoom.SetActive(true);
		CBExternal.showInterstitial(CBLocation.Default);
		AdMob.StopAdMob();
			
	}
	
	void setplanesToHit (){
		planesHitted.GetComponent<TextMesh>().text = string.Format("{0}", Hit_Body.enemyHitCount);
		planesToHit.GetComponent<TextMesh>().text = string.Format("{0}", (planesToActive + heliToActive));
	}
	
	void SetScaleX(){
		if(oldValue == heliFiring.hitCountVal)
			return;
		oldValue = heliFiring.hitCountVal;
		// Subtracts the whole current hitCountVal, not the change. With the bar's x at 1.0 and
		// hitCountVal 0.25, x becomes 0.75; if hitCountVal then becomes 0.5, x drops to 0.25.
		cubeRed.transform.localScale -= new Vector3(heliFiring.hitCountVal, 0, 0);
		// Below zero the bar is clamped, the shared value is reset, and game over follows 1.5
		// seconds later.
		if(cubeRed.localScale.x < 0){
			cubeRed.transform.localScale = new Vector3(0, 0, 0);
			print("scale is 0 then ");
			CancelInvoke("SetScaleX");
			heliFiring.hitCountVal = 0;
			Invoke("boolGameOver",1.5f);
		} 
	}
	
	/// <summary>
	/// Children are taken in hierarchy order. Levels 1 and 2 take the first 2 and 5 children
	/// whatever their tag. Levels 3, 4 and 5 take up to 4, 5 and 5 helicopters plus 8, 10 and 15
	/// others.
	/// </summary>
	void planesToSetActive(){
		foreach(Transform child in GameObject.Find("Planes").transform){
			if(levelNo == 1){
				planesToActive ++;	
				print("name of objects "+child.name);			
				child.gameObject.SetActive(true);
				if(planesToActive == 2){
					break;
				}	
				
			}

			if(levelNo == 2){
				planesToActive ++;
				print("name of objects "+child.name);
				child.gameObject.SetActive(true);	
				if(planesToActive == 5){
					break;
				}
				
			}
			
			if(levelNo == 3){
				print("name of objects "+child.name);
				// In level 3, a helicopter found after four are on falls through to the else
				// branch and counts as a plane while fewer than 8 planes are on.
				if(child.tag == "HelicopterTag" && heliToActive < 4){
					child.gameObject.SetActive(true);
					print("heli count "+heliToActive);
					heliToActive ++;
				}	
				else if (planesToActive < 8){
					planesToActive ++;
					print("planes  count "+planesToActive);
					child.gameObject.SetActive(true);	
				}
			}
			if(levelNo == 4){
				print("name of objects "+child.name);
				if(child.tag == "HelicopterTag" && heliToActive < 5){
					child.gameObject.SetActive(true);
					heliToActive ++;
				}	
				else if (planesToActive < 10){
					planesToActive ++;
					child.gameObject.SetActive(true);	
				}
			}	
			// At most 5 + 15 = 20 targets, which matches the threshold in LevelFive.
			if(levelNo == 5){
				print("name of objects "+child.name);
				if(child.tag == "HelicopterTag" && heliToActive < 5){
					child.gameObject.SetActive(true);
					heliToActive ++;
				}	
				else if(planesToActive < 15){
					planesToActive ++;
					child.gameObject.SetActive(true);	
				}
			}		
		}
		
		
	}
	
	void SetActiveRemainingPlanes(){
		
		foreach(Transform child in GameObject.Find("Planes").transform){
			// Only children that planesToSetActive switched on are collected, in hierarchy order.
			if(child.gameObject.activeSelf){
				planesArr.Add(child.gameObject);
			}
		}
		
		
		print ("size of array ?? "+planesArr.Count);
		
		if(planesArr.Count > 6){
			print ("index of item");
			foreach (GameObject plane in planesArr) {
				int index = planesArr.IndexOf(plane);
				// Index greater than 6 hides the eighth and later, so seven stay visible; with 20
				// active, 13 are hidden.
				if (index > 6){
					plane.SetActive(false);
				}
			}
		}
		
		// Scaled time, so the 25 seconds pause whenever timeScale is 0.
		Invoke("visiblePlanes",25f);
		
	}
	
	void visiblePlanes(){
		foreach (GameObject plane in planesArr) {
			int index = planesArr.IndexOf(plane);
			if (index > 6){
					plane.SetActive (true);
				}
		}
	}
	
	void visibleItem(GameObject item){
		item.SetActive(true);
	}
	
	// Update is called once per frame
	void  Update () {
		// A new coroutine starts on every frame.
		if(floatup){
			StartCoroutine(floatingup());
		}
		else if (!floatup){
			StartCoroutine(floatingdown());	
		}
		setplanesToHit();
		SetScaleX();
		if(levelNo == 1){
			LevelOne();
		}
		else if(levelNo == 2){
			LevelTwo();
		}
		else if(levelNo == 3){
			LevelThree();
		}
		else if(levelNo == 4){
			LevelFour();
		}
		else if(levelNo == 5){
			LevelFive();
		}
	}
	
	IEnumerator floatingup(){
		// Moves one step at 0.3 units per second, then after 2 seconds flips floatup, which makes
		// Update start the other coroutine.
		shipToMove.transform.position += (new Vector3(0, 0.3f * Time.deltaTime, 0));
		yield return new WaitForSeconds(2.0f);
		floatup = false;
		print ("floatingup");	
	}
	
	IEnumerator floatingdown(){
		shipToMove.transform.position -= (new Vector3(0, 0.3f * Time.deltaTime, 0));
		yield return new WaitForSeconds(2.0f);
		floatup = true;
		print ("floatingDOWN");	
	}
	
	void LevelOne(){
		// Targets equal what planesToSetActive can activate: 2, 5, 4+8=12, 5+10=15 and 5+15=20.
		if(Hit_Body.enemyHitCount>=2){
			if(killedPlayer){
				// Scheduled on every frame while the target is met; boolCompleteLevel clears
				// killedPlayer, which stops new scheduling.
				Invoke("boolCompleteLevel",1.5f);
			}
		}
	
	}
	
	void LevelTwo(){
		if(Hit_Body.enemyHitCount>=5){
			if(killedPlayer){
				Invoke("boolCompleteLevel",1.5f);
			}
		}
	
	}
	
	void LevelThree(){
		if(Hit_Body.enemyHitCount >= 12){
			if(killedPlayer){
				Invoke("boolCompleteLevel",1.5f);
			}
		}	
	
	}
	
	void LevelFour(){
		if(Hit_Body.enemyHitCount >= 15){
			if(killedPlayer){
				Invoke("boolCompleteLevel",1.5f);
			}
		}
	}
	
	void LevelFive(){
		if(Hit_Body.enemyHitCount >= 20){
			if(killedPlayer){
				Invoke("boolCompleteLevel",1.5f);
			}
		} 
	}
	void boolGameOver(){
		gameOver.SetActive(true);		
		ScopeImage.SetActive(false);
		gunHanddle.zoomFinish();
		ifLevel5Comp = false;
		GameOver();
		timerDialog.SetActive(false);
		killedPlayer = false;
		// Destroying the Camera component removes only that component, not its GameObject.
		if(gunCam != null){
			Destroy(gunCam);
		}
		if(playOnce){
			audio.PlayOneShot(deadSound);
		playOnce = false;
		}
	}
		
	void boolCompleteLevel(){
		if(levelNo == 1){
			// Unlock keys read by LevelSelection.Start, where a value of 1 shows the level button.
			PlayerPrefs.SetInt("LevelTwo", 1);
		}
		else if (levelNo == 2){
			PlayerPrefs.SetInt("LevelThree", 1);
		}
		else if (levelNo == 3){
			PlayerPrefs.SetInt("LevelFour", 1);
		}
		else if (levelNo == 4){
			PlayerPrefs.SetInt("LevelFive", 1);
		}
		else if (levelNo == 5){
			PlayerPrefs.SetInt("LevelFive", 1);
		}
		ifLevel5Comp = true;
		levelComp.SetActive(true);
		ScopeImage.SetActive(false);		
		LevelComplete();
		timerDialog.SetActive(false);
		heliFiring.hitCountVal = 0;
		killedPlayer = false;
		
		if(gunCam != null){
			Destroy(gunCam);
		}
		if(playOnce){
			audio.PlayOneShot(levelCompSound);
		playOnce = false;
		}
		print("level comp here 22");
	}
	
 	/// remove all game objects tagged for destruction
	public void DeleteAll() {
  		// FindObjectsOfType returns only active objects, so inactive ones tagged doDestroy stay.
  		GameObject[] objArr =  GameObject.FindObjectsOfType<GameObject>();
  		foreach (GameObject obj in objArr) { 
  			if (obj.tag == "doDestroy") {
     			
				 GameObject.DestroyImmediate(obj);
    			GameObject.Destroy(obj);   
			}      
  		}
		
 	}
	
	void LevelComplete(){
		
		DeleteAll();
		AdMob.showInterstitial();
		// Handlers are added to DialogButton's event and run when the dialog buttons are touched.
		nLnextLevelBtn.GetComponent<DialogButton>().TouchDown_Click_Event += NextLevel;
		nLRetryBtn.GetComponent<DialogButton>().TouchDown_Click_Event += RetryGame;
		crossHairZoom.SetActive(false);
		GameObject.Find("FPSCamera").audio.Stop();
		// Freezes scaled time and pending Invokes, so every button handler sets timeScale back to
		// 1.
		Time.timeScale = 0f;
	}
	
	void GameOver(){
		
		// PlayDelayed plays the source's own clip after 2 seconds, while PlayOneShot plays the
		// fail clip at once.
		audioSource.PlayDelayed(2);
		audioSource.PlayOneShot(levelFailSound);
		
		DeleteAll();
		AdMob.showInterstitial();
		gORetryBtn.GetComponent<DialogButton>().TouchDown_Click_Event += RetryGame;
		gOHomeBtn.GetComponent<DialogButton>().TouchDown_Click_Event += HomeScreen;
		crossHairZoom.SetActive(false);
		Time.timeScale = 0;	
		GameObject.Find("FPSCamera").audio.Stop();
		
	} 
	
	void NextLevel(GameObject sender){
		DeleteAll();
		loadingDialog.SetActive(true);
		FPSInputController.pauseBool = false;
		Time.timeScale = 1;		
		
		
		Application.LoadLevel("LevelSelection");
		GameObject.Find("FPSCamera").audio.Play();
	}
	
	public void RetryGame(GameObject sender){
			// Replay the game!
		Time.timeScale = 1;
		loadingDialog.SetActive(true);
		// Statics survive the reload, so the kill count is reset here; Start repeats the other
		// resets.
		Hit_Body.enemyHitCount = 0;
		
		Application.LoadLevel(Application.loadedLevel);
		BazerPath.stopItween = false;
		FPSInputController.levelComplete = true;
		FPSInputController.pauseBool = false;
		GameObject.Find("FPSCamera").audio.Play();
	}
	
	public void HomeScreen(GameObject sender){
		DeleteAll();
		Time.timeScale = 1;		
		
		loadingDialog.SetActive(true);
		FPSInputController.pauseBool = false;
		Application.LoadLevel("MainScreen");
	} 
	
}
