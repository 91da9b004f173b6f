using UnityEngine;

/// <summary>
/// Moves its object along a Bézier curve over the points set on it in the scene, in pathTime
/// seconds. At the end of the path the soldier stops walking (stopItween) and starts firing.
/// </summary>
public class BazerPath : MonoBehaviour {
	
	public static bool stopItween;
	public static bool isStopPath1;
	public Vector3[] pathPoints;
	public float pathTime = 10;
	float pathDone;
	
	// The statics outlive the scene, so every level starts with the soldier walking again.
	void Start(){
		stopItween = false;
		isStopPath1 = false;
		SoldierAnim.isFire = false;
	}
	
	void Update(){
		if(stopItween){
			return;
		}
		pathDone = System.Math.Min(1, pathDone + Time.deltaTime / pathTime);
		transform.position = PointAt(pathDone);
		if(pathDone >= 1){
			stopItween = true;
			isStopPath1 = true;
			SoldierAnim.isFire = true;
		}
	}
	
	// De Casteljau: neighbouring points are blended until one is left.
	Vector3 PointAt(float t){
		Vector3[] points = (Vector3[])pathPoints.Clone();
		for(int n = points.Length - 1; n > 0; n--){
			for(int i = 0; i < n; i++){
				points[i] = points[i] + (points[i + 1] - points[i]) * t;
			}
		}
		return points[0];
	}
}
