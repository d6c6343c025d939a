/*
 * Catches clicks that reach the backdrop while an inventory item is selected and the pointer is
 * not over the GUI, returning the item and queuing a refusal line.
 */
using UnityEngine;

public class BackdropController : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {	
	}
	
	void OnMouseUpAsButton() {
		if(!GameManager.Instance.HUD.IsInputOverGUI && GameManager.Instance.HUD.SelectedItem != HUDController.InventoryItem.None) {
			Debug.Log("BACKDROP: Input fell all of the way through: " + GameManager.Instance.HUD.SelectedItem);
			GameManager.Instance.HUD.ReturnSelectedItem();
			GameManager.Instance.HUD.QueueDialog("I don't think I can use this on that.");
		}
	}
}
