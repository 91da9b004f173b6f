// Stand-in for the iTween tweening library: MoveTo and Hash, doing the real movement for the keys
// the game uses ("y", "time", "delay", "loopType" pingPong, "easeType" easeInOutQuad).
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	Hashtable args;
	float fromY, startsAt;

	public static Hashtable Hash(params object[] args) {
		Hashtable table = new Hashtable();
		for (int i = 0; i < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args) { target.AddComponent<iTween>().args = args; }

	float Arg(string key, float otherwise) { return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise; }

	void Start() {
		fromY = transform.position.y;
		startsAt = Time.time + Arg("delay", 0);
	}

	void Update() {
		float t = (Time.time - startsAt) / Arg("time", 1);
		if (t < 0) return;
		t = (string)args["loopType"] == "pingPong" ? (t % 2 > 1 ? 2 - t % 2 : t % 2) : Math.Min(t, 1);
		if ((string)args["easeType"] == "easeInOutQuad") t = t < .5f ? 2 * t * t : 1 - 2 * (1 - t) * (1 - t);
		Vector3 p = transform.position;
		p.y = fromY + (Arg("y", fromY) - fromY) * t;
		transform.position = p;
	}
}
