/*
 * Sets up the guardian suite each time it is entered: background music, a looping
 * sleeping-guardian sound, completion of the enter-the-suite task, and visibility of the sleeper,
 * cabinet and lighter from saved flags. Two seconds later it shows the discover-the-hidden-secrets
 * task. ItemAdded closes the embed when an embedded scene's reward item arrives.
 */
using System.Collections;
using UnityEngine;

public class GuardianSuiteSceneController : MonoBehaviour {

  public GameObject SleepingMan;
  public GameObject DragonLighter;
  public GameObject BackgroundMusic;
  public GameObject Cabinet;
  public GameObject SleepingAnimationWithNecklace;
  public GameObject SleepingAnimationWithoutNecklace;

  void Start() {}

  void Update() {}

  IEnumerator DelayShowTask() {
    yield return new WaitForSeconds(2f);
    GameManager.Instance.HUD.ShowTask(TaskPanelController.Task.C2DiscoverTheHiddenSecrets);
  }

  void Navigate() {
    if (BackgroundMusic != null) {
      GameManager.Instance.HUD.SoundEffects.PlayBackgroundMusic(BackgroundMusic.name);
    }

    GameManager.Instance.HUD.SoundEffects.Play("TrainHallway_GuardianSleeping", true, false, 0f, 0.3f); 
    // This is called on every entry without first checking the task's state.
    GameManager.Instance.HUD.TaskPanel.GetComponent<TaskPanelController>().CompleteTask(TaskPanelController.Task.C2EnterTheSuite);

    // The sleeper stays clickable until both the card and the key have been taken.
    if (GameManager.Instance.State.IsGuardianSuiteSleepingManCardTaken &&
        GameManager.Instance.State.IsGuardianSuiteSleepingManKeyTaken) {
      SleepingMan.collider.enabled = false;
    }

    // Once the key is taken, the sleeping animation switches to the version without the necklace.
    if (GameManager.Instance.State.IsGuardianSuiteSleepingManKeyTaken) {
      SleepingAnimationWithNecklace.SetActive(false);
      SleepingAnimationWithoutNecklace.SetActive(true);
    }

    if (GameManager.Instance.State.IsGuardianSuiteSafeCabinetDoorOpened) {
      Cabinet.SetActive(false);
    }

    if (GameManager.Instance.State.IsGuardianSuiteDragonLighterCardAddedToJournal) {
      DragonLighter.SetActive(false);
    }

    // The coroutine runs on this component, so it stops if the object is deactivated within the
    // two seconds.
    StartCoroutine(DelayShowTask());
  }
  
  void ItemAdded(HUDController.InventoryItem item) {
    if (gameObject.transform.parent.gameObject.GetComponent<HOScene>().TypeOfScene == HOScene.SceneType.Embed &&
        item == gameObject.transform.parent.gameObject.GetComponent<HOScene>().AllItemsFoundReward) {
      gameObject.transform.parent.FindChild("EmbedPanel").GetComponent<EmbedScenePanelController>().CloseEmbed();
    }
  }

  void HiddenObjectsFound() {
  }
}
