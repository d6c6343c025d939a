/*
 * Plays a lid-opening flip-book when the box is clicked and reveals the paper underneath. Update
 * steps through LidFrames every 0.2 seconds, hiding the current frame and showing the next, from
 * frame 0 up to frame 4, so LidFrames needs at least five entries.
 */
using UnityEngine;

public class EllysSuitePaperBoxLidController : MonoBehaviour {

  public GameObject Paper;
  public GameObject[] LidFrames;

  private float timeElapsed;
  private float frameDelay = 0.2f;
  /// <summary>
  /// -1 means idle; the click sets 0, and Update stops once frame reaches 4, leaving that last
  /// frame showing.
  /// </summary>
  private int frame = -1;

  void Start() {}

  void Update() {
    if (frame > -1 && frame < 4) {
      if (timeElapsed > frameDelay) {
        timeElapsed = 0;
        LidFrames[frame].SetActive(false);
        frame++;
        LidFrames[frame].SetActive(true);
      } else {
        timeElapsed += Time.deltaTime;
      }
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
      LidFrames[0].SetActive(true);
      frame = 0;
      // The lid itself becomes transparent and unclickable, so only the animation frames show and
      // the click cannot repeat.
      gameObject.collider.enabled = false;
      gameObject.GetComponent<tk2dSprite>().color = Color.clear;
      Paper.SetActive(true);

      GameManager.Instance.HUD.SoundEffects.Play("EllysSuitePaperBox_OpenBox");
    }
  }
}
