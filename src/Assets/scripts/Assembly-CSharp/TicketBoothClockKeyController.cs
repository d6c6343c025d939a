/*
 * Handles the clock's lock. Clicking with the key selected notifies the
 * TicketBoothClockSceneController on the sibling Background object and consumes the key. With no
 * item selected, a click turns the key once it is placed and otherwise queues a hint, and any
 * other item is rejected and returned. Hovering with no item shows a magnifier before placement
 * and a hand after.
 */
using Holoville.HOTween;
using UnityEngine;

public class TicketBoothClockKeyController : MonoBehaviour {
	private TicketBoothClockSceneController sceneController;

	// Use this for initialization
	private void Start () {
		// Looked up once in Start; KeyPlaced and TurnKey both go through this reference, so the
		// Background sibling must be present.
		sceneController = gameObject.transform.parent.FindChild("Background").gameObject.GetComponent<TicketBoothClockSceneController>();
	}
	
	// Update is called once per frame
	private void Update () {
	
	}
	
	private void OnMouseEnter() {
        if (!GameManager.Instance.HUD.IsInputOverGUI) {
            if (GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None) {
                if (GameManager.Instance.State.IsTicketBoothClockClockKeyPlaced)
                    GameManager.Instance.SetActiveCursor(GameManager.CursorType.Hand);
                else
                    GameManager.Instance.SetActiveCursor(GameManager.CursorType.Magnifier);
            }
        }
	}
	
	private void OnMouseExit() {
		if (!GameManager.Instance.HUD.IsInputOverGUI) {
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
		}
	}
	
	private void OnMouseUpAsButton() {
		if (!GameManager.Instance.HUD.IsInputOverGUI) {
			//if player places key
			if (GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.ClockKey) {
				sceneController.KeyPlaced();
				GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
				GameManager.Instance.HUD.RemoveItemFromInventory(HUDController.InventoryItem.ClockKey);
			}
			//if player attempts to use key on lock
			else if (GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None) {
				if (GameManager.Instance.State.IsTicketBoothClockClockKeyPlaced)
					sceneController.TurnKey();
				else
					GameManager.Instance.HUD.QueueDialog("It looks like some sort of lock.");
			}
			//if player uses item on lock (that item is not the key)
			else {
				GameManager.Instance.HUD.QueueDialog("I don't think I can use this on that.");
				GameManager.Instance.HUD.ReturnSelectedItem();
			}
		}
	}
}
