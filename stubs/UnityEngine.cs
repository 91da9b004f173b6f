// Stand-in for the game engine's scripting API (UnityEngine, 4.x): not the engine, only the members
// that the game, the host and the tests call, with the behaviour that ../shared/DESIGN.md lists.
// Engine is the player loop that the host drives one frame at a time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Host")]
[assembly: InternalsVisibleTo("Tests")]

namespace UnityEngine {

public static class Engine {
	internal class Timer { public MonoBehaviour b; public string name; public float at, every; }
	internal class Routine { public MonoBehaviour b; public string name; public IEnumerator e; public float until; }
	internal static List<GameObject> objects = new List<GameObject>();
	internal static List<Timer> invokes = new List<Timer>();
	internal static List<Routine> routines = new List<Routine>();
	internal static int pending = -1;
	public static string[] levels = { "MainScreen", "LevelSelection", "Scene_001" };
	public static Action<int> build;

	public static void Reset() {
		foreach (GameObject g in objects.ToList()) g.Kill();
		invokes.Clear(); routines.Clear(); PlayerPrefs.ints.Clear();
		Time.time = Time.deltaTime = Time.realtimeSinceStartup = 0; Time.timeScale = 1;
		Input.held = Input.down = Input.up = false;
		pending = -1;
	}

	public static void Load(int level) {
		foreach (GameObject g in objects.Where(g => g.transform.parent == null && !g.kept).ToList()) g.Kill();
		Application.loadedLevel = level;
		build(level);
	}

	public static void Frame() {
		// Every frame is a fixed sixtieth of a second times timeScale, unlike Unity, which
		// measures the real time between frames.
		Time.deltaTime = Time.timeScale / 60f;
		Time.time += Time.deltaTime;
		Time.realtimeSinceStartup += 1 / 60f;
		foreach (Timer t in invokes.ToList()) {
			if (!t.b) invokes.Remove(t);
			else if (t.b.gameObject.activeInHierarchy && Time.time >= t.at) {
				if (t.every < 0) invokes.Remove(t); else t.at += t.every;
				t.b.Call(t.name, true);
			}
		}
		foreach (Routine r in routines.ToList()) {
			if (!r.b) routines.Remove(r);
			else if (r.b.gameObject.activeInHierarchy && Time.time >= r.until && !Step(r)) routines.Remove(r);
		}
		List<MonoBehaviour> live = Object.FindObjectsOfType<MonoBehaviour>().ToList();
		foreach (MonoBehaviour b in live) if (!b.awoken && b.gameObject.activeInHierarchy) { b.awoken = true; b.Call("Awake", false); }
		foreach (MonoBehaviour b in live) if (!b.started && b.gameObject.activeInHierarchy) { b.started = true; b.Call("Start", false); }
		foreach (MonoBehaviour b in live) if (b && b.gameObject.activeInHierarchy) b.Call("Update", false);
		Input.down = Input.up = false;
		if (pending >= 0) { int level = pending; pending = -1; Load(level); }
	}

	internal static bool Step(Routine r) {
		if (!r.e.MoveNext()) return false;
		WaitForSeconds w = r.e.Current as WaitForSeconds;
		r.until = w == null ? 0 : Time.time + w.seconds;
		return true;
	}
}

public class Object {
	public virtual string name { get; set; }
	internal bool destroyed;
	public static implicit operator bool(Object o) { return o is not null && !o.destroyed; }
	internal virtual void Kill() { destroyed = true; }
	/// <summary>
	/// Destruction happens at once here, unlike Unity, which destroys the object later in the
	/// frame.
	/// </summary>
	public static void Destroy(Object o) { if (o) o.Kill(); }
	public static void DestroyImmediate(Object o) { Destroy(o); }
	public static void DontDestroyOnLoad(Object o) { ((GameObject)o).kept = true; }
	// The copy holds the original's name, tag and place; the one object copied (a bullet) has no parts.
	public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
		GameObject g = new GameObject(original.name + "(Clone)") { tag = ((GameObject)original).tag };
		g.transform.position = position;
		g.transform.rotation = rotation;
		return g;
	}
	public static T[] FindObjectsOfType<T>() where T : Object {
		return Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.Prepend<Object>(g)).OfType<T>().ToArray();
	}
}

