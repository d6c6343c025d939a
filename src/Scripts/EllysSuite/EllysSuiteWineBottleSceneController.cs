/*
 * Lets the player spike the bottle once it is uncorked. Clicking with Barbital selected consumes
 * it, plays the Barbital sprite animation alongside a timed coroutine of sounds and a small move,
 * and gives SpikedWine when the animation ends. ItemAdded then closes the embed when SpikedWine
 * reaches the inventory. Before uncorking, or with no item selected, the same drinking hint is
 * shown; any other item is returned with a dialog.
 */
using UnityEngine;

public class EllysSuiteWineBottleSceneController : MonoBehaviour {

  public GameObject Cork;
  public GameObject Barbital;

  void Start() {}

  void Update() {}

  void OnMouseEnter() {
    if (!GameManager.Instance.HUD.IsInputOverGUI && GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None) {
      GameManager.Instance.SetActiveCursor(GameManager.CursorType.Hand);
    }
  }

  void OnMouseExit() {
    if (!GameManager.Instance.HUD.IsInputOverGUI) {
      GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
    }
  }

  /// <summary>
  /// Timeline from the click: the add sound plays at 0.8 s, Barbital moves 16 units down at 1.9 s,
  /// and the take-bottle sound plays at 2.5 s.
  /// </summary>
  System.Collections.IEnumerator AddBarbital() {
    yield return new WaitForSeconds(0.8f);
    GameManager.Instance.HUD.SoundEffects.Play("EllysSuiteWineBottle_AddBarbital");
    yield return new WaitForSeconds(1.1f);
    // Translate defaults to local space, so this moves 16 units down along the object's own axes.
    Barbital.transform.Translate(new Vector3(0, -16, 0));
    yield return new WaitForSeconds(0.6f);
    GameManager.Instance.HUD.SoundEffects.Play("EllysSuiteWineBottle_TakeBottle");
  }

  void OnBarbitalAnimationCompleted(tk2dSpriteAnimator caller, tk2dSpriteAnimationClip currentClip) {
    Barbital.SetActive(false);
    GameManager.Instance.HUD.ShowInventoryDialog(HUDController.InventoryItem.SpikedWine);
    // This flag lets the suite scene hide the bottle and its navigation spot on later visits.
    GameManager.Instance.State.IsEllysSuiteWineBottleTaken = true;
  }

  void OnMouseUpAsButton() {
    if (!GameManager.Instance.HUD.IsInputOverGUI) {
      // Barbital can be added only after the cork controller has set this flag.
      if (GameManager.Instance.State.IsEllysSuiteWineBottleCorkRemoved) {
        if (GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.Barbital) {
          GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);

          GameManager.Instance.HUD.RemoveItemFromInventory(HUDController.InventoryItem.Barbital);
          StartCoroutine(AddBarbital());

          tk2dSpriteAnimator anim = Barbital.GetComponent<tk2dSpriteAnimator>();
          anim.AnimationCompleted += OnBarbitalAnimationCompleted;
          anim.Play();
        } else if (GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None) {
          GameManager.Instance.HUD.QueueDialog("Now is probably not the best time to have a drink.");
        } else {
          GameManager.Instance.HUD.QueueDialog("I don't think I can use this on that.");
          GameManager.Instance.HUD.ReturnSelectedItem();
        }
      } else if (GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None) {
        GameManager.Instance.HUD.QueueDialog("Now is probably not the best time to have a drink.");
      } else {
        GameManager.Instance.HUD.QueueDialog("I don't think I can use this on that.");
        GameManager.Instance.HUD.ReturnSelectedItem();
      }
    }
  }

  void Navigate() {
    // Keeps the cork hidden on re-entry after it has been removed.
    if (GameManager.Instance.State.IsEllysSuiteWineBottleCorkRemoved) {
      Cork.SetActive(false);
    }
  }

  void ItemAdded(HUDController.InventoryItem item) {
    // SpikedWine comes from OnBarbitalAnimationCompleted, so the embed closes right after the
    // spiking finishes.
    if (item == HUDController.InventoryItem.SpikedWine) {
      gameObject.transform.parent.FindChild("EmbedPanel").GetComponent<EmbedScenePanelController>().CloseEmbed();
    }
  }

  void HiddenObjectsFound() {
  }
}
