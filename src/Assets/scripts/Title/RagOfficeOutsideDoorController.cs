/*
 * Manages the rag by the outside office door as a one-time pickup. Clicking it sets the taken
 * flag, shows the inventory dialog for the Rag and deactivates the object. Start hides it on later
 * loads once the flag is set.
 */
using UnityEngine;

public class RagOfficeOutsideDoorController : MonoBehaviour {
	// Use this for initialization
	void Start () {
		if (GameManager.Instance.State.IsOfficeOutsideDoorRagTaken) gameObject.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {		
	}

	void OnMouseEnter() {
		if (!GameManager.Instance.HUD.IsInputOverGUI) GameManager.Instance.SetActiveCursor(GameManager.CursorType.Hand);
	}
	
	void OnMouseExit() {
		if (!GameManager.Instance.HUD.IsInputOverGUI) GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
	}
	
	void OnMouseUpAsButton() {
		if (!GameManager.Instance.HUD.IsInputOverGUI) {
			// The flag must be set here; it is what keeps the rag hidden when Start runs again.
			GameManager.Instance.State.IsOfficeOutsideDoorRagTaken = true;
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
			GameManager.Instance.HUD.ShowInventoryDialog(HUDController.InventoryItem.Rag);
			gameObject.SetActive(false);
		}
	}
}
