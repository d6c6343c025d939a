/*
 * Opens the suite window in two stages. A click rotates the latch, the latch tween's completion
 * plays a sequence that slides both panes and the hardware apart, and that sequence's completion
 * closes the embed panel. The sequence is built in Start with AutoKill, so HOTween disposes of it
 * after it completes once.
 */
using UnityEngine;
using Holoville.HOTween;

public class EllysSuiteWindowLatchController : MonoBehaviour {

  public GameObject LeftWindow;
  public GameObject RightWindow;
  public GameObject Hook;
  public GameObject Bolt;
  public GameObject Latch;
  public GameObject Background;

  private Sequence WindowOpenSequence;

  void Start() {
    
    var sequenceParams = new SequenceParms();
    // With AutoKill the sequence is destroyed after it completes, so it is meant to play only
    // once.
    sequenceParams.AutoKill(true);
    sequenceParams.OnComplete(OnWindowOpened);

    WindowOpenSequence = new Sequence(sequenceParams);

    // These are relative moves (last argument true): the left pane, hook, bolt and latch shift 500
    // units left and the right pane 500 right, all over the same 1 second from time 0.
    WindowOpenSequence.Append(HOTween.To(LeftWindow.transform, 1f, new TweenParms().Prop("localPosition", new Vector3(-500f, 0, 0), true)));
    WindowOpenSequence.Insert(0f, HOTween.To(RightWindow.transform, 1f, new TweenParms().Prop("localPosition", new Vector3(500, 0, 0), true)));

    WindowOpenSequence.Insert(0f, HOTween.To(Hook.transform, 1f, new TweenParms().Prop("localPosition", new Vector3(-500f, 0, 0), true)));
    WindowOpenSequence.Insert(0f, HOTween.To(Bolt.transform, 1f, new TweenParms().Prop("localPosition", new Vector3(-500f, 0,0), true)));
    WindowOpenSequence.Insert(0f, HOTween.To(Latch.transform, 1f, new TweenParms().Prop("localPosition", new Vector3(-500f, 0, 0), true)));
  }

  void Update() {}

  void OnMouseEnter() {
    if (!GameManager.Instance.HUD.IsInputOverGUI) {
      GameManager.Instance.SetActiveCursor(GameManager.CursorType.Hand);
    }
  }

  void OnMouseExit() {
    if (!GameManager.Instance.HUD.IsInputOverGUI) {
      GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
    }
  }

  void OnMouseUpAsButton() {
    if (!GameManager.Instance.HUD.IsInputOverGUI) {
      // The flag is saved at click time, before any animation runs, so the suite scene shows the
      // window open on its next Navigate.
      GameManager.Instance.State.IsEllysSuiteWindowOpened = true;

      // Rotates relatively by 90 degrees on z over 1 second; OnHookOpened then starts the rest of
      // the animation.
      HOTween.To(gameObject.transform, 1f, new TweenParms().Prop("localRotation", new Vector3(0, 0, 90), true).OnComplete(OnHookOpened));
      GameManager.Instance.HUD.SoundEffects.Play("EllysSuiteWindow_OpenLatch");
    }
  }

  void OnHookOpened() {
    Debug.Log("OnHookOpened");
    WindowOpenSequence.Play();
    GameManager.Instance.HUD.SoundEffects.Play("TrainWindows_Ambient", true, false, 0.1f, 0.15f);
  }

  void OnWindowOpened() {
    gameObject.transform.parent.FindChild("EmbedPanel").GetComponent<EmbedScenePanelController>().CloseEmbed();
  }
}
