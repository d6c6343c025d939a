/*
 * Closes the paper-box embed as soon as BlankPaper is added to the inventory; other items and the
 * other hooks do nothing.
 */
using UnityEngine;

public class EllysSuitePaperBoxSceneController : MonoBehaviour {

  void Start() {}

  void Update() {}

  void Navigate() {}

  void ItemAdded(HUDController.InventoryItem item) {
    if (item == HUDController.InventoryItem.BlankPaper) {
      gameObject.transform.parent.FindChild("EmbedPanel").GetComponent<EmbedScenePanelController>().CloseEmbed();
    }
  }

  void HiddenObjectsFound() {
  }
}
