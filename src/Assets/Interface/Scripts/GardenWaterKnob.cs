/*
 * Handles the garden water knob in two steps kept in the game state. First the water lever has to
 * be placed on it while selected. After that, any click turns the knob half a turn over two
 * seconds, marks the lever as used, queues the waterfall animation and closes the embed when the
 * turn ends.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;

public class GardenWaterKnob : MonoBehaviour {

    // Use this for initialization
	void Start () {
        // On load, a placed lever shows as a white sprite, and a used knob has its collider off so
        // it cannot be turned again.
        if (GameManager.Instance.State.IsGardenWaterLeverPlaced) {
            this.gameObject.GetComponent<tk2dSprite>().color = Color.white;
        }
        if (GameManager.Instance.State.IsGardenWaterLeverUsed) {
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
        // Before the lever is placed, a click with any other item does nothing besides resetting
        // the cursor.
        if (!GameManager.Instance.State.IsGardenWaterLeverPlaced) {
            if (GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.WaterLever) {
                GameManager.Instance.State.IsGardenWaterLeverPlaced = true;
                GameManager.Instance.HUD.SoundEffects.Play("GardenWater_UseLever");
                GameManager.Instance.HUD.RemoveItemFromInventory(HUDController.InventoryItem.WaterLever);
                this.gameObject.GetComponent<tk2dSprite>().color = Color.white;

            }
        } else {
            // Once the lever is placed, the selected item does not matter; the click turns the
            // knob.
            GameManager.Instance.State.IsGardenWaterLeverUsed = true;
            GameManager.Instance.State.IsGardenWaterfallAnimationQueued = true;
            // The rotation is relative, so the knob turns -180 degrees about z from wherever it is
            // now. The completion callback closes the embed after the two-second turn.
            HOTween.To(this.gameObject.transform, 2, new TweenParms().Prop("localRotation", new Vector3(0,0,-180), true).OnComplete(WaterKnobTurnComplete));
            // The collider is disabled right away so the knob cannot be turned again while the
            // tween runs.
            this.gameObject.collider.enabled = false;
        }
    }
    private void WaterKnobTurnComplete() {
        this.gameObject.transform.parent.FindChild("EmbedPanel").GetComponent<EmbedScenePanelController>().CloseEmbed();

    }
}
