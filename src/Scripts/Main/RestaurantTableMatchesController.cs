/*
 * Implements a one-time matches pickup on the restaurant table. A click gives Matches through the
 * inventory dialog, sets IsRestaurantTableMatchesTaken and hides the object, and Start repeats the
 * hiding from the flag on later loads.
 */
using UnityEngine;

public class RestaurantTableMatchesController : MonoBehaviour {

  void Start() {
    if (GameManager.Instance.State.IsRestaurantTableMatchesTaken) {
      gameObject.SetActive(false);
    }
  }

  void Update() {}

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
      GameManager.Instance.State.IsRestaurantTableMatchesTaken = true;

      GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
      GameManager.Instance.HUD.ShowInventoryDialog(HUDController.InventoryItem.Matches);
      gameObject.SetActive(false);

      // The embed closes only once both the matches and the faucets are taken; taking the matches
      // first leaves it open for the faucets.
      if (GameManager.Instance.State.IsRestaurantTableFaucetsTaken) {
        // Finds the panel with GetComponentInChildren on the parent rather than with
        // FindChild("EmbedPanel").
        transform.parent.GetComponentInChildren<EmbedScenePanelController>().CloseEmbed();
      }
    }
  }
}
