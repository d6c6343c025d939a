/*
 * Opens the clock's glass door. A click not over the GUI resets the cursor, swaps the closed door
 * for the open one and deactivates the handle itself so it cannot be clicked again.
 */
using Holoville.HOTween;
using UnityEngine;

public class TicketBoothClockGlassDoorHandleController : MonoBehaviour {
	public GameObject GlassDoorOpen;
	public GameObject GlassDoorClosed;
	// Use this for initialization
	private void Start () {
	
	}
	
	// Update is called once per frame
	private void Update () {
	
	}

	private void OnMouseEnter() {
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Hand);		
	}

	private void OnMouseExit() {
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);	
	}
	
	private void OnMouseUpAsButton() {
		if (!GameManager.Instance.HUD.IsInputOverGUI) {
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
			GlassDoorOpen.SetActive(true);
			GlassDoorClosed.SetActive(false);
			gameObject.SetActive(false);
		}
	}
}
