/*
 * Drives the poster frame in the office that is pried open with a crowbar. Start builds a one-shot
 * wiggle sequence for the crowbar and restores the opened state from the saved flags. A click
 * while holding the crowbar consumes it, plays the wiggle, and plays the frame sound after a
 * delay. When the sequence finishes, CrowbarAnimationComplete swaps in the opened frame and
 * visible note, hides the crowbar and mask, and sets the shared opened flag. Update then keeps
 * this object disabled whenever DisableAfterCrowbar is true.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Holoville.HOTween;

public class HenrysOfficePosterSceneController : MonoBehaviour {
	public GameObject OpenedFrame;
	public GameObject ObscuredNote;
	public GameObject VisibleNote;
	public GameObject Crowbar;
	public GameObject Mask;
	/// <summary>
	/// Queued as dialog when the frame is clicked with no item selected.
	/// </summary>
	public string InspectText = string.Empty;
	/// <summary>
	/// When false, the object stays active after opening, so clicks keep showing InspectText.
	/// </summary>
	public bool DisableAfterCrowbar = true;
	private Sequence crowbarAnimationSequence;

	// Use this for initialization
	void Start () {
		SequenceParms parms = new SequenceParms();
		// AutoKill removes the sequence after it completes. It is built once in Start, so the
		// wiggle is meant to play a single time.
		parms.AutoKill(true);
		parms.OnComplete(CrowbarAnimationComplete);
		crowbarAnimationSequence = new Sequence(parms);

		// Five relative 0.2 s rotations of +2, -3, +2, -3 and +2 degrees total 1.0 s and net 0
		// degrees, so the crowbar ends upright.
		crowbarAnimationSequence.Append(HOTween.To(Crowbar.transform, 0.2f, new TweenParms().Prop("localRotation", new Vector3(0, 0, 2), true)));
		crowbarAnimationSequence.Append(HOTween.To(Crowbar.transform, 0.2f, new TweenParms().Prop("localRotation", new Vector3(0, 0, -3), true)));
		crowbarAnimationSequence.Append(HOTween.To(Crowbar.transform, 0.2f, new TweenParms().Prop("localRotation", new Vector3(0, 0, 2), true)));
		crowbarAnimationSequence.Append(HOTween.To(Crowbar.transform, 0.2f, new TweenParms().Prop("localRotation", new Vector3(0, 0, -3), true)));
		crowbarAnimationSequence.Append(HOTween.To(Crowbar.transform, 0.2f, new TweenParms().Prop("localRotation", new Vector3(0, 0, 2), true)));

		// Restores an already opened frame on load: the visible note is reactivated only if it has
		// not been taken yet.
		if (GameManager.Instance.State.IsHenrysOfficePosterFrameOpened) {
			if (!GameManager.Instance.State.IsHenrysOfficePosterNoteTaken) VisibleNote.SetActive(true);
			if (DisableAfterCrowbar) gameObject.SetActive(false);
		}
	}
	
	// Update is called once per frame
	void Update () {	
		// Watches the shared flag every frame, so the object also deactivates when the frame was
		// opened somewhere else.
		if (GameManager.Instance.State.IsHenrysOfficePosterFrameOpened && DisableAfterCrowbar) gameObject.SetActive(false);
	}

	private void CrowbarAnimationComplete() {
		OpenedFrame.SetActive(true);
		ObscuredNote.SetActive(false);
		VisibleNote.SetActive(true);
		Crowbar.SetActive(false);
		Mask.SetActive(false);
		GameManager.Instance.State.IsHenrysOfficePosterFrameOpened = true;
		if (DisableAfterCrowbar) gameObject.SetActive(false);
	}

	void OnMouseEnter() {
		if (!GameManager.Instance.HUD.IsInputOverGUI) GameManager.Instance.SetActiveCursor(GameManager.CursorType.Magnifier);
	}

	void OnMouseExit() {
		if (!GameManager.Instance.HUD.IsInputOverGUI) GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
	}

	private IEnumerator PlayCrowbarSfx() {
		// 0.8 s into the 1.0 s wiggle, which lines up with the start of its last step.
		yield return new WaitForSeconds(0.8f);
		GameManager.Instance.HUD.SoundEffects.Play("HenrysOfficePoster_PictureFrame");
	}
	
	void OnMouseUpAsButton() {
		if (!GameManager.Instance.HUD.IsInputOverGUI) {
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
			if (GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.Crowbar) {
				// The crowbar leaves the inventory for good here; it is not returned after the
				// animation.
				GameManager.Instance.HUD.RemoveItemFromInventory(HUDController.InventoryItem.Crowbar);
				Crowbar.SetActive(true);
				crowbarAnimationSequence.Play();
				StartCoroutine(PlayCrowbarSfx());
			}
			else if (GameManager.Instance.HUD.SelectedItem != HUDController.InventoryItem.None) {
				GameManager.Instance.HUD.QueueDialog("I don't think I can use this on that.");
				GameManager.Instance.HUD.ReturnSelectedItem();
			}
			else {
				GameManager.Instance.HUD.QueueDialog(InspectText);
			}
		}
	}
}
