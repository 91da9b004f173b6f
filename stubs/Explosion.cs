// Stand-in for the renderer's explosion effect on a tank's parts: it receives Explode, prints the
// explosion, and the part is gone.
using UnityEngine;

public class Explosion : MonoBehaviour {
	void Explode() {
		print("(explosion) " + name + " explodes");
		Destroy(gameObject);
	}
}
