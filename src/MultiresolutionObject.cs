/*
 * Rescales the GUITexture's pixel inset once at start, from a 960x640 layout to the current
 * screen.
 */
using UnityEngine;

public class MultiresolutionObject : MonoBehaviour {

	private GUITexture texture;
	
	void Start(){
		texture = transform.GetComponent<GUITexture>();
		// An inset x of 480 on a 1920-pixel-wide screen becomes 960.
		texture.pixelInset = new Rect(Utils.getX(texture.pixelInset.x), 
		                              Utils.getY(texture.pixelInset.y),
		                              Utils.getX(texture.pixelInset.width),
		                              Utils.getY(texture.pixelInset.height));
	}

}
