/*
 * Handles clicks on the bartender inside the embedded dining-cart scene. Giving him the selected
 * SpikedWine plays one cutscene, the first plain click plays an intro cutscene, and later clicks
 * only queue a line of dialog. Start wires each AlphaVideoObject's start and end callbacks to this
 * class and hides both cutscene objects, so Play only works as expected after Start has run. While
 * a cutscene plays, the bartender sprite is transparent and this object's collider is off. The
 * intro's end restores both, while the spiked-wine end closes the sibling EmbedPanel instead.
 */
using UnityEngine;

public class DiningCartBartenderBartenderController : MonoBehaviour {

  public GameObject Bartender;
  public GameObject BartenderIntroCutscene;
  public GameObject BartenderSpikedWineCutscene;
  public HOScene DiningCartScene;

  void Start() {
    // The callbacks are assigned rather than added, so they replace any handler these video
    // objects already hold.
    BartenderIntroCutscene.GetComponent<AlphaVideoObject>().VideoStarted = BartenderIntroCutsceneStarted;
    BartenderIntroCutscene.GetComponent<AlphaVideoObject>().VideoEnded = BartenderIntroCutsceneEnded;
    BartenderIntroCutscene.SetActive(false);

    BartenderSpikedWineCutscene.GetComponent<AlphaVideoObject>().VideoStarted = BartenderSpikedWineCutsceneStarted;
    BartenderSpikedWineCutscene.GetComponent<AlphaVideoObject>().VideoEnded = BartenderSpikedWineCutsceneEnded;
    BartenderSpikedWineCutscene.SetActive(false);
  }

  void Update() {}

  void OnMouseEnter() {
    GameManager.Instance.SetActiveCursor(GameManager.CursorType.Speech);
  }

  void OnMouseExit() {
    GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
  }

  void OnMouseUpAsButton() {
    // The wine check comes first, so handing over the wine works whether or not the bartender has
    // been spoken to yet.
    if (GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.SpikedWine) {
      // DiningCartSceneController.Navigate reads this flag to hide both bartender objects on later
      // visits.
      GameManager.Instance.State.IsDiningCartBartenderSpikedWineGivenToBartender = true;

      GameManager.Instance.HUD.RemoveItemFromInventory(HUDController.InventoryItem.SpikedWine);

      GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
      BartenderSpikedWineCutscene.SetActive(true);
      BartenderSpikedWineCutscene.GetComponent<AlphaVideoObject>().Play();
    } else if (!GameManager.Instance.State.IsDiningCartBartenderSpokenTo) {
      GameManager.Instance.State.IsDiningCartBartenderSpokenTo = true;
      // Marks the scene as having hidden objects at once; on later entries Navigate sets the same
      // flag from IsDiningCartBartenderSpokenTo.
      DiningCartScene.HasHiddenObjects = true;

      BartenderIntroCutscene.SetActive(true);
      BartenderIntroCutscene.GetComponent<AlphaVideoObject>().Play();
    } else {
      GameManager.Instance.HUD.QueueDialog("I don't think I should bother him right now.");
    }
  }

  void BartenderIntroCutsceneStarted(AlphaVideoObject a) {
    Bartender.GetComponent<tk2dSprite>().color = Color.clear;
    // With the collider off, a second click cannot restart a cutscene while it is playing.
    gameObject.collider.enabled = false;
  }

  void BartenderIntroCutsceneEnded(AlphaVideoObject a) {
    Bartender.GetComponent<tk2dSprite>().color = Color.white;
    gameObject.collider.enabled = true;
  }

  void BartenderSpikedWineCutsceneStarted(AlphaVideoObject a) {
    Bartender.GetComponent<tk2dSprite>().color = Color.clear;
    gameObject.collider.enabled = false;
  }

  /// <summary>
  /// The sprite and collider are not restored here; the embed closes instead, and on return
  /// Navigate hides the bartender because the wine flag is set.
  /// </summary>
  void BartenderSpikedWineCutsceneEnded(AlphaVideoObject a) {
    gameObject.transform.parent.FindChild("EmbedPanel").GetComponent<EmbedScenePanelController>().CloseEmbed();
  }

  /// <summary>
  /// Closes the same sibling EmbedPanel that the spiked-wine cutscene end closes.
  /// </summary>
  void BartenderFadeAnimationComplete() {
    gameObject.transform.parent.FindChild("EmbedPanel").GetComponent<EmbedScenePanelController>().CloseEmbed();
  }

}
