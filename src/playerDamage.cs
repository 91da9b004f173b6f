/*
 * Gives cubeBlack the black_bar texture, then every 2 seconds shrinks its x scale by 0.3; once x
 * falls below zero, all scale is zeroed and the repeat cancelled.
 */
using UnityEngine;

public class playerDamage : MonoBehaviour {

	public Transform cubeBlack;
	public Transform cubeRed;
	// Use this for initialization
	void Start () {
		cubeBlack.transform.renderer.material.mainTexture
		=(Texture) Resources.Load("black_bar",typeof(Texture));

		this.InvokeRepeating("SetScaleX", 2, 2);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void SetScaleX(){
		cubeBlack.transform.localScale-= new Vector3(.3f,0,0);
		if(cubeBlack.localScale.x<0)
		{
			cubeBlack.transform.localScale=new Vector3(0,0,0);
			print("scale is 0 then ");
			this.CancelInvoke("SetScaleX");
		}
	}
}
