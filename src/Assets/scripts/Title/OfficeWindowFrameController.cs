/*
 * Handles the damaged office window, which needs three crowbar uses before it opens. Each click
 * with the crowbar plays the next pending left, middle or right pry animation. The matching
 * completion callback hides that crowbar and its damage object. isAnimating blocks clicks until
 * the callback runs. Once all three damage objects are inactive, an empty-handed click opens the
 * window, sets the saved flag and shows the inside.
 */
using UnityEngine;

public class OfficeWindowFrameController : MonoBehaviour {
	public GameObject WindowUp;
	public GameObject Damage1, Damage2, Damage3;
	public GameObject Inside;

	public GameObject CrowbarLeft, CrowbarMiddle, CrowbarRight;

	/// <summary>
	/// Set when a pry animation starts and cleared only in its completion callback.
	/// </summary>
	private bool isAnimating;
	// Use this for initialization
	void Start () {
		// Restores an already opened window by showing the raised sash and hiding this frame.
		if (GameManager.Instance.State.IsOfficeWindowOpened) {
			WindowUp.SetActive(true);
			gameObject.SetActive(false);
		}
	}
	
	// Update is called once per frame
	void Update () {		
	}

	void OnMouseEnter() {
		if (!GameManager.Instance.HUD.IsInputOverGUI) {
			// The hand cursor means the window can be opened, which is only the case once all
			// three damage objects are inactive.
			if (!Damage1.activeSelf && !Damage2.activeSelf && !Damage3.activeSelf) GameManager.Instance.SetActiveCursor(GameManager.CursorType.Hand);
			else GameManager.Instance.SetActiveCursor(GameManager.CursorType.Magnifier);
		}
	}

	void OnMouseExit() {
		if (!GameManager.Instance.HUD.IsInputOverGUI) GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
	}

	private void LeftCrowbarAnimationComplete(tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip) {
		isAnimating = false;
		CrowbarLeft.SetActive(false);
		Damage1.SetActive(false);
	}

	private void MiddleCrowbarAnimationComplete(tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip) {
		isAnimating = false;
		CrowbarMiddle.SetActive(false);
		Damage2.SetActive(false);
	}

	private void RightCrowbarAnimationComplete(tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip) {
		// Only the third stage calls ReturnSelectedItem; after the first two, the crowbar stays
		// selected for the next click.
		GameManager.Instance.HUD.ReturnSelectedItem();
		isAnimating = false;
		CrowbarRight.SetActive(false);
		Damage3.SetActive(false);
	}
	
	void OnMouseUpAsButton() {
		if (!GameManager.Instance.HUD.IsInputOverGUI && !isAnimating) {
			if (GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.Crowbar) {
				// Stages run strictly left, middle, right, one per click. With only Damage1 and
				// Damage3 active, the first click clears Damage1 and the second clears Damage3.
				// With none active, a crowbar click does nothing.
				if (Damage1.activeSelf) {
					GameManager.Instance.HUD.SoundEffects.Play("OfficeWindow_UseCrowbar");
					isAnimating = true;
					CrowbarLeft.SetActive(true);
					CrowbarLeft.GetComponent<tk2dSpriteAnimator>().AnimationCompleted = LeftCrowbarAnimationComplete;
					CrowbarLeft.GetComponent<tk2dSpriteAnimator>().Play();
				}
				else if (Damage2.activeSelf) {
					GameManager.Instance.HUD.SoundEffects.Play("OfficeWindow_UseCrowbar");
					isAnimating = true;
					CrowbarMiddle.SetActive(true);
					CrowbarMiddle.GetComponent<tk2dSpriteAnimator>().AnimationCompleted = MiddleCrowbarAnimationComplete;
					CrowbarMiddle.GetComponent<tk2dSpriteAnimator>().Play();
				}
				else if (Damage3.activeSelf) {
					GameManager.Instance.HUD.SoundEffects.Play("OfficeWindow_UseCrowbar");
					isAnimating = true;
					CrowbarRight.SetActive(true);
					CrowbarRight.GetComponent<tk2dSpriteAnimator>().AnimationCompleted = RightCrowbarAnimationComplete;
					CrowbarRight.GetComponent<tk2dSpriteAnimator>().Play();
				}
			}
			else if (GameManager.Instance.HUD.SelectedItem != HUDController.InventoryItem.None) {
				GameManager.Instance.HUD.QueueDialog("I don't think I can use that on this.");
				GameManager.Instance.HUD.ReturnSelectedItem();
			}
			else if (!Damage1.activeSelf && !Damage2.activeSelf && !Damage3.activeSelf) {
				GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
				GameManager.Instance.HUD.SoundEffects.Play("OfficeWindow_OpenWindow");
				GameManager.Instance.State.IsOfficeWindowOpened = true;
				WindowUp.SetActive(true);
				Inside.SetActive(true);
				gameObject.SetActive(false);
			}
			else if (!Damage1.activeSelf || !Damage2.activeSelf || !Damage3.activeSelf) {
				GameManager.Instance.HUD.QueueDialog("Close. I almost have it.");
			}
			else {
				GameManager.Instance.HUD.QueueDialog("How am I going to get in?");
			}
		}
	}
}
