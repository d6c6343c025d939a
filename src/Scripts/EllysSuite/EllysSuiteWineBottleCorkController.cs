/*
 * Uncorks the wine bottle when it is clicked with the Corkscrew selected. It consumes the
 * corkscrew, saves IsEllysSuiteWineBottleCorkRemoved, and plays the sprite animation with the
 * uncork sound 1.3 seconds in. The cork is hidden when the animation ends. With no item selected
 * it shows a hint, and with any other item it returns the item with a dialog.
 */
using UnityEngine;

public class EllysSuiteWineBottleCorkController : MonoBehaviour {

  void Start() {}

  void Update() {}

  void OnMouseEnter() {
    // The hand cursor appears only when no item is selected; exit always resets the cursor.
    if (!GameManager.Instance.HUD.IsInputOverGUI && GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None) {
      GameManager.Instance.SetActiveCursor(GameManager.CursorType.Hand);
    }
  }

  void OnMouseExit() {
    if (!GameManager.Instance.HUD.IsInputOverGUI) {
      GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
    }
  }

  System.Collections.IEnumerator PlayUncorkSoundEffect() {
    // Delays the sound by 1.3 seconds so that it lines up with the animation already playing.
    yield return new WaitForSeconds(1.3f);
    GameManager.Instance.HUD.SoundEffects.Play("EllysSuiteWineBottle_OpenBottle");
  }

  void OnUncorkAnimationCompleted(tk2dSpriteAnimator caller, tk2dSpriteAnimationClip currentClip) {
    gameObject.SetActive(false);
  }

  void OnMouseUpAsButton() {
    if (!GameManager.Instance.HUD.IsInputOverGUI) {
      if (GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.Corkscrew) {
        GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);

        GameManager.Instance.HUD.RemoveItemFromInventory(HUDController.InventoryItem.Corkscrew);
        GameManager.Instance.State.IsEllysSuiteWineBottleCorkRemoved = true;

        StartCoroutine(PlayUncorkSoundEffect());

        tk2dSpriteAnimator anim = GetComponent<tk2dSpriteAnimator>();
        // The handler is added at click time and hides the cork; on later visits the bottle
        // scene's Navigate hides it from the saved flag.
        anim.AnimationCompleted += OnUncorkAnimationCompleted;
        anim.Play();

        // With the collider off, a second click cannot consume another corkscrew during the
        // animation.
        gameObject.collider.enabled = false;
      } else if (GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None) {
        GameManager.Instance.HUD.QueueDialog("The cork is in tight. I will need to use something to remove it.");
      } else {
        GameManager.Instance.HUD.QueueDialog("I don't think I can use this on that.");
        GameManager.Instance.HUD.ReturnSelectedItem();
      }
    }
  }
}
