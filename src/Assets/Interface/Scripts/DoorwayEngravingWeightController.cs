/*
 * Lets the player take the Jupiter item from the doorway engraving. Start hides the object
 * whenever the taken flag is already set in the game state, so that flag alone keeps the item gone
 * across visits.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;

public class DoorwayEngravingWeightController : MonoBehaviour {

    // Use this for initialization
    void Start () {
        if (GameManager.Instance.State.IsDoorwayEngravingJupiterTaken) {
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
        GameManager.Instance.State.IsDoorwayEngravingJupiterTaken = true;
        GameManager.Instance.HUD.ShowInventoryDialog(HUDController.InventoryItem.Jupiter);
        // An inactive object gets no more mouse events, so the item cannot be taken twice during
        // this visit.
        this.gameObject.SetActive(false);
    }
}
