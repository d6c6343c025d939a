/*
 * Makes a scene object clickable: while the pointer is not over the GUI, hovering shows
 * TypeOfCursor and leaving restores the default cursor, and a click restores the cursor, activates
 * ClickToObject and deactivates this object.
 */
using UnityEngine;

public class InteractiveObjectController : MonoBehaviour {

	public GameManager.CursorType TypeOfCursor;
	public GameObject ClickToObject;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseEnter() {
		if (!GameManager.Instance.HUD.IsInputOverGUI) {
			GameManager.Instance.SetActiveCursor(TypeOfCursor);
		}
	}

	void OnMouseExit() {
		if (!GameManager.Instance.HUD.IsInputOverGUI) {
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
		}
	}

	void OnMouseUpAsButton() {
		if (!GameManager.Instance.HUD.IsInputOverGUI) {
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
			ClickToObject.SetActive(true);
			this.gameObject.SetActive(false);
		}
	}
}
