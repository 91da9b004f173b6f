// The start: plays the engine player's part. It sets the screen, builds the scenes (Scenes.cs)
// and runs frames on the commands typed on standard input, one a line (see README.md).
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Host {
	public static void Main() {
		Start();
		string line;
		// Reads one command a line until standard input ends or Run returns false on quit; the
		// loop needs no body.
		while ((line = Console.ReadLine()) != null && Run(line)) { }
	}

	/// <summary>
	/// Engine.build must be set before Load, which calls it with the level index; the one Frame
	/// then runs Awake, Start and a first Update for the menu, with the screen already at 1280x720.
	/// </summary>
	public static void Start() {
		Engine.Reset();
		Screen.width = 1280;
		Screen.height = 720;
		Engine.build = Scenes.Build;
		Engine.Load(0);
		Engine.Frame();
	}

	/// <summary>
	/// The finger is set before each frame, so a change from up to down counts as a press in
	/// exactly that one frame.
	/// </summary>
	static void Frames(int count, Vector3 finger, bool down) {
		for (int i = 0; i < count; i++) { Input.Finger(finger, down); Engine.Frame(); }
	}

	// Runs one command; false on quit.
	public static bool Run(string line) {
		string[] word = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (word.Length == 0) return true;
		// Invariant culture, so 0.5 parses the same in any locale; a missing or non-numeric
		// argument throws out of Run.
		Func<int, float> number = i => float.Parse(word[i], CultureInfo.InvariantCulture);
		switch (word[0]) {
		case "quit": return false;
		// Seconds become frames at 60 a second, rounded: wait 1.5 runs 90 frames with the finger
		// up where it last was.
		case "wait": Frames((int)Math.Round(number(1) * 60), Input.mousePosition, false); break;
		case "tap": Tap(word[1]); break;
		case "drag":
			// On the 1280x720 screen the drag starts at (480, 360) and holds the finger down for
			// 11 frames, a tenth of the way further each frame: drag 100 0 gives x 480, 490 and so
			// on to 580, then a lift.
			Vector3 from = new Vector3(Screen.width * 3 / 8, Screen.height / 2, 0);
			for (int i = 0; i <= 10; i++) Frames(1, from + new Vector3(number(1), number(2), 0) * (i / 10f), true);
			Frames(1, Input.mousePosition, false);
			break;
		case "screen": ShowScreen(); break;
		case "look": Look(word[1]); break;
		default: Console.WriteLine("commands: tap NAME, drag DX DY, wait S, screen, look NAME, quit"); break;
		}
		return true;
	}

	static void Tap(string name) {
		GameObject button = GameObject.Find(name);
		GUITexture texture = button ? button.GetComponent<GUITexture>() : null;
		if (texture == null) { Console.WriteLine(name + " is not on screen"); return; }
		// A frame first, so that a button shown a moment ago has been scaled to the screen.
		Frames(1, Input.mousePosition, false);
		Rect r = texture.pixelInset;
		Frames(1, new Vector3(r.x + r.width / 2, r.y + r.height / 2, 0), true);
		Frames(1, Input.mousePosition, false);
	}

	static void ShowScreen() {
		Console.WriteLine("scene " + Engine.levels[Application.loadedLevel] + ", time " + Time.time.ToString("F1") + " s");
		Console.WriteLine("on screen: " + string.Join(", ", Object.FindObjectsOfType<GUITexture>().Select(g => g.name)));
		foreach (TextMesh text in Object.FindObjectsOfType<TextMesh>()) Console.WriteLine("text " + text.name + ": " + text.text);
		foreach (Camera camera in Object.FindObjectsOfType<Camera>()) Console.WriteLine("camera " + camera.name + ": field of view " + camera.fieldOfView);
		Console.WriteLine("sounds playing: " + string.Join(", ", Object.FindObjectsOfType<AudioSource>().Where(a => a.isPlaying).Select(Sound)));
	}

	static string Sound(AudioSource a) {
		return a.name + " " + (a.clip != null ? a.clip.name : "") + (a.isPlaying ? " playing" : " silent") + (a.loop ? " in a loop" : "") + " at volume " + a.volume.ToString("F2");
	}

	static void Look(string name) {
		// Searches Engine.objects directly, so unlike GameObject.Find it also finds inactive
		// objects; shown needs the object active in the hierarchy and any renderer enabled.
		GameObject g = Engine.objects.FirstOrDefault(o => o.name == name);
		if (g == null) { Console.WriteLine("no " + name); return; }
		bool shown = g.activeInHierarchy && (g.renderer == null || g.renderer.enabled);
		Console.WriteLine(name + ": " + (shown ? "shown" : "not shown") + ", position " + g.transform.position + ", scale " + g.transform.localScale
			+ (g.animation != null && g.animation.isPlaying ? ", plays " + g.animation.current : "")
			+ string.Concat(g.components.OfType<AudioSource>().Select(a => ", sound " + Sound(a))));
	}
}
