/*
 * Lets the player grab the tree key from the doorway pillar. The taken flag in the shared game
 * state controls whether the object appears when the scene starts, and a click sets that flag,
 * shows the inventory dialog, plays the grab sound and hides the key.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;

public class DoorwayPillarKeyController : MonoBehaviour {

    // Use this for initialization
    void Start () {
        if (GameManager.Instance.State.IsDoorwayPillarTreeKeyTaken) {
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
        // Set before the object is hidden so that Start hides the key again on every later load.
        GameManager.Instance.State.IsDoorwayPillarTreeKeyTaken = true;
        GameManager.Instance.HUD.ShowInventoryDialog(HUDController.InventoryItem.TreeKey);
        GameManager.Instance.HUD.SoundEffects.Play("Doorway_GrabTreeKey");
        this.gameObject.SetActive(false);
    }
}
