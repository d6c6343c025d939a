/*
 * Handles the lock on the suite door. A click with the suite key unlocks it, swaps the closed door
 * for the opened one and deactivates this lock object. Start repeats that swap when the saved flag
 * says the door is already unlocked.
 */
using UnityEngine;

public class UpperDeckHallwaySuiteDoorLockController : MonoBehaviour {
	public GameObject DoorClosed;
	public GameObject DoorOpened;
	
	// Use this for initialization
	void Start () {
		if(GameManager.Instance.State.IsUpperDeckHallwaySuiteDoorDoorUnlocked) {
			DoorClosed.SetActive(false);
			DoorOpened.SetActive(true);
			
			//remove the gameobject
			this.gameObject.SetActive(false);
		} //end if
	} //end Start
	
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
		
		// The flag is set and the key removed before the visual swap. Deactivating this object
		// last stops any further clicks on the lock.
		if(GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.SuiteKey) {
			//remove the object
			GameManager.Instance.State.IsUpperDeckHallwaySuiteDoorDoorUnlocked = true;
			GameManager.Instance.HUD.RemoveItemFromInventory(HUDController.InventoryItem.SuiteKey);
			GameManager.Instance.HUD.SoundEffects.Play("GuardianSuite_UnlockDoor");
			
			DoorClosed.SetActive(false);
			DoorOpened.SetActive(true);
			
			this.gameObject.SetActive(false);
		} else if(GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None) {
			GameManager.Instance.HUD.QueueDialog("The door is locked. I need to find the key.");
		} else {
			// With the wrong item, the player gets an explanation and the item is handed back.
			GameManager.Instance.HUD.QueueDialog("I don't think I can use this on that.");
			GameManager.Instance.HUD.ReturnSelectedItem();
		}
	} //end OnMouseUpAsButton
}
