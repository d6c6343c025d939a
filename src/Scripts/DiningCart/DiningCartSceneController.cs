/*
 * Acts as the dining-cart scene's hooks. Navigate restores music and progress-dependent objects on
 * each entry, and ItemAdded closes the embed when the scene's reward item arrives.
 */
using UnityEngine;

public class DiningCartSceneController : MonoBehaviour {

  public GameObject Bartender;
  public GameObject BartenderAnimated;
  public GameObject KitchenDoor;
  public GameObject BackgroundMusic;

  void Start() {}

  void Update() {}

  void Navigate() {
    if (BackgroundMusic != null) {
      GameManager.Instance.HUD.SoundEffects.PlayBackgroundMusic(BackgroundMusic.name);
    }

    // Once the bartender has been spoken to, the kitchen door appears and the hidden-object finder
    // is refilled, unless every object is already found.
    if (GameManager.Instance.State.IsDiningCartBartenderSpokenTo) {
      KitchenDoor.SetActive(true);

      transform.parent.GetComponent<HOScene>().HasHiddenObjects = true;

      if (!transform.parent.GetComponent<HOScene>().AreAllObjectsFound) {
        transform.parent.GetComponent<HOScene>().PopulateFinder();
      }
    }

    // After the wine has been given, both the static and the animated bartender stay hidden.
    if (GameManager.Instance.State.IsDiningCartBartenderSpikedWineGivenToBartender) {
      Bartender.SetActive(false);
      BartenderAnimated.SetActive(false);
    }
  }
  
  void ItemAdded(HUDController.InventoryItem item) {
    // Only an embedded scene closes, and only for its AllItemsFoundReward item; any other item
    // leaves it open.
    if (gameObject.transform.parent.gameObject.GetComponent<HOScene>().TypeOfScene == HOScene.SceneType.Embed &&
        item == gameObject.transform.parent.gameObject.GetComponent<HOScene>().AllItemsFoundReward) {
      gameObject.transform.parent.FindChild("EmbedPanel").GetComponent<EmbedScenePanelController>().CloseEmbed();
    }
  }

  void HiddenObjectsFound() {
  }
}
