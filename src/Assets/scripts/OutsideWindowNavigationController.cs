/*
 * Shows the navigation cursor while the pointer is over this object and restores the default
 * cursor on exit, unless input is over the GUI; a click does nothing.
 */
using UnityEngine;

public class OutsideWindowNavigationController : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnMouseEnter() {
		if (!GameManager.Instance.HUD.IsInputOverGUI) {
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Navigation);
		}
	}
	
	void OnMouseExit() {
		if (!GameManager.Instance.HUD.IsInputOverGUI) {
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
		}
	}
	
	void OnMouseUpAsButton() {
		if (!GameManager.Instance.HUD.IsInputOverGUI) {
		}
	}
}