public class GameObject : Object {
	public string tag = "Untagged";
	public bool activeSelf { get; private set; } = true;
	internal bool kept;
	internal List<Component> components = new List<Component>();
	public Transform transform;
	public GameObject(string name) { this.name = name; transform = AddComponent<Transform>(); Engine.objects.Add(this); }
	public GameObject gameObject { get { return this; } }
	public bool activeInHierarchy { get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
	/// <summary>
	/// Only a flag: no OnEnable or OnDisable is ever called, unlike Unity.
	/// </summary>
	public void SetActive(bool value) { activeSelf = value; }
	public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }
	/// <summary>
	/// Awake waits for the next Frame here, unlike Unity, which calls it inside AddComponent on an
	/// active object.
	/// </summary>
	public T AddComponent<T>() where T : Component, new() { T c = new T { gameObject = this }; components.Add(c); return c; }
	public AudioSource audio { get { return GetComponent<AudioSource>(); } }
	public Renderer renderer { get { return GetComponent<Renderer>(); } }
	public Animation animation { get { return GetComponent<Animation>(); } }
	public static GameObject Find(string name) { return Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy); }
	internal override void Kill() {
		base.Kill();
		foreach (Component c in components) c.destroyed = true;
		foreach (Transform child in transform.children.ToList()) child.gameObject.Kill();
		transform.parent = null;
		Engine.objects.Remove(this);
	}
}

public class Component : Object {
	public GameObject gameObject { get; internal set; }
	public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
	public string tag { get { return gameObject.tag; } }
	public Transform transform { get { return gameObject.transform; } }
	public AudioSource audio { get { return gameObject.audio; } }
	public Renderer renderer { get { return gameObject.renderer; } }
	public Animation animation { get { return gameObject.animation; } }
	public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	internal override void Kill() { base.Kill(); gameObject.components.Remove(this); }
	IEnumerable<GameObject> Tree(GameObject g) { return g.transform.children.SelectMany(c => Tree(c.gameObject)).Prepend(g).Where(o => o.activeInHierarchy); }
	public void BroadcastMessage(string methodName) {
		List<MonoBehaviour> receivers = Tree(gameObject).SelectMany(g => g.components).OfType<MonoBehaviour>().Where(b => b.FindMethod(methodName) != null).ToList();
		if (receivers.Count == 0) Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
		foreach (MonoBehaviour b in receivers) b.Call(methodName, true);
	}
}

public class MonoBehaviour : Component {
	internal bool awoken, started;
	public static void print(object message) { Debug.Log(message); }
	internal MethodInfo FindMethod(string method) { return GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic); }
	internal object Call(string method, bool required) {
		MethodInfo m = FindMethod(method);
		if (m == null) { if (required) Debug.LogError("Trying to call " + method + " on " + name + ": there is no such method."); return null; }
		try { return m.Invoke(this, null); }
		catch (TargetInvocationException e) { Debug.LogError(e.InnerException); return null; }
	}
	public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, -1); }
	public void InvokeRepeating(string methodName, float time, float repeatRate) {
		Engine.invokes.Add(new Engine.Timer { b = this, name = methodName, at = Time.time + time, every = repeatRate });
	}
	public void CancelInvoke(string methodName) { Engine.invokes.RemoveAll(t => t.b == this && t.name == methodName); }
	public bool IsInvoking(string methodName) { return Engine.invokes.Exists(t => t.b == this && t.name == methodName); }
	public void StartCoroutine(IEnumerator routine) { Start(routine, null); }
	public void StartCoroutine(string methodName) { Start(Call(methodName, true) as IEnumerator, methodName); }
	public void StopCoroutine(string methodName) { Engine.routines.RemoveAll(r => r.b == this && r.name == methodName); }
	void Start(IEnumerator e, string methodName) {
		Engine.Routine r = new Engine.Routine { b = this, name = methodName, e = e };
		if (e != null && Engine.Step(r)) Engine.routines.Add(r);
	}
}

[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
public class RequireComponent : Attribute { public RequireComponent(Type type) { } }

public class WaitForSeconds { internal float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }

public class Transform : Component, IEnumerable {
	Transform parentTransform;
	internal List<Transform> children = new List<Transform>();
	public Vector3 localPosition, localScale = new Vector3(1, 1, 1);
	public Quaternion localRotation = Quaternion.identity;
	public Transform parent {
		get { return parentTransform; }
		set { if (parentTransform != null) parentTransform.children.Remove(this); parentTransform = value; if (value != null) value.children.Add(this); }
	}
	public Vector3 position {
		get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
		set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
	}
	public Quaternion rotation {
		get { return parent == null ? localRotation : parent.rotation * localRotation; }
		set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
	}
	public Vector3 forward { get { return rotation * new Vector3(0, 0, 1); } set { rotation = Quaternion.LookRotation(value); } }
	public void LookAt(Transform target) { forward = target.position - position; }
	public void Rotate(float x, float y, float z) { localRotation = localRotation * Quaternion.Euler(x, y, z); }
	public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
}

public struct Vector2 {
	public float x, y;
	public Vector2(float x, float y) { this.x = x; this.y = y; }
	public static Vector2 zero { get { return new Vector2(0, 0); } }
	public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
}

public struct Vector3 {
	public float x, y, z;
	public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	public float this[int i] { get { return i == 0 ? x : i == 1 ? y : z; } }
	public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
	public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
	public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
	public static Vector3 operator *(Vector3 a, float f) { return new Vector3(a.x * f, a.y * f, a.z * f); }
	public static Vector3 operator /(Vector3 a, float f) { return new Vector3(a.x / f, a.y / f, a.z / f); }
	public static Vector3 Cross(Vector3 a, Vector3 b) { return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
	public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta) {
		Vector3 d = target - current;
		float m = d.magnitude;
		return m <= maxDistanceDelta || m == 0 ? target : current + d / m * maxDistanceDelta;
	}
	public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
	public override string ToString() { return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z); }
}

