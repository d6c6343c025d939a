/*
 * Clickable darkness layer over the cave. Using the lit torch on it marks the torch as used, asks
 * the CaveSceneController on the sibling Background to light the room, and removes the torch from
 * the inventory. Clicking with no item gives a hint, and other items are returned. Hover and
 * clicks are ignored while the pointer is over the GUI, and clicks are also ignored while the
 * component is disabled.
 */
using UnityEngine;

public class CaveDarkLayerController : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnMouseEnter() {
        if (!GameManager.Instance.HUD.IsInputOverGUI) {
            // The magnifier appears only when nothing is selected; with an item held, the cursor
            // is left as it is.
            if (GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None && this.enabled == true) {
                GameManager.Instance.SetActiveCursor(GameManager.CursorType.Magnifier);
            }
        }
	}
					
	void OnMouseExit() {
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);						
	}
	
    void OnMouseUpAsButton() {
        if (!GameManager.Instance.HUD.IsInputOverGUI && this.enabled == true) {
            GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
            if (GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.TorchLit) {
				GameManager.Instance.State.IsCaveTorchUsed = true;
				// The sibling is found by the name Background under the same parent.
				this.gameObject.transform.parent.FindChild("Background").GetComponent<CaveSceneController>().LightRoom();
                GameManager.Instance.HUD.RemoveItemFromInventory(HUDController.InventoryItem.TorchLit);
            } else if (GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None) {
                GameManager.Instance.HUD.QueueDialog("I can't see anything. I need a way to light the cave.");
            } else {
                GameManager.Instance.HUD.QueueDialog("I don't think I can use this on that.");
                GameManager.Instance.HUD.ReturnSelectedItem();
            }
        }	
	}
}
