using UnityEngine;

/// <summary>
/// The on-screen button that menus and dialogs hang on. A finger going down on its GUITexture
/// raises TouchDown_Click_Event with this button's GameObject.
/// </summary>
public class DialogButton : MonoBehaviour {
	
	public event System.Action<GameObject> TouchDown_Click_Event;
	
	void Update () {
		if(Input.GetMouseButtonDown(0) && TouchDown_Click_Event != null && GetComponent<GUITexture>().HitTest(Input.mousePosition)){
			TouchDown_Click_Event(gameObject);
		}
	}
}
