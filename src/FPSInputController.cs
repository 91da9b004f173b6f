using UnityEngine;

[RequireComponent(typeof(FPSController))]

public class FPSInputController : MonoBehaviour 
{
	private GunHanddle gunHanddle;

    private FPSController FPSmotor = null;

	private TouchScreenVal touchMove;

	public GameObject fireButton, zoomButton, pauseButton, buttonsDialog, pauseDialog, timerDialog, gameoverDialog, levelCompDialog;
	/// <summary>
	/// The per-frame aim, move and button display run only while this flag is true and the game is
	/// not paused.
	/// </summary>
	public static bool levelComplete = true;
	public static bool pauseBool;
	private bool zoomBool = true;
	public GameObject scopeImg;
	private bool zoomInBool, zoomOutBool;

    //Use this for initialization.
    void Start() 
	{
		//Hide pause dialog.
		this.pauseDialog.SetActive(false);
		//Display for buttons dialog.
		this.buttonsDialog.SetActive(true);
		//Display for timer dialog.
		this.timerDialog.SetActive(true);

		//Events for fire button.
		this.fireButton.GetComponent<DialogButton>().TouchDown_Click_Event += this.ShootGun;
		//Events for zoom button.
        this.zoomButton.GetComponent<DialogButton>().TouchDown_Click_Event += this.ZoomGun;
		//Events for pause button.
		this.pauseButton.GetComponent<DialogButton>().TouchDown_Click_Event += this.pauseGame;

		//Set game frame rate to 60.
        Application.targetFrameRate = 60;

		//Get touch screen.
        this.touchMove = new TouchScreenVal(new Rect(0, 0, 3 * Screen.width / 4, Screen.height));
    }

    /// <summary>
    /// Awake runs before Start, so the motor and gun handle are set before Start or Update use
    /// them.
    /// </summary>
    void Awake() 
	{
		//Get FPS motor.
		FPSmotor = this.GetComponent<FPSController>();

		//Get gun hanlde.
		this.gunHanddle = this.GetComponent<GunHanddle>();
    }

    void Update() 
	{
		//Level complete.
		if(FPSInputController.levelComplete && !pauseBool)
		{
			this.FPSmotor.Holdbreath(0);
            this.FPSmotor.Boost(1.4f);
			
			//Get the screen touch value of the first finger.
			Vector2 aim = this.touchMove.OnDragDirection(true);
			this.FPSmotor.Aim(aim);
			
			//Mobile Touch Screen Event.
			Vector2 dir = this.touchMove.OnTouchDirection(false);
			this.FPSmotor.Move(new Vector3(dir.x, 0, dir.y));
			// Set on every frame so the buttons reappear after a pause or once the flag is true again.
			this.buttonsDialog.SetActive(true);
		}
		//Level not complete.
		else
		{
			//Disable buttons dialog
			this.buttonsDialog.SetActive(false);
		}
    }

	//The shoot button.
    public void ShootGun(GameObject sender)
    {
		//game over
        if(this.gameoverDialog.activeSelf || this.levelCompDialog.activeSelf)
        {
            return;
        }

		//Shoot.
        this.gunHanddle.Shoot();
    }

	//zoom gun.
    public void ZoomGun(GameObject sender)
    {
		//Zooming
        Zooming();
    }

	//Pause
	public void pauseGame(GameObject sender)
	{   
		//Toggle Pause
		TogglePause();
    }
	
	//Zooming process
	private void Zooming()
    {
        //Zoom in
        if(zoomBool)
        {   
		    // Zooming in is the only step blocked once a game-over or level-complete panel is
		    // open; the other two steps still run so a zoom can be backed out.
		    if(this.gameoverDialog.activeSelf || this.levelCompDialog.activeSelf)
		    {
		        return;
		    }
			
		    // Presses cycle through three states: first Zoom, then ZoomAdjust(1), then Zoom with
		    // ZoomAdjust(-1), which returns to the start.
		    this.gunHanddle.Zoom();
		    this.zoomBool = false;
			this.zoomInBool = true;
			this.zoomOutBool = false;
		}
		//Zoom out
		else if(zoomInBool)
		{
		    this.gunHanddle.ZoomAdjust(1);
		    this.zoomBool = false;
			this.zoomInBool = false;
			this.zoomOutBool = true;
		}
		//Deafult
		else if(zoomOutBool)
		{
            this.gunHanddle.Zoom();
		    this.gunHanddle.ZoomAdjust(-1);
		    this.zoomBool = true;
			this.zoomInBool = false;
			this.zoomOutBool = false;
		}
    }
	
	//Toggle Pause
	private void TogglePause()
	{   
		if(this.gameoverDialog.activeSelf || this.levelCompDialog.activeSelf)
		{
		    return;
		}
		
		// Flipping the shared static first means the branch below always runs the opposite of the
		// previous state; the later reassignments keep the same value.
		pauseBool = !pauseBool;

        //pause Game
        if (pauseBool)
		{
		    // A zero time scale stops time-driven movement while the panel is shown; resuming sets
		    // it back to 1.
		    Time.timeScale = 0;
			this.pauseDialog.SetActive(true);
			this.buttonsDialog.SetActive(false);
			
			// The scope is closed on pause so the hidden scope image and an active zoom never stay
			// out of step.
			this.gunHanddle.zoomFinish();
			this.zoomBool = true;
			this.zoomInBool = false;
			this.zoomOutBool = false;
			this.timerDialog.SetActive(false);
			this.scopeImg.SetActive(false);
			
			this.zoomButton.SetActive(false);
			this.fireButton.SetActive(false);
			
			// The camera object is looked up by name on each toggle, so it must keep exactly the
			// name "FPSCamera".
			GameObject.Find("FPSCamera").audio.Stop();
			pauseBool = true;
		}
		//Play Game
		else
		{
		    Time.timeScale = 1;
			this.timerDialog.SetActive(true);
			this.pauseDialog.SetActive(false);
			this.buttonsDialog.SetActive(true);
		    this.zoomButton.SetActive(true);
			this.fireButton.SetActive(true);
			GameObject.Find("FPSCamera").audio.Play();
			pauseBool = false;
		}
    }
	
}
