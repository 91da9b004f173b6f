// The three scenes, built in code as the engine's editor would have saved them: the objects the
// scripts find by name or tag, and every public field that a script reads, wired. GUI insets are
// authored for 960x640; MultiresolutionObject scales them to the screen at start.
using UnityEngine;

static class Scenes {
	/// <summary>
	/// The parent is set before localPosition, so x, y and z are relative to it; each new object
	/// registers itself with the engine as it is made.
	/// </summary>
	static GameObject Obj(string name, Transform parent = null, float x = 0, float y = 0, float z = 0) {
		GameObject g = new GameObject(name);
		g.transform.parent = parent;
		g.transform.localPosition = new Vector3(x, y, z);
		return g;
	}

	/// <summary>
	/// An inactive object's scripts get no Awake, Start or Update until something activates it.
	/// </summary>
	static GameObject Off(GameObject g) { g.SetActive(false); return g; }

	static GameObject Gui(string name, Transform parent, float x, float y, float width, float height, bool button = false) {
		GameObject g = Obj(name, parent);
		g.AddComponent<GUITexture>().pixelInset = new Rect(x, y, width, height);
		g.AddComponent<MultiresolutionObject>();
		if (button) g.AddComponent<DialogButton>();
		return g;
	}

	// A dialog in the middle of the screen with its buttons one above the other.
	static GameObject[] Dialog(string name, params string[] buttons) {
		// made[0] is the dialog, made[1] on the buttons in argument order; as its children they
		// hide with it. Three buttons sit at y 380, 280 and 180, inside the dialog's 140 to 500.
		GameObject[] made = new GameObject[buttons.Length + 1];
		made[0] = Gui(name, null, 280, 140, 400, 360);
		for (int i = 0; i < buttons.Length; i++) made[i + 1] = Gui(buttons[i], made[0].transform, 380, 380 - 100 * i, 200, 80, true);
		return made;
	}

	/// <summary>
	/// The source is silent until something calls Play.
	/// </summary>
	static AudioSource Sound(GameObject g, string clip, float length) {
		AudioSource a = g.AddComponent<AudioSource>();
		a.clip = new AudioClip(clip, length);
		return a;
	}

	/// <summary>
	/// One Animation per object holds all its clips; the number is the clip's length in seconds,
	/// after which isPlaying turns false.
	/// </summary>
	static void Clip(GameObject g, string name, float length) {
		(g.animation ?? g.AddComponent<Animation>()).clips[name] = length;
	}

	// Sets the fields named as the objects.
	static void Wire(object script, params GameObject[] objects) {
		// Each object's name must be a public field of the script that can hold a GameObject; a
		// name with no such field makes GetField return null and SetValue throw.
		foreach (GameObject g in objects) script.GetType().GetField(g.name).SetValue(script, g);
	}

	/// <summary>
	/// Called by Engine.Load: 0 is the main menu, 1 the level selection, 2 the game; any other
	/// number builds nothing.
	/// </summary>
	public static void Build(int level) {
		if (level == 0) {
			Wire(Obj("MainMenu").AddComponent<MainMenu>(), Gui("playButton", null, 380, 300, 200, 80, true), Gui("moreButton", null, 380, 200, 200, 80, true),
				Gui("rateUsButton", null, 380, 100, 200, 80, true), Gui("gameCenterButton", null, 840, 20, 100, 100, true), Gui("loadingDialog", null, 280, 140, 400, 360));
			Sound(Obj("audioObject"), "menuMusic", 60);
			Sound(Obj("planeSound"), "planeFlyBy", 4);
		}
		if (level == 1) {
			LevelSelection selection = Obj("LevelSelection").AddComponent<LevelSelection>();
			string[] number = { "One", "Two", "Three", "Four", "Five" };
			// Buttons stand 170 px apart from x 80: 80, 250, 420, 590, 760; levels Two to Five get
			// a lock over the button's own rect, level One none.
			for (int i = 0; i < 5; i++) {
				Wire(selection, Gui("level" + number[i], null, 80 + 170 * i, 320, 120, 120, true), Gui("level" + number[i] + "Dialog", null, 280, 140, 400, 360));
				if (i > 0) Wire(selection, Gui("locked" + number[i], null, 80 + 170 * i, 320, 120, 120));
			}
			Wire(selection, Gui("backBtn", null, 20, 20, 120, 80, true));
		}
		if (level == 2) Level();
	}

