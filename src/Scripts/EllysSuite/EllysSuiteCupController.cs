/*
 * Implements a glass cup that can be picked up once. Clicking it shows the inventory dialog, sets
 * IsEllysSuiteCupTaken and hides the cup, and Start hides it again on later loads from that flag.
 * Every handler does nothing while input is over the GUI.
 */
using UnityEngine;

public class EllysSuiteCupController : MonoBehaviour {

  void Start() {
    if (GameManager.Instance.State.IsEllysSuiteCupTaken) {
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
      GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
      GameManager.Instance.HUD.ShowInventoryDialog(HUDController.InventoryItem.GlassCup);
      GameManager.Instance.State.IsEllysSuiteCupTaken = true;
      gameObject.SetActive(false);
    }
  }
}
