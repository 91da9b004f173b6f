// Each test starts the host on a clean engine and plays it with the host's own commands.
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// xUnit creates a new instance for every test, so this constructor restarts the host before each
/// one. The assembly attribute keeps the tests serial because they all share static state such as
/// PlayerPrefs, Time and Hit_Body.enemyHitCount.
/// </summary>
public class GameTests {
	public GameTests() { Host.Start(); }

	/// <summary>
	/// Commands run in order through Host.Run and take the forms "tap &lt;object name&gt;", "wait
	/// &lt;seconds&gt;" and "drag &lt;dx&gt; &lt;dy&gt;".
	/// </summary>
	static void Play(params string[] commands) { foreach (string c in commands) Host.Run(c); }
	/// <summary>
	/// GameObject.Find returns null for absent or inactive objects, so Assert.Null on it checks
	/// that something was hidden or destroyed.
	/// </summary>
	static GameObject Find(string name) { return GameObject.Find(name); }
	/// <summary>
	/// If the object is missing, the GetComponent call on null throws and fails the test.
	/// </summary>
	static string Text(string name) { return Find(name).GetComponent<TextMesh>().text; }
	/// <summary>
	/// Each shot is a separate tap of fireButton, with no wait between the taps.
	/// </summary>
	static void Fire(int shots) { for (int i = 0; i < shots; i++) Play("tap fireButton"); }

	/// <summary>
	/// The flag is the PlayerPrefs key that unlocks a level, such as LevelTwo, which the level-one
	/// test sees set to 1 on completion. levelOne needs no flag.
	/// </summary>
	static void StartLevel(string level, string flag = null) {
		if (flag != null) PlayerPrefs.SetInt(flag, 1);
		Play("tap playButton", "wait 1", "tap " + level, "wait 1");
	}

	[Fact]
	public void MenuPlayOpensLevelSelectionWithLevelTwoLocked() {
		Play("wait 1");
		Assert.True(Find("audioObject").audio.isPlaying && Find("planeSound").audio.isPlaying);
		Assert.InRange(Find("playButton").GetComponent<GUITexture>().pixelInset.x, 506.6f, 506.7f);
		Play("tap playButton", "wait 1");
		// Scene index 1 is level selection; the next test expects index 2 once a level is opened.
		Assert.Equal(1, Application.loadedLevel);
		Assert.NotNull(Find("levelOne"));
		Assert.Null(Find("levelTwo"));
		Assert.NotNull(Find("lockedTwo"));
		Assert.True(Find("audioObject").audio.isPlaying);
		Play("tap backBtn", "wait 1");
		// Returning to the menu must leave exactly one audioObject, not a second copy.
		Assert.Single(Object.FindObjectsOfType<GameObject>(), g => g.name == "audioObject");
	}

	[Fact]
	public void AnOpenLevelLoadsTheSceneWithItsTarget() {
		StartLevel("levelFour", "LevelFour");
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal("15", Text("planesToHit"));
		Assert.Equal("0", Text("planesHitted"));
	}

	[Fact]
	public void LevelOneCompletesAfterTwoHitsAndOpensLevelTwo() {
		StartLevel("levelOne");
		Assert.True(Find("ship").transform.position.y < 0);
		Fire(2);
		Assert.Equal("2", Text("planesHitted"));
		// The completion dialog and the LevelTwo unlock are checked only after this wait.
		Play("wait 2");
		Assert.NotNull(Find("levelCompDialog"));
		Assert.Equal(1, PlayerPrefs.GetInt("LevelTwo"));
		// While the completion dialog is up, the pause button does nothing.
		Play("tap pauseButton");
		Assert.Null(Find("pauseDialog"));
		Play("tap nextLevelButton", "wait 1");
		Assert.NotNull(Find("levelTwo"));
	}

	[Fact]
	public void LevelFiveCompletesWithTheHelicopters() {
		StartLevel("levelFive", "LevelFive");
		Fire(7);
		// The five helicopters appear only after the 26-second wait, and the 13 further hits bring
		// the total from 7 to 20.
		Play("wait 26");
		Assert.Equal(5, Object.FindObjectsOfType<heliFiring>().Length);
		Fire(13);
		Play("wait 2");
		Assert.Equal("20", Text("planesHitted"));
		Assert.NotNull(Find("levelCompDialog"));
	}

	[Fact]
	public void AShotAfterADragAwayCountsNothing() {
		StartLevel("levelOne");
		// Turning the view 400 away puts plane1 out of the line of fire, so the shot hits nothing.
		Play("drag 400 0");
		Fire(1);
		Assert.Equal(0, Hit_Body.enemyHitCount);
		Assert.NotNull(Find("plane1"));
	}