	static void Level() {
		GameObject player = Obj("Player");
		player.AddComponent<FPSController>();
		GunHanddle gun = player.AddComponent<GunHanddle>();
		FPSInputController input = player.AddComponent<FPSInputController>();
		// A child of the player 2 units up, so it turns with the player; the tag makes it
		// Camera.main.
		GameObject fpsCamera = Obj("FPSCamera", player.transform, 0, 2, 0);
		fpsCamera.tag = "MainCamera";
		fpsCamera.AddComponent<Camera>();
		AudioSource wind = Sound(fpsCamera, "wind", 10);
		wind.loop = true;
		wind.Play();

		GameObject buttons = Obj("buttonsDialog");
		input.buttonsDialog = buttons;
		// The three buttons hang under buttonsDialog so hiding it hides them together; the timer
		// is a separate root.
		Wire(input, Gui("fireButton", buttons.transform, 800, 60, 140, 140, true), Gui("zoomButton", buttons.transform, 800, 240, 140, 100, true),
			Gui("pauseButton", buttons.transform, 860, 560, 80, 60, true), Gui("timerDialog", null, 400, 580, 160, 50));
		// One full-screen image, inactive at start, held by both the gun and the input script.
		gun.scopeImage = input.scopeImg = Off(Gui("scopeImage", null, 0, 0, 960, 640));
		// retryButton exists in all three dialogs and homeButton in two; GameObject.Find, and so
		// the host's tap, takes the first active one in creation order.
		GameObject[] pause = Dialog("pauseDialog", "resumeButton", "retryButton", "homeButton");
		GameObject[] complete = Dialog("levelCompDialog", "nextLevelButton", "retryButton");
		GameObject[] over = Dialog("gameOverDialog", "retryButton", "homeButton");
		input.pauseDialog = pause[0];
		input.levelCompDialog = complete[0];
		input.gameoverDialog = over[0];
		// These references are read back from input, so the Wire on input above must run first or
		// they stay null.
		PauseScript pauseScript = pause[0].AddComponent<PauseScript>();
		pauseScript.pauseDialog = pause[0];
		pauseScript.resumeButtom = pause[1];
		pauseScript.retryButton = pause[2];
		pauseScript.homeButton = pause[3];
		pauseScript.timer = input.timerDialog;
		pauseScript.zoomBtn = input.zoomButton;
		pauseScript.fireBtn = input.fireButton;

		GameObject health = Obj("healthBar", null, 0, 6, 20);
		playerDamage damage = health.AddComponent<playerDamage>();
		damage.cubeBlack = Obj("cubeBlack", health.transform).transform;
		damage.cubeRed = Obj("cubeRed", health.transform).transform;
		damage.cubeBlack.gameObject.AddComponent<Renderer>();
		damage.cubeRed.gameObject.AddComponent<Renderer>();

		GameObject manager = Obj("GameManeger");
		GameManeger game = manager.AddComponent<GameManeger>();
		Sound(manager, "gameOverMusic", 20);
		// Wire runs before the TextMesh lines below, which reach the two text objects through the
		// fields it sets.
		Wire(game, Gui("loadingDialog", null, 280, 140, 400, 360), Gui("crossHairZoom", null, 460, 300, 40, 40), Obj("planesHitted", null, -8, 6, 20), Obj("planesToHit", null, 8, 6, 20));
		game.planesHitted.AddComponent<TextMesh>();
		game.planesToHit.AddComponent<TextMesh>();
		game.levelComp = complete[0];
		game.nLnextLevelBtn = complete[1];
		game.nLRetryBtn = complete[2];
		game.gameOver = over[0];
		game.gORetryBtn = over[1];
		game.gOHomeBtn = over[2];
		game.timerDialog = input.timerDialog;
		game.ScopeImage = input.scopeImg;
		game.cubeRed = damage.cubeRed;
		game.shipToMove = Obj("ship", null, 40, 0, 120);
		game.deadSound = new AudioClip("dead", 1);
		game.levelCompSound = new AudioClip("levelComplete", 2);
		game.levelFailSound = new AudioClip("levelFailed", 2);

		// The planes stand in a line ahead of the player, the helicopters behind them, so that each
		// shot straight ahead takes the nearest one left.
		GameObject planes = Obj("Planes");
		// The template bullet lies 50 units below the ground and stays active; copies of it keep
		// the doDestroy tag.
		GameObject bullet = Obj("Bullet", null, 0, -50, 0);
		bullet.tag = "doDestroy";
		for (int i = 0; i < 20; i++) {
			// i from 0 to 14 makes plane1 to plane15 and 15 to 19 makes helicopter1 to
			// helicopter5; z = 30 + 4i runs from 30 to 106, and boxes 2 deep leave 2 units between
			// neighbours. All start inactive.
			GameObject enemy = Off(Obj(i < 15 ? "plane" + (i + 1) : "helicopter" + (i - 14), planes.transform, 0, 2, 30 + 4 * i));
			enemy.AddComponent<Hit_Body>();
			enemy.AddComponent<BoxCollider>().size = new Vector3(6, 3, 2);
			if (i < 15) {
				enemy.AddComponent<planesLifetime>();
				continue;
			}
			enemy.tag = "HelicopterTag";
			heliFiring firing = enemy.AddComponent<heliFiring>();
			firing.Player = player.transform;
			firing.enemy = enemy.transform;
			firing.Bullet = bullet;
			// One below and three ahead of the helicopter, turning with it.
			firing.SpawnPoint = Obj("SpawnPoint", enemy.transform, 0, -1, 3).transform;
		}

		GameObject soldier = Obj("soldier", null, 12, 0, 30);
		Clip(soldier, "Walking", 1);
		Clip(soldier, "Shooting", .5f);
		// The path starts at the soldier's own position, so the first frame moves it only a
		// little.
		soldier.AddComponent<BazerPath>().pathPoints = new[] { new Vector3(12, 0, 30), new Vector3(20, 0, 40), new Vector3(6, 0, 45), new Vector3(14, 0, 50) };
		soldier.AddComponent<SoldierWalk>().Myself = soldier.transform;
		soldier.AddComponent<SoldierAnim>().Myself = soldier.transform;
		// Hidden until enemyGunPArticle finds it by this name and enables the renderer.
		Obj("enemyGunFlash", soldier.transform, 0, 1.5f, .5f).AddComponent<Renderer>().enabled = false;

		GameObject tank = Obj("tank", null, -20, 1, 35);
		tank.AddComponent<TankHitted>();
		tank.AddComponent<BoxCollider>().size = new Vector3(6, 3, 8);
		// Each part has a renderer and an Explosion, which removes the part when it receives
		// Explode.
		foreach (string part in new[] { "tankBody", "tankTurret" }) {
			GameObject piece = Obj(part, tank.transform);
			piece.AddComponent<Renderer>();
			piece.AddComponent<Explosion>();
		}

		GameObject shark = Obj("shark", null, 30, -1, 60);
		Clip(shark, "Swim", 1);
		SharkAnim swim = shark.AddComponent<SharkAnim>();
		swim.Myself = shark.transform;
		swim.targetPosition = new Vector3(30, -1, 80);
		swim.timethink = 120;
		swim.goal = Obj("sharkGoal", null, 0, -1, 70);
		GameObject sharkBazier = Obj("sharkBazier", null, -30, -1, 80);
		Clip(sharkBazier, "Swim", 1);
		sharkBazier.AddComponent<SharkBazier>().Myself = sharkBazier.transform;

		Obj("arrow", null, 0, 4, 20).AddComponent<arrowMove>();
		// A 400 x 2 x 400 box around the origin: its top at y 1 lies below the camera at y 2.
		Obj("ground").AddComponent<BoxCollider>().size = new Vector3(400, 2, 400);
		Obj("reticle", null, 0, 5, 0).AddComponent<ReticleMovement>();
		GameObject sprinkler = Obj("sprinkler", null, 10, 0, 10);
		SprinklerAudio sprinklerAudio = sprinkler.AddComponent<SprinklerAudio>();
		sprinklerAudio.fadeSpeed = .5f;
		// Both sources start silent; only the loop one is flagged to repeat.
		sprinklerAudio.audioStart = Sound(sprinkler, "sprinklerStart", 1);
		sprinklerAudio.audioLoop = Sound(sprinkler, "sprinklerLoop", 3);
		sprinklerAudio.audioLoop.loop = true;
	}
}
