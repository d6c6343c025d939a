/*
 * Makes the outside office door an inspect-only hotspot. Hovering swaps between the magnifier and
 * default cursors, and a click queues a warning line instead of opening the door, with each
 * handler skipped while the pointer is over the GUI.
 */
using UnityEngine;

public class DoorOfficeOutsideDoorController : MonoBehaviour {
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {		
	}

	void OnMouseEnter() {
		if (!GameManager.Instance.HUD.IsInputOverGUI) GameManager.Instance.SetActiveCursor(GameManager.CursorType.Magnifier);
	}
	
	void OnMouseExit() {
		if (!GameManager.Instance.HUD.IsInputOverGUI) GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
	}
	
	void OnMouseUpAsButton() {
		if (!GameManager.Instance.HUD.IsInputOverGUI) {
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
			// The cursor is reset first so the magnifier does not stay on screen while the dialog
			// shows.
			GameManager.Instance.HUD.QueueDialog("I need to be careful. The guard is right behind the door.");
		}
	}
}
