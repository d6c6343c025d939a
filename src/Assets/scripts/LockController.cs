/*
 * Runs the padlock in the basement-window puzzle. Clicks go to the scene controller, which can
 * call ShakeLock or Unlock. A shake moves the lock and its key-hole mask together, and clicks are
 * ignored until it ends. Unlock shows the opened sprite, fades it out and then closes the parent's
 * EmbedPanel.
 */
using UnityEngine;
using Holoville.HOTween;

public class LockController : MonoBehaviour {

	public BasementWindowSceneController SceneController;

	public GameObject KeyHoleMask;

	public GameObject OpenedLock;
	public GameObject OutsideWindow;

	private Sequence LockShakeSequence;
	private bool isShaking;

	void Start () {
		SequenceParms LockShakeParms = new SequenceParms();
		LockShakeParms.AutoKill(false);
		// Three loops of a 0.4 s back-and-forth make the shake last 1.2 s. Both moves are relative
		// and cancel out, so the lock ends where it began.
		LockShakeParms.Loops(3);
		LockShakeParms.OnComplete(LockShakeSequenceComplete);

		LockShakeSequence = new Sequence(LockShakeParms);

		LockShakeSequence.Append(HOTween.To(transform, .20f, new TweenParms().Prop("localPosition", new Vector3(15f, -10f, 0), true)));
		// Inserted at the same times as the lock's own tweens (0 s and 0.2 s), so the mask moves
		// in step with the lock.
		LockShakeSequence.Insert(0f, HOTween.To(KeyHoleMask.transform, .20f, new TweenParms().Prop("localPosition", new Vector3(15f, -10f, 0), true)));

		LockShakeSequence.Append(HOTween.To(transform, .20f, new TweenParms().Prop("localPosition", new Vector3(-15f, 10f, 0), true)));
		LockShakeSequence.Insert(.2f, HOTween.To(KeyHoleMask.transform, .20f, new TweenParms().Prop("localPosition", new Vector3(-15f, 10f, 0), true)));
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
		if (!isShaking) {
			SceneController.LockClick();
		}
	}
	
	public void ShakeLock() {
		GameManager.Instance.HUD.SoundEffects.Play("BasementWindow_PadlockShake");
		isShaking = true;
		LockShakeSequence.Restart ();
	}
	
	private void LockShakeSequenceComplete() {
		isShaking = false;
	}
	
	private void LockOpened() {
		transform.parent.FindChild("EmbedPanel").GetComponent<EmbedScenePanelController>().CloseEmbed();
	}

	public void Unlock() {
		GameManager.Instance.HUD.SoundEffects.Play("BasementWindow_PadlockOpened");
		OpenedLock.SetActive(true);
		KeyHoleMask.SetActive(false);
		gameObject.SetActive(false);
		HOTween.To(OpenedLock.GetComponent<tk2dSprite>(), 2f,  new TweenParms().Prop("color", Color.clear).OnComplete(LockOpened));
	}
}
