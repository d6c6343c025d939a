/*
 * Implements a one-time pencil pickup. Clicking gives PencilBroken through the inventory dialog,
 * sets IsGuardianSuitePencilTaken and hides the object, and Start hides it again on later loads
 * when the flag is set.
 */
using UnityEngine;

public class GuardianSuitePencilController : MonoBehaviour {

  void Start() {
    if (GameManager.Instance.State.IsGuardianSuitePencilTaken) {
      gameObject.SetActive(false);
    }
  }

  void Update() {}

  void OnMouseEnter() {
    GameManager.Instance.SetActiveCursor(GameManager.CursorType.Hand);
  }

  void OnMouseExit() {
    GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
  }

  void OnMouseUpAsButton() {
    GameManager.Instance.State.IsGuardianSuitePencilTaken = true;
    GameManager.Instance.HUD.ShowInventoryDialog(HUDController.InventoryItem.PencilBroken);

    GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
    gameObject.SetActive(false);
  }
}
