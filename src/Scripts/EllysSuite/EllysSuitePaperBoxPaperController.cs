/*
 * Animates taking the paper out of the box and then gives the player BlankPaper. A click starts a
 * two-frame flip-book at PaperFrames[0], and once more than 0.2 seconds have passed, Update swaps
 * to PaperFrames[1]. On the next frame, with frame at 1, it sets IsEllysSuitePaperTaken, shows the
 * inventory dialog and deactivates this object.
 */
using UnityEngine;

public class EllysSuitePaperBoxPaperController : MonoBehaviour {

  public GameObject[] PaperFrames;

  private float timeElapsed;
  private float frameDelay = 0.2f;
  private int frame = -1;

  void Start() {}

  void Update() {
    // Only frames 0 and 1 are used, so PaperFrames needs at least two entries.
    if (frame > -1 && frame < 1) {
      if (timeElapsed > frameDelay) {
        timeElapsed = 0;
        PaperFrames[frame].SetActive(false);
        frame++;
        PaperFrames[frame].SetActive(true);
      } else {
        timeElapsed += Time.deltaTime;
      }
    } else if (frame == 1 && !GameManager.Instance.State.IsEllysSuitePaperTaken) {
      GameManager.Instance.State.IsEllysSuitePaperTaken = true;
      GameManager.Instance.HUD.ShowInventoryDialog(HUDController.InventoryItem.BlankPaper);
      gameObject.SetActive(false);
    }
  }

  void OnMouseEnter() {
    GameManager.Instance.SetActiveCursor(GameManager.CursorType.Hand);
  }

  void OnMouseExit() {
    GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
  }

  void OnMouseUpAsButton() {
    if (!GameManager.Instance.HUD.IsInputOverGUI) {
      PaperFrames[0].SetActive(true);
      frame = 0;
      gameObject.collider.enabled = false;
      gameObject.GetComponent<tk2dSprite>().color = Color.clear;

      GameManager.Instance.HUD.SoundEffects.Play("EllysSuitePaperBox_TakePaper");
    }
  }
}
