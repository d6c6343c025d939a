/*
 * Controls the ice pick in the basement-window lock puzzle. Clicking the glow sprite selects the
 * pick and shows the arrows. MoveIcePick then plays one of four reusable HOTween sequences that
 * turn the normal sprite through five rotations, swap in a sprite for that direction and ask the
 * scene controller to evaluate the move. The scene controller later calls MoveBackToCenter, which
 * plays the same sequence backwards. When the rewind ends, the pick either returns to idle or,
 * after a success, plays a short shake before reporting PickToCenterComplete.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;

public class IcePickController : MonoBehaviour {
	public IcePickArrowController Arrows;
	public LockPickItemController NormalState;
	public LockPickItemController GlowState;
	public BasementWindowSceneController SceneController;

	/// <summary>
	/// These sprites replace NormalState at the end of each directional move; each one is passed as
	/// the OnComplete parameter of its sequence.
	/// </summary>
	public GameObject UpState;
	public GameObject LeftState;
	public GameObject DownState;
	public GameObject RightState;

	/// <summary>
	/// isSelected holds from Click until Deselect, isAnimating holds from MoveIcePick until the
	/// pick is back at center, and isSuccessStage is set by MoveBackToCenter to choose what the
	/// rewind does.
	/// </summary>
	private bool isSelected;
	private bool isActivated;
	private bool isAnimating;
	private bool isSuccessStage;

	/// <summary>
	/// Every sequence uses AutoKill(false), so it stays alive after it finishes and can be
	/// restarted and played backwards any number of times.
	/// </summary>
	private Sequence UpSequence;
	private Sequence LeftSequence;
	private Sequence DownSequence;
	private Sequence RightSequence;
	private Sequence SuccessSequence;

	/// <summary>
	/// Builds every sequence once. Each directional sequence is five 0.2 s localRotation tweens, so
	/// a full move takes 1 s, and the pick sound plays as each step ends. The rotations are
	/// absolute: for example Left ends at z = 12.6 and Down at 27.5, while Up and Right end
	/// negative.
	/// </summary>
	void Start () {
		// LEFT
		SequenceParms LeftParms = new SequenceParms();
		LeftParms.AutoKill(false);
		// DirectionalMoveComplete reads this state object back through e.parms[0].
		LeftParms.OnComplete(DirectionalMoveComplete, LeftState);
		// OnRewinded fires when PlayBackwards reaches the start, which is how the reverse run
		// started by MoveBackToCenter ends.
		LeftParms.OnRewinded(DirectionalMoveReverseComplete);
		LeftSequence = new Sequence(LeftParms);

		// DOWN
		SequenceParms DownParms = new SequenceParms();
		DownParms.AutoKill(false);
		DownParms.OnComplete(DirectionalMoveComplete, DownState);
		DownParms.OnRewinded(DirectionalMoveReverseComplete);
		DownSequence = new Sequence(DownParms);

		// UP
		SequenceParms UpParms = new SequenceParms();
		UpParms.AutoKill(false);
		UpParms.OnComplete(DirectionalMoveComplete, UpState);
		UpParms.OnRewinded(DirectionalMoveReverseComplete);
		UpSequence = new Sequence(UpParms);

		// RIGHT
		SequenceParms RightParms = new SequenceParms();
		RightParms.AutoKill(false);
		RightParms.OnComplete(DirectionalMoveComplete, RightState);
		RightParms.OnRewinded(DirectionalMoveReverseComplete);
		RightSequence = new Sequence(RightParms);

		// SUCCESS
		SequenceParms SuccessParms = new SequenceParms();
		SuccessParms.AutoKill(false);
		SuccessParms.OnComplete(SuccessPlaybackComplete);
		SuccessSequence = new Sequence(SuccessParms);

		// LEFT
		LeftSequence.Append(HOTween.To(NormalState.gameObject.transform, .20f, new TweenParms().Prop("localRotation", new Vector3(0f, 0f, 3.5f)).OnComplete(WiggleLockPick)));
		LeftSequence.Append(HOTween.To(NormalState.gameObject.transform, .20f, new TweenParms().Prop("localRotation", new Vector3(0f, 0f, -1.1f)).OnComplete(WiggleLockPick)));
		LeftSequence.Append(HOTween.To(NormalState.gameObject.transform, .20f, new TweenParms().Prop("localRotation", new Vector3(0f, 0f, 6.8f)).OnComplete(WiggleLockPick)));
		LeftSequence.Append(HOTween.To(NormalState.gameObject.transform, .20f, new TweenParms().Prop("localRotation", new Vector3(0f, 0f, 3.8f)).OnComplete(WiggleLockPick)));
		LeftSequence.Append(HOTween.To(NormalState.gameObject.transform, .20f, new TweenParms().Prop("localRotation", new Vector3(0f, 0f, 12.6f)).OnComplete(WiggleLockPick)));

		// DOWN
		DownSequence.Append(HOTween.To(NormalState.gameObject.transform, .20f, new TweenParms().Prop("localRotation", new Vector3(0f, 0f, 7f)).OnComplete(WiggleLockPick)));
		DownSequence.Append(HOTween.To(NormalState.gameObject.transform, .20f, new TweenParms().Prop("localRotation", new Vector3(0f, 0f, 2.5f)).OnComplete(WiggleLockPick)));
		DownSequence.Append(HOTween.To(NormalState.gameObject.transform, .20f, new TweenParms().Prop("localRotation", new Vector3(0f, 0f, 16.3f)).OnComplete(WiggleLockPick)));
		DownSequence.Append(HOTween.To(NormalState.gameObject.transform, .20f, new TweenParms().Prop("localRotation", new Vector3(0f, 0f, 11.4f)).OnComplete(WiggleLockPick)));
		DownSequence.Append(HOTween.To(NormalState.gameObject.transform, .20f, new TweenParms().Prop("localRotation", new Vector3(0f, 0f, 27.5f)).OnComplete(WiggleLockPick)));

		// UP
		UpSequence.Append(HOTween.To(NormalState.gameObject.transform, .20f, new TweenParms().Prop("localRotation", new Vector3(0f, 0f, -9.9f)).OnComplete(WiggleLockPick)));
		UpSequence.Append(HOTween.To(NormalState.gameObject.transform, .20f, new TweenParms().Prop("localRotation", new Vector3(0f, 0f, -6.7f)).OnComplete(WiggleLockPick)));
		UpSequence.Append(HOTween.To(NormalState.gameObject.transform, .20f, new TweenParms().Prop("localRotation", new Vector3(0f, 0f, -16.1f)).OnComplete(WiggleLockPick)));
		UpSequence.Append(HOTween.To(NormalState.gameObject.transform, .20f, new TweenParms().Prop("localRotation", new Vector3(0f, 0f, -12.5f)).OnComplete(WiggleLockPick)));
		UpSequence.Append(HOTween.To(NormalState.gameObject.transform, .20f, new TweenParms().Prop("localRotation", new Vector3(0f, 0f, -25.2f)).OnComplete(WiggleLockPick)));

		// RIGHT
		RightSequence.Append(HOTween.To(NormalState.gameObject.transform, .20f, new TweenParms().Prop("localRotation", new Vector3(0f, 0f, -5.8f)).OnComplete(WiggleLockPick)));
		RightSequence.Append(HOTween.To(NormalState.gameObject.transform, .20f, new TweenParms().Prop("localRotation", new Vector3(0f, 0f, -3f)).OnComplete(WiggleLockPick)));
		RightSequence.Append(HOTween.To(NormalState.gameObject.transform, .20f, new TweenParms().Prop("localRotation", new Vector3(0f, 0f, -10.7f)).OnComplete(WiggleLockPick)));
		RightSequence.Append(HOTween.To(NormalState.gameObject.transform, .20f, new TweenParms().Prop("localRotation", new Vector3(0f, 0f, -8.1f)).OnComplete(WiggleLockPick)));
		RightSequence.Append(HOTween.To(NormalState.gameObject.transform, .20f, new TweenParms().Prop("localRotation", new Vector3(0f, 0f, -18.2f)).OnComplete(WiggleLockPick)));

		// SUCCESS
		SuccessSequence.Append(HOTween.To(NormalState.gameObject.transform, .5f, new TweenParms().Prop("localPosition", new Vector3(6f, -18f, 0), true)));
		SuccessSequence.Append(HOTween.To(NormalState.gameObject.transform, .5f, new TweenParms().Prop("localPosition", new Vector3(-6f, 18f, 0), true)));
	}

	// Update is called once per frame
	void Update () {
		// Hover and click are handled only after Activate, and only while the pick is idle and not
		// selected.
		if (isActivated && !isAnimating && !isSelected) {
			// The normal sprite comes back only when the pointer is over neither sprite, because
			// the glow sprite takes its place under the cursor.
			if (NormalState.IsMouseOver) {
				GlowState.gameObject.SetActive(true);
				NormalState.gameObject.SetActive(false);
			} else if (!GlowState.IsMouseOver) {
				NormalState.gameObject.SetActive(true);
				GlowState.gameObject.SetActive(false);
			}

			// CheckClicked clears the flag, so one click runs Click once.
			if (GlowState.CheckClicked ()) {
				Click ();
			}
		}
	}

	private void WiggleLockPick() {
		GameManager.Instance.HUD.SoundEffects.Play("BasementWindow_PickLock");
	}

	/// <summary>
	/// Ends the success shake with the same idle reset as a rewind without success, then notifies
	/// the scene controller.
	/// </summary>
	private void SuccessPlaybackComplete() {
		NormalState.Resume ();
		isAnimating = false;
		isSuccessStage = false;
		SceneController.PickToCenterComplete ();	
	}

	private void DirectionalMoveComplete(TweenEvent e) {
		if (e.parms != null) {
			GameObject o = (GameObject)e.parms [0];

			NormalState.gameObject.SetActive (false);
			o.SetActive (true);
		}

		SceneController.EvaluateState ();
	}

	private void DirectionalMoveReverseComplete() {
		if (!isSuccessStage) {
			NormalState.Resume ();
			isAnimating = false;
			SceneController.PickToCenterComplete ();
		} else {
			// Play Success
			SuccessSequence.Restart();
		}
	}

	public void Activate() {
		isActivated = true;
	}

	/// <summary>
	/// Acts only while the glow sprite is showing, so a second call does nothing. Resuming
	/// GlowState undoes the pause from Click, so the sprite responds to hover and clicks again.
	/// </summary>
	public void Deselect() {
		if (GlowState.gameObject.activeSelf) {
			NormalState.gameObject.SetActive(true);
			isSelected = false;
			GlowState.gameObject.SetActive(false);
			GlowState.Resume();
			Arrows.HideArrows();
		}
	}

	/// <summary>
	/// Expects the same direction to have been played by MoveIcePick, because it hides that
	/// direction's sprite and rewinds that sequence. Any other ArrowState value does nothing.
	/// </summary>
	public void MoveBackToCenter(BasementWindowSceneController.ArrowState direction, bool isSuccess) {
		isSuccessStage = isSuccess;

		switch (direction) {
		case BasementWindowSceneController.ArrowState.Up:
			MoveUpReverse();
			break;
		case BasementWindowSceneController.ArrowState.Left:
			MoveLeftReverse ();
			break;
		case BasementWindowSceneController.ArrowState.Down:
			MoveDownReverse ();
			break;
		case BasementWindowSceneController.ArrowState.Right:
			MoveRightReverse ();
			break;
		default:
			break;
		}
	}

	private void MoveUpReverse() {
		UpState.SetActive (false);
		NormalState.gameObject.SetActive (true);
		UpSequence.PlayBackwards ();
	}

	private void MoveLeftReverse() {
		LeftState.SetActive (false);
		NormalState.gameObject.SetActive (true);
		LeftSequence.PlayBackwards ();
	}

	private void MoveDownReverse() {
		DownState.SetActive (false);
		NormalState.gameObject.SetActive (true);
		DownSequence.PlayBackwards ();
	}

	private void MoveRightReverse() {
		RightState.SetActive (false);
		NormalState.gameObject.SetActive (true);
		RightSequence.PlayBackwards ();
	}

	public void MoveIcePick(BasementWindowSceneController.ArrowState direction) {
		// isAnimating is set first so Update stops handling hover. Deselect then restores the
		// normal sprite that the tweens animate, and pausing NormalState freezes its hover
		// tracking until the pick is back at center.
		isAnimating = true;
		Deselect ();
		NormalState.Pause ();

		switch (direction) {
		case BasementWindowSceneController.ArrowState.Up:
			MoveUp();
			break;
		case BasementWindowSceneController.ArrowState.Left:
			MoveLeft ();
			break;
		case BasementWindowSceneController.ArrowState.Down:
			MoveDown ();
			break;
		case BasementWindowSceneController.ArrowState.Right:
			MoveRight ();
			break;
		default:
			break;
		}

		Arrows.HideArrows();
	}

	private void MoveUp() {
		UpSequence.Restart ();
	}

	private void MoveLeft() {
		LeftSequence.Restart ();
	}

	private void MoveDown() {
		DownSequence.Restart ();
	}

	private void MoveRight() {
		RightSequence.Restart ();
	}

	/// <summary>
	/// Pausing GlowState keeps it shown as selected, because a paused item ignores mouse events and
	/// keeps its hover flag.
	/// </summary>
	private void Click() {
		isSelected = true;
		GlowState.Pause ();

		SceneController.IcePickClick ();

		Arrows.ShowArrows();
	}

	void OnEnable() {
		NormalState.gameObject.transform.parent.gameObject.SetActive (true);
		NormalState.gameObject.SetActive (true);
		GlowState.gameObject.transform.parent.gameObject.SetActive (true);
	}

	void OnDisable() {
		// Switches off the first three children and the first five children of each one, so this
		// object needs at least that many of both.
		for (int i = 0; i < 3; i++) {
			for (int j = 0; j < 5; j++) {
				transform.GetChild(i).GetChild(j).gameObject.SetActive(false);
			}
			transform.GetChild(i).gameObject.SetActive(false);
		}
	}
}
