/*
 * Lets the player take the faucet from the restaurant table. Start hides it if it is already
 * taken, and a click outside the GUI sets the flag, shows the faucet inventory dialog and hides
 * the object. When the table matches are already taken, the click also closes the first
 * EmbedScenePanelController found under the parent.
 */
using UnityEngine;

public class RestaurantTableFaucetsController : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		if (GameManager.Instance.State.IsRestaurantTableFaucetsTaken) {
			gameObject.SetActive(false);
		}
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
			GameManager.Instance.State.IsRestaurantTableFaucetsTaken = true;
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
			
			GameManager.Instance.HUD.ShowInventoryDialog(HUDController.InventoryItem.Faucet);		
			gameObject.SetActive(false);
			if (GameManager.Instance.State.IsRestaurantTableMatchesTaken) {
				transform.parent.GetComponentInChildren<EmbedScenePanelController>().CloseEmbed();
			}
		}
	}
}
