/*
 * Collects the drain scrap once the forceps sequence has made it visible. A click outside the GUI
 * sets the taken flag, shows the inventory dialog for the middle paper scrap and hides this
 * object.
 */
using UnityEngine;

public class RestaurantDrainCenterPieceOutController : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnMouseEnter() {
		if (!GameManager.Instance.HUD.IsInputOverGUI) {
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Hand);
		}
    }
	
    void OnMouseExit() {
        if (!GameManager.Instance.HUD.IsInputOverGUI) {
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
		}
    }
	
	void OnMouseUpAsButton() {
		if (!GameManager.Instance.HUD.IsInputOverGUI) {
			GameManager.Instance.State.IsRestaurantScrapTaken = true;
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
			// The middle paper scrap is the item the puzzle scene accepts to add its index 7
			// piece.
			GameManager.Instance.HUD.ShowInventoryDialog(HUDController.InventoryItem.MiddlePaperScrap);
			gameObject.SetActive(false);
		}
	}
}
