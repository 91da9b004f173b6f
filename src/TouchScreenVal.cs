using UnityEngine;

/// <summary>
/// Watches the first finger inside a screen area. A finger counts from the frame it goes down in
/// the area until it lifts or leaves the area. With inPixels false the values are fractions of the
/// area's size.
/// </summary>
public class TouchScreenVal {
	
	Rect area;
	bool touching;
	Vector2 downPosition;
	Vector2 lastPosition;
	
	public TouchScreenVal(Rect area){
		this.area = area;
	}
	
	void Watch(){
		Vector2 position = Input.mousePosition;
		if(Input.GetMouseButtonDown(0) && area.Contains(position)){
			touching = true;
			downPosition = lastPosition = position;
		}
		touching = touching && Input.GetMouseButton(0) && area.Contains(position);
	}
	
	Vector2 Scaled(Vector2 move, bool inPixels){
		return inPixels ? move : new Vector2(move.x / area.width, move.y / area.height);
	}
	
	// The finger's movement since the last frame.
	public Vector2 OnDragDirection(bool inPixels){
		Watch();
		if(!touching){
			return Vector2.zero;
		}
		Vector2 move = (Vector2)Input.mousePosition - lastPosition;
		lastPosition = Input.mousePosition;
		return Scaled(move, inPixels);
	}
	
	// From where the finger went down to where it is now.
	public Vector2 OnTouchDirection(bool inPixels){
		Watch();
		return touching ? Scaled((Vector2)Input.mousePosition - downPosition, inPixels) : Vector2.zero;
	}
}
