/*
 * Opens the clock face from its half-open state. A click not over the GUI resets the cursor,
 * activates the open-door object and the ticket, and deactivates this object so the click cannot
 * repeat; hovering only changes the cursor.
 */
using Holoville.HOTween;
using UnityEngine;

public class TicketBoothClockHalfOpenClockController : MonoBehaviour {
	public GameObject ClockDoorOpen;
	public GameObject Ticket;

	// Use this for initialization
	private void Start () {
	
	}
	
	// Update is called once per frame
	private void Update () {
	
	}


	private void OnMouseEnter() {
		if (!GameManager.Instance.HUD.IsInputOverGUI) {
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Hand);
		}
	}
	

	private void OnMouseExit() {
		if (!GameManager.Instance.HUD.IsInputOverGUI) {
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
		}
	}
	
	private void OnMouseUpAsButton() {
		if (!GameManager.Instance.HUD.IsInputOverGUI) {
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
			ClockDoorOpen.SetActive(true);
			Ticket.SetActive(true);
			gameObject.SetActive(false);
		}
	}
}
