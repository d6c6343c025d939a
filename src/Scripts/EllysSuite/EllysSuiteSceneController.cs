/*
 * Restores Elly's suite on each entry from saved flags. It shows the open-window visuals and
 * ambient sound, shows the wine bottle and paper navigation spots only until those items are
 * taken, and switches the chapter map to its second map. It also completes the catch-the-train
 * task if that task is not already complete.
 */
using UnityEngine;

public class EllysSuiteSceneController : MonoBehaviour {

  public GameObject WineBottle;
  public GameObject WineBottleNav;
  public GameObject PaperNav;
  public GameObject Map;
  public GameObject BackgroundMusic;
  public GameObject WindowClosed;
  public GameObject WindowOpen;
  public GameObject Curtains;
  public GameObject CurtainsBlowing;

  void Start() {}

  void Update() {}

  void Navigate() {
    if (BackgroundMusic != null) {
      GameManager.Instance.HUD.SoundEffects.PlayBackgroundMusic(BackgroundMusic.name);
    }

    if (GameManager.Instance.State.IsEllysSuiteWindowOpened) {
      // The ambient loop is started here for re-entries; the latch controller starts it at the
      // moment the window opens.
      GameManager.Instance.HUD.SoundEffects.Play("TrainWindows_Ambient", true, false, 0, 0.15f);
      WindowClosed.SetActive(false);
      WindowOpen.SetActive(true);
      Curtains.SetActive(false);
      CurtainsBlowing.SetActive(true);
    }

    // This check keeps CompleteTask from running again once the task is already Complete.
    if (GameManager.Instance.State.TaskData[TaskPanelController.Task.C2CatchTheTrain] != GameState.TaskState.Complete) {
      GameManager.Instance.HUD.TaskPanel.GetComponent<TaskPanelController>().CompleteTask(TaskPanelController.Task.C2CatchTheTrain);
    }

    Map.GetComponent<MapChapter2Controller>().SetSecondMap();

    // Both branches set the objects explicitly, so they match the flag whatever state they were
    // last left in.
    if (GameManager.Instance.State.IsEllysSuiteWineBottleTaken) {
      WineBottle.SetActive(false);
      WineBottleNav.SetActive(false);
    } else {
      WineBottle.SetActive(true);
      WineBottleNav.SetActive(true);
    }

    if (GameManager.Instance.State.IsEllysSuitePaperTaken) {
      PaperNav.SetActive(false);
    } else {
      PaperNav.SetActive(true);
    }
  }

  void ItemAdded(HUDController.InventoryItem item) {}

  void HiddenObjectsFound() {
  }
}
