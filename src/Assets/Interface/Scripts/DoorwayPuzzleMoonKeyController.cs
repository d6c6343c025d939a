/*
 * Controls the moon-key slot of the doorway puzzle. A stored placed flag makes Start show the slot
 * as filled and unclickable. Clicking with the moon key selected sets that flag, plays a sound,
 * consumes the key, fades the sprite to white and asks the scene controller to check whether the
 * puzzle is solved.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;

public class DoorwayPuzzleMoonKeyController : MonoBehaviour {

    // Use this for initialization
    void Start () {
        // Restores the filled look on reload without the one-second fade used when the key is
        // first placed.
        if (GameManager.Instance.State.IsDoorwayPuzzleMoonKeyPlaced) {
            this.gameObject.GetComponent<tk2dSprite>().color = Color.white;
            this.gameObject.collider.enabled = false;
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
        if (GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.MoonKey) {
            // Must be set before CheckSolution runs, because the solution check reads the flag
            // from the game state.
            GameManager.Instance.State.IsDoorwayPuzzleMoonKeyPlaced = true;
            GameManager.Instance.HUD.SoundEffects.Play("DoorwayPuzzle_PlaceTreeKey");
            GameManager.Instance.HUD.RemoveItemFromInventory(HUDController.InventoryItem.MoonKey);
            HOTween.To(this.gameObject.GetComponent<tk2dSprite>(), 1, new TweenParms().Prop("color", Color.white));
            // The scene controller is found by name as the Background child of this slot's parent,
            // so the slot and Background must be siblings.
            this.gameObject.transform.parent.FindChild("Background").GetComponent<DoorwayPuzzleSceneController>().CheckSolution();
            this.gameObject.collider.enabled = false;
        }
    }
}