	[Fact]
	public void LevelThreeIsLostToTheHelicoptersAndRetried() {
		StartLevel("levelThree", "LevelThree");
		Play("wait 24");
		Assert.Empty(Object.FindObjectsOfType<heliFiring>());
		// After the helicopters appear and 40 more seconds pass, the level is lost: the red bar is
		// at zero and Time.timeScale is 0. A shot then counts nothing, and retry resets the hits
		// to 0 with a target of 12.
		Play("wait 40");
		Assert.NotNull(Find("gameOverDialog"));
		Assert.Equal(0f, Find("cubeRed").transform.localScale.x);
		Assert.Equal(0f, Time.timeScale);
		Fire(1);
		Assert.Equal(0, Hit_Body.enemyHitCount);
		Play("tap retryButton", "wait 1");
		Assert.Null(Find("gameOverDialog"));
		Assert.Equal("0", Text("planesHitted"));
		Assert.Equal("12", Text("planesToHit"));
	}

	[Fact]
	public void ZoomStepsInCloserAndOut() {
		StartLevel("levelOne");
		Camera camera = Find("FPSCamera").GetComponent<Camera>();
		// Zoom cycles the field of view 60 → 20 → 8 → 60, showing the scope only while zoomed.
		Play("tap zoomButton");
		Assert.Equal(20f, camera.fieldOfView);
		Assert.NotNull(Find("scopeImage"));
		Play("tap zoomButton");
		Assert.Equal(8f, camera.fieldOfView);
		Play("tap zoomButton");
		Assert.Equal(60f, camera.fieldOfView);
		Assert.Null(Find("scopeImage"));
	}

	[Fact]
	public void PauseStopsTheGameAndResumePlaysOn() {
		StartLevel("levelOne");
		// Zooming twice to 8 and then pausing must reset the view to 60, so after resume the cycle
		// starts again at 20.
		Play("tap zoomButton", "tap zoomButton", "tap pauseButton");
		float paused = Time.time;
		Play("wait 2");
		Assert.Equal(paused, Time.time);
		Assert.NotNull(Find("pauseDialog"));
		Assert.Null(Find("fireButton"));
		Assert.Null(Find("buttonsDialog"));
		Assert.Equal(60f, Find("FPSCamera").GetComponent<Camera>().fieldOfView);
		Play("tap resumeButton", "wait 1");
		Assert.True(Time.time > paused + .9f);
		Assert.Null(Find("pauseDialog"));
		Assert.NotNull(Find("fireButton"));
		Play("tap zoomButton");
		Assert.Equal(20f, Find("FPSCamera").GetComponent<Camera>().fieldOfView);
		Play("tap zoomButton");
		Assert.Equal(8f, Find("FPSCamera").GetComponent<Camera>().fieldOfView);
	}

	[Fact]
	public void TheSoldierWalksItsPathThenShoots() {
		StartLevel("levelOne");
		Assert.Equal("Walking", Find("soldier").animation.current);
		Play("wait 11");
		// Vector3.ToString rounds to one decimal, so small float drift still matches.
		Assert.Equal(new Vector3(14, 0, 50).ToString(), Find("soldier").transform.position.ToString());
		Assert.Equal("Shooting", Find("soldier").animation.current);
		Assert.True(Find("enemyGunFlash").renderer.enabled);
	}

	[Fact]
	public void AShotTankExplodes() {
		StartLevel("levelOne");
		Play("drag -300 0");
		Fire(1);
		Play("wait 1");
		Assert.Null(Find("tankBody"));
		Assert.Null(Find("tankTurret"));
		Assert.Equal(0, Hit_Body.enemyHitCount);
	}

	[Fact]
	public void TheSceneryRuns() {
		StartLevel("levelOne");
		Transform arrow = Find("arrow").transform;
		Play("wait 1.2");
		Assert.InRange(arrow.position.y, 7.9f, 8f);
		Play("wait 2");
		Assert.InRange(arrow.position.y, 4f, 4.1f);
		SprinklerAudio sprinkler = Find("sprinkler").GetComponent<SprinklerAudio>();
		Play("tap timerDialog", "wait 1.5");
		Assert.False(sprinkler.audioStart.isPlaying);
		Assert.True(sprinkler.audioLoop.isPlaying && sprinkler.audioLoop.volume < .3f);
		Play("wait 1");
		Assert.True(sprinkler.audioLoop.volume <= 0);
		Assert.Equal("black_bar", Find("cubeBlack").renderer.material.mainTexture.name);
		Assert.InRange(Find("cubeBlack").transform.localScale.x, .09f, .11f);
		Play("wait 1.5");
		Assert.Equal(0f, Find("cubeBlack").transform.localScale.x);
		Play("wait 5");
		Assert.Equal(Find("sharkGoal").transform.position.ToString(), Find("shark").transform.position.ToString());
		Assert.Equal("Swim", Find("sharkBazier").animation.current);
	}

	[Fact]
	public void UtilsScaleTheAuthoredScreenToTheDevice() {
		// Here x scales by 4/3 (480 → 640) and y by 9/8 (320 → 360), while getVector3 changes x
		// and keeps y.
		Assert.Equal(640f, Utils.getX(480));
		Assert.Equal(360f, Utils.getY(320));
		Vector3 v = Utils.getVector3(new Vector3(1, 2, 3));
		Assert.InRange(v.x, 1.185f, 1.186f);
		Assert.Equal(2f, v.y);
	}
}
