/*
 * Static helpers that scale values laid out for a 960x640 screen to the current resolution, plus a
 * back-key check and a network reachability test.
 */
using UnityEngine;

public class Utils {
	public Utils (){
		
	}

	public static float getX(float valX){
		// The percent steps cancel out, leaving valX * Screen.width / 960; 480 gives half the
		// width.
		float percent = valX / 960.0f * 100.0f;
		return percent / 100.0f * Screen.width;
	}
	
	public static float getY (float valY){
		float percent = valY / 640.0f * 100.0f;
		return percent / 100.0f * Screen.height;
	}
	
	/// <summary>
	/// Unlike the other helpers, this one is an instance method.
	/// </summary>
	public bool isBackKeyPressed(){
		return Input.GetKeyDown(KeyCode.Escape);
	}
	
	public static float percX(float valX){
		float percent = valX / 960.0f * 100.0f;
		return percent / 100.0f * Screen.width;
	}
	
	public static float percY(float valY){
		float percent = valY / 640.0f * 100.0f;
		return percent / 100.0f * Screen.height;
	}
	
	public static Vector3 getVector3(Vector3 vect){
		// The factor is (640/960) * (width/height): 1 on a 960x640 screen and about 1.19 on
		// 1920x1080.
		vect.x = vect.x * 640.0f / 960.0f * Screen.width / Screen.height;
		
		return vect;
	}
	
	public static void makeMultiresObject(Transform obj){
		// Scale x and local position x get the same aspect factor.
		float x = obj.localScale.x * 640.0f/960 * Screen.width / Screen.height;
		
		obj.localScale = new Vector3(
		                             x,
		                             obj.localScale.y,
		                             obj.localScale.z);
		
		
		float w = obj.localPosition.x * 640.0f / 960.0f * Screen.width / Screen.height;
		obj.localPosition = new Vector3(w,
		                                obj.localPosition.y,
		                                obj.localPosition.z);
	}
	
	public static float getMultiObjectX(Transform obj){
		return obj.localScale.x * 640.0f/960 * Screen.width / Screen.height;
	}
	
	public static float getMultiObjectY(Transform obj){
		// Uses the inverse 960/640 ratio, so on 1920x1080 the factor is about 2.67.
		return obj.localScale.y *960.0f/640 * Screen.width / Screen.height;
	}
	
	public static float getMultiObjPosX(float x){
		return x * 640.0f / 960.0f * Screen.width / Screen.height;
	}
	
	public static bool isInternetConnected(){
		// True for local-network or carrier data reachability, false when not reachable.
		return Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork ||
    Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork;
	}
}