public struct Quaternion {
	public float x, y, z, w;
	public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
	public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }
	public static Quaternion operator *(Quaternion a, Quaternion b) {
		return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y, a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
			a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x, a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
	}
	public static Vector3 operator *(Quaternion q, Vector3 v) {
		Vector3 u = new Vector3(q.x, q.y, q.z), t = Vector3.Cross(u, v) * 2;
		return v + t * q.w + Vector3.Cross(u, t);
	}
	public static Quaternion Inverse(Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }
	static Quaternion AngleAxis(float degrees, float ax, float ay, float az) {
		double h = degrees * Math.PI / 360; float s = (float)Math.Sin(h);
		return new Quaternion(ax * s, ay * s, az * s, (float)Math.Cos(h));
	}
	// The engine's order: around z, then x, then y.
	public static Quaternion Euler(float x, float y, float z) { return AngleAxis(y, 0, 1, 0) * AngleAxis(x, 1, 0, 0) * AngleAxis(z, 0, 0, 1); }
	public static Quaternion LookRotation(Vector3 f) {
		return Euler((float)(-Math.Asin(f.y / f.magnitude) * 180 / Math.PI), (float)(Math.Atan2(f.x, f.z) * 180 / Math.PI), 0);
	}
}

public struct Rect {
	public float x, y, width, height;
	public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	public bool Contains(Vector2 p) { return p.x >= x && p.x < x + width && p.y >= y && p.y < y + height; }
}

public struct Ray {
	public Vector3 origin, direction;
	public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction / direction.magnitude; }
}

public struct RaycastHit { public Collider collider; public Vector3 point; public float distance; }

public class Collider : Component { }
public class BoxCollider : Collider { public Vector3 center, size = new Vector3(1, 1, 1); }

public static class Physics {
	// Boxes stay aligned with the world axes: center and size around the object's position.
	public static RaycastHit[] RaycastAll(Ray ray) {
		List<RaycastHit> hits = new List<RaycastHit>();
		foreach (BoxCollider box in Object.FindObjectsOfType<BoxCollider>()) {
			Vector3 low = box.transform.position + box.center - box.size / 2, high = low + box.size;
			float near = 0, far = float.MaxValue;
			for (int i = 0; i < 3; i++) {
				float a = (low[i] - ray.origin[i]) / ray.direction[i], b = (high[i] - ray.origin[i]) / ray.direction[i];
				if (float.IsNaN(a) || float.IsNaN(b)) { near = float.MaxValue; break; }
				near = Math.Max(near, Math.Min(a, b));
				far = Math.Min(far, Math.Max(a, b));
			}
			// A ray starting inside a box hits it at distance 0, unlike Unity, whose raycasts skip
			// colliders that contain the origin; the transform's scale is ignored as well.
			if (near <= far) hits.Add(new RaycastHit { collider = box, distance = near, point = ray.origin + ray.direction * near });
		}
		return hits.ToArray();
	}
	public static bool Raycast(Ray ray, out RaycastHit hit) {
		RaycastHit[] hits = RaycastAll(ray).OrderBy(h => h.distance).ToArray();
		hit = hits.FirstOrDefault();
		return hits.Length > 0;
	}
}

public class Camera : Component {
	public float fieldOfView = 60;
	public static Camera main { get { return Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.tag == "MainCamera"); } }
	public Ray ScreenPointToRay(Vector3 p) {
		float h = (float)Math.Tan(fieldOfView * Math.PI / 360);
		Vector3 d = new Vector3((p.x / Screen.width * 2 - 1) * h * Screen.width / Screen.height, (p.y / Screen.height * 2 - 1) * h, 1);
		return new Ray(transform.position, transform.rotation * d);
	}
}

public class AudioClip : Object {
	public float length;
	public AudioClip(string name, float length) { this.name = name; this.length = length; }
}

