/*
 * Handles picking up the moon key from the doorway engraving. Hovering shows the hand cursor.
 * Clicking plays a pickup sound, records the key as taken in the shared game state, opens the
 * inventory dialog for it and hides the object.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;

public class DoorwayEngravingMoonKeyController : MonoBehaviour {

    // Use this for initialization
    void Start () {
        // Runs when the scene loads, so a key taken on an earlier visit stays hidden.
        if (GameManager.Instance.State.IsDoorwayEngravingMoonKeyTaken) {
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
        GameManager.Instance.HUD.SoundEffects.Play("DoorwayEngraving_TakeKey");
        GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
        // The taken flag is what Start checks on later visits, so it has to be set here before the
        // object is hidden.
        GameManager.Instance.State.IsDoorwayEngravingMoonKeyTaken = true;
        GameManager.Instance.HUD.ShowInventoryDialog(HUDController.InventoryItem.MoonKey);
        this.gameObject.SetActive(false);
    }
}
