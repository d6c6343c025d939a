/*
 * A clickable hint spot in the flower pot. Hovering shows the hand cursor and leaving restores the
 * default. A click resets the cursor and queues a line saying something is buried.
 */
using UnityEngine;

public class UpperDeckHallwayFlowerPotDevicePartController : MonoBehaviour {
	// Use this for initialization
	void Start () {}
	
	// Update is called once per frame
	void Update () {}
	
	void OnMouseEnter() {
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Hand);
	}
	
	void OnMouseExit() {
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
	}
	
	void OnMouseUpAsButton() {
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
		
		GameManager.Instance.HUD.QueueDialog("Something seems buried in the dirt here.");
	}
}
