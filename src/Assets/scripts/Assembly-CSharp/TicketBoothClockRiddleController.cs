/*
 * Makes the riddle on the clock examinable. Hovering shows the magnifier cursor, and a click
 * resets the cursor and queues a line saying it looks like a riddle, with no state change.
 */
using Holoville.HOTween;
using UnityEngine;

public class TicketBoothClockRiddleController : MonoBehaviour {
	// Use this for initialization
	private void Start () {
	}
	
	// Update is called once per frame
	private void Update () {
	
	}
	
	private void OnMouseEnter() {
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Magnifier);
	}
	
	private void OnMouseExit() {
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
	}
	
	private void OnMouseUpAsButton() {
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
		GameManager.Instance.HUD.QueueDialog("It appears to be some sort of riddle.");
	}
}