// Sound keeps state only. Its delays run in real time, as the device's mixer does.
public class AudioSource : Component {
	public AudioClip clip;
	public float volume = 1;
	public bool loop;
	internal float startsAt = float.MaxValue;
	/// <summary>
	/// A source stays playing once started until Stop, whatever its clip's length or loop flag,
	/// unlike Unity, where a clip that does not loop ends.
	/// </summary>
	public bool isPlaying { get { return Time.realtimeSinceStartup >= startsAt; } }
	public void Play() { PlayDelayed(0); }
	public void PlayDelayed(float delay) { startsAt = Time.realtimeSinceStartup + delay; }
	public void Stop() { startsAt = float.MaxValue; }
	public void PlayOneShot(AudioClip clip) { Debug.Log("(sound) " + name + " plays " + clip.name + " once"); }
}

public class AnimationState { public bool enabled; }

public class Animation : Component {
	internal Dictionary<string, float> clips = new Dictionary<string, float>();
	internal string current;
	float startedAt;
	public bool isPlaying { get { return current != null && Time.time - startedAt < clips[current]; } }
	public void CrossFade(string animation, float fadeLength) {
		if (current == animation && isPlaying) return;
		current = animation;
		startedAt = Time.time;
	}
	public void Stop() { current = null; }
	public AnimationState this[string name] { get { return new AnimationState { enabled = current == name && isPlaying }; } }
}

public class Texture : Object { }
public class Material { public Texture mainTexture; }
public class Renderer : Component { public Material material = new Material(); public bool enabled = true; }
public class TextMesh : Component { public string text; }
public class GUITexture : Component {
	public Rect pixelInset;
	/// <summary>
	/// Tests the inset alone, unlike Unity, which also places and sizes the texture by its
	/// transform.
	/// </summary>
	public bool HitTest(Vector3 screenPosition) { return pixelInset.Contains(screenPosition); }
}

public static class Time {
	public static float time, deltaTime, realtimeSinceStartup, timeScale = 1;
}

public static class Screen { public static int width = 960, height = 640; }

public enum KeyCode { Escape }

// The first finger stands for the mouse, as on the device. The host sets it before each frame.
public static class Input {
	public static Vector3 mousePosition;
	internal static bool held, down, up;
	internal static void Finger(Vector3 position, bool isDown) {
		mousePosition = position;
		down = isDown && !held;
		up = !isDown && held;
		held = isDown;
	}
	public static bool GetMouseButton(int button) { return button == 0 && held; }
	public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
	public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
	// The device has no keys for the host to press.
	public static bool GetKeyDown(KeyCode key) { return false; }
}

public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

public static class Application {
	public static int loadedLevel, targetFrameRate;
	public static NetworkReachability internetReachability;
	public static void LoadLevel(int index) { Engine.pending = index; }
	/// <summary>
	/// A name not in Engine.levels gives index -1, which leaves pending at -1, so nothing loads and
	/// nothing is reported.
	/// </summary>
	public static void LoadLevel(string name) { LoadLevel(Array.IndexOf(Engine.levels, name)); }
	public static void OpenURL(string url) { Console.WriteLine("(URL opened) " + url); }
}

public static class PlayerPrefs {
	internal static Dictionary<string, int> ints = new Dictionary<string, int>();
	public static int GetInt(string key) { int value; return ints.TryGetValue(key, out value) ? value : 0; }
	/// <summary>
	/// Values live in memory only and Engine.Reset clears them, unlike Unity, which keeps them
	/// between runs.
	/// </summary>
	public static void SetInt(string key, int value) { ints[key] = value; }
}

public static class Resources {
	public static Object Load(string path, Type systemTypeInstance) {
		string folder = Path.Combine(AppContext.BaseDirectory, "Resources");
		// A file whose name matches gives a new, empty object of the asked type named after it;
		// nothing is read from the file, unlike Unity, which loads the asset.
		if (!Directory.Exists(folder) || !Directory.GetFiles(folder).Any(f => Path.GetFileNameWithoutExtension(f) == path)) return null;
		Object found = (Object)Activator.CreateInstance(systemTypeInstance);
		found.name = path;
		return found;
	}
}

public static class Debug {
	public static void Log(object message) { Console.WriteLine(message); }
	public static void LogError(object message) { Console.WriteLine("Error: " + message); }
}

public static class Mathf {
	public static float Max(float a, float b) { return Math.Max(a, b); }
	public static int Clamp(int value, int min, int max) { return Math.Max(min, Math.Min(max, value)); }
}

public static class Random {
	static System.Random random = new System.Random();
	public static Vector3 insideUnitSphere {
		get { Vector3 v; do v = new Vector3(R(), R(), R()); while (v.magnitude > 1); return v; }
	}
	static float R() { return (float)random.NextDouble() * 2 - 1; }
}

}
