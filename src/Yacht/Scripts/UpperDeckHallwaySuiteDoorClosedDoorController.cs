using UnityEngine;

/// <summary>
/// Only the locked-door dialog. Unlocking is handled by the lock controller.
/// </summary>
public class UpperDeckHallwaySuiteDoorClosedDoorController : MonoBehaviour {
	// Use this for initialization
	void Start () {}
	
	// Update is called once per frame
	void Update () {}
	
	void OnMouseEnter() {
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Hand);
	} //end OnMouseEnter
	
	void OnMouseExit() {
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
	} //end OnMouseExit
	
	void OnMouseUpAsButton() {
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
		
		// Only a held item is returned. With no item selected there is nothing to give back.
		if(GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None) {
			GameManager.Instance.HUD.QueueDialog("The door is locked.");
		} else {
			GameManager.Instance.HUD.QueueDialog("I don't think I can use this on that.");
			GameManager.Instance.HUD.ReturnSelectedItem();
		}
	} //end OnMouseUpAsButton
}
