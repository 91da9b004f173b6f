/*
 * Serves as the main menu. On wake it loads the ad networks and shows an interstitial. On start it
 * shows another interstitial, hides the loading dialog and hooks each button's touch-down event to
 * a handler that loads level selection, opens a link or starts a game-services sign-in. Start also
 * keeps one persistent looping audio object across scene loads and records its volume.
 */
using UnityEngine;
using ChartboostSDK;

public class MainMenu : MonoBehaviour {
	
	public GameObject playButton,moreButton,rateUsButton,gameCenterButton,loadingDialog;
	/// <summary>
	/// Set from the kept music's volume on each Start; static, so other classes can read it without
	/// an instance.
	/// </summary>
	public static float volumeVal;
	// The audio object kept from the first visit to this menu.
	static GameObject music;
	void Awake(){
		AdNetworkID_Android.LoadAdNetworks ();
		AdMob.showInterstitial ();
		Debug.Log ("### Ads    Loaded AdNetworks");
		
	}
	
	void Start () {
		Chartboost.showInterstitial(CBLocation.Default);
		loadingDialog.gameObject.SetActive(false);
		playButton.GetComponent<DialogButton>().TouchDown_Click_Event += startGame;
		moreButton.GetComponent<DialogButton>().TouchDown_Click_Event += moreGame;
		rateUsButton.GetComponent<DialogButton>().TouchDown_Click_Event += RateUS;
		gameCenterButton.GetComponent<DialogButton>().TouchDown_Click_Event += GameCenter;
		// On a return to this menu the scene brings its own audioObject beside the kept one; it is
		// removed, so that the music is found and played once.
		foreach(GameObject copy in FindObjectsOfType<GameObject>()){
			// On the first visit `music` is still null, so nothing is destroyed.
			if(music && copy.name == "audioObject" && copy != music){
				DestroyImmediate(copy);
			}
		}
		// This runs after the loop, so the lookup finds the one remaining audio object, which then
		// survives later scene loads.
		DontDestroyOnLoad (GameObject.Find ("audioObject"));
		music = GameObject.Find ("audioObject");
		if(!GameObject.Find ("audioObject").audio.isPlaying){
			GameObject.Find ("audioObject").audio.Play();		
		}
		GameObject.Find ("audioObject").audio.loop=true;
		volumeVal=GameObject.Find ("audioObject").audio.volume;
		GameObject.Find ("planeSound").audio.PlayDelayed(.45f);
		}
	void startGame(GameObject sender){
		
		loadingDialog.gameObject.SetActive(true);
		Application.LoadLevel ("LevelSelection");
		print("in start event ::");
		Invoke ("loadLevelSelection",1.5f);
		
	}
	void loadLevelSelection(){
		loadingDialog.gameObject.SetActive(false);
		Application.LoadLevel ("LevelSelection");
	}
	void moreGame(GameObject sender){
		Application.OpenURL (AdNetworkID_Android.MORE_APPS_URL);
		
	}
	void RateUS(GameObject sender){
		Application.OpenURL(AdNetworkID_Android.Rate_US_URL);
	}
	
	
	void GameCenter(GameObject sender){
		GooglePlayCenterWrapper.Instance ();
		GooglePlayCenterWrapper.beginSignIn();
	}
}
