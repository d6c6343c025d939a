/*
 * Lets the player take the water lever from the projection room. Start hides it when the taken
 * flag is already set, and a click sets that flag, shows the lever's inventory dialog and hides
 * the object.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;

public class ProjectionRoomLeverController : MonoBehaviour {

    // Use this for initialization
    void Start() {
        if (GameManager.Instance.State.IsProjectionRoomLeverTaken) {
            this.gameObject.SetActive(false);
        }
    }
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnMouseEnter() {
        GameManager.Instance.SetActiveCursor(GameManager.CursorType.Hand);
    }
    void OnMouseExit() {
        GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
    }
    void OnMouseUpAsButton() {
        GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
        // The flag is saved before hiding, so the lever stays gone on every later visit.
        GameManager.Instance.State.IsProjectionRoomLeverTaken = true;
        GameManager.Instance.HUD.ShowInventoryDialog(HUDController.InventoryItem.WaterLever);
        this.gameObject.SetActive(false);
    }
}
