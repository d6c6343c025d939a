/*
 * Lets the player fill the empty water container at the garden water. The empty container is
 * swapped out, input is blocked and the collect animation and a pouring sound play. When the
 * animation completes, input is restored, the full container is granted and the water objects are
 * hidden.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;

public class GardenWaterController : MonoBehaviour {
    /// <summary>
    /// Holds the animator for the water-collecting animation. It is hidden once that animation
    /// finishes.
    /// </summary>
    public GameObject WaterCollect;

    // Use this for initialization
	void Start () {
	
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
        if (GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.WaterContainerEmpty) {
            // The filled flag is stored first so the garden scene hides the water on later visits
            // even if the animation is interrupted.
            GameManager.Instance.State.IsGardenContainerFilled = true;
            GameManager.Instance.HUD.RemoveItemFromInventory(HUDController.InventoryItem.WaterContainerEmpty);

            tk2dSpriteAnimator spriteAnimator = WaterCollect.GetComponent<tk2dSpriteAnimator>();
            // The handler is added just before Play, so it runs only for this collection. It
            // restores input, then grants the full container.
            spriteAnimator.AnimationCompleted +=
                delegate(tk2dSpriteAnimator caller, tk2dSpriteAnimationClip currentClip) {
                    GameManager.Instance.HUD.AllowInput();
                    WaterCollect.SetActive(false);
                    GameManager.Instance.HUD.ShowInventoryDialog(HUDController.InventoryItem.WaterContainerFull);
                    this.gameObject.SetActive(false);
                };
            // Input stays blocked until the completion handler calls AllowInput, so nothing else
            // can be clicked mid-animation.
            GameManager.Instance.HUD.BlockInput();
            GameManager.Instance.HUD.SoundEffects.Play("ArenaWater_PourWater", false, false, 0.5f);
            spriteAnimator.Play();
        } else if (GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None) {
            GameManager.Instance.HUD.QueueDialog("The water is very cool. I would need a container to carry it.");
        } else {
            GameManager.Instance.HUD.QueueDialog("I don't think I can use this on that.");
            GameManager.Instance.HUD.ReturnSelectedItem();

        }
    }
}
