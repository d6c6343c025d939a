/*
 * Runs the flower-pot dig puzzle. Once the bowl is placed, two trowel uses play two dig
 * animations, the cigar cutter then frees the key, and an empty-handed click takes the key. Each
 * click branch reads the selected HUD item and the saved State flags, and sets flags before its
 * animation runs. The dig branches block input until the matching completion callback allows it
 * again. The callbacks swap which dirt, scoop, item and key objects are visible, so Dirt1 and
 * Dirt2 being active also decide which branch the next click takes.
 */
using UnityEngine;
using System.Collections;

public class UpperDeckHallwayFlowerPotDigSpotController : MonoBehaviour {
	public GameObject Dirt1;
	public GameObject Dirt2;
	public GameObject Scoop1;
	public GameObject Scoop2;
	public GameObject FirstItem;
	public GameObject LockingDevice;
	public GameObject Key;
	public GameObject LeatherRing;
	public tk2dSpriteAnimator FirstDigAnimation;
	public tk2dSpriteAnimator SecondDigAnimation;
	public tk2dSpriteAnimator CutKeyAnimation;
	
	// Use this for initialization
	void Start () {}
	
	// Update is called once per frame
	void Update () {}
	
	void OnMouseEnter() {
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Hand);
	} //end OnMouseEnter
	
	void OnMouseExit() {
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
	} //end OnMouseExit
	
	/// <summary>
	/// Runs when the first dig clip ends. It shows the first dirt pile, item and scoop, and hides
	/// the animator object. Dirt1 being active is what sends the next trowel click into the second
	/// dig.
	/// </summary>
	void OnFirstDigComplete(tk2dSpriteAnimator caller, tk2dSpriteAnimationClip currentClip) {
		GameManager.Instance.HUD.AllowInput();
		
		Dirt1.SetActive(true);
		FirstItem.SetActive(true);
		Scoop1.SetActive(true);
		
		FirstDigAnimation.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Runs when the second dig ends. It replaces the first-stage objects with the second-stage
	/// pile and scoop, and shows the key held by the locking device and leather ring.
	/// </summary>
	void OnSecondDigComplete(tk2dSpriteAnimator caller, tk2dSpriteAnimationClip currentClip) {
		GameManager.Instance.HUD.AllowInput();
		
		Dirt2.SetActive(true);
		
		Dirt1.SetActive(false);
		FirstItem.SetActive(false);
		Scoop1.SetActive(false);
		
		Scoop2.SetActive(true);
		LockingDevice.SetActive(true);
		Key.SetActive(true);
		LeatherRing.SetActive(true);
		
		SecondDigAnimation.gameObject.SetActive(false);
	}
	
	void OnCutKeyComplete(tk2dSpriteAnimator caller, tk2dSpriteAnimationClip currentClip) {
		GameManager.Instance.HUD.AllowInput();
		
		LeatherRing.SetActive(false);
		
		CutKeyAnimation.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Times the two dig sounds against the animation: the scoop at 0.5 s and placing the dirt in
	/// the bowl at 1.6 s after the coroutine starts.
	/// </summary>
	IEnumerator DigSfx() {
		yield return new WaitForSeconds(0.5f);
		GameManager.Instance.HUD.SoundEffects.Play("UpperDeckHallwayFlowerPot_ScoopDirtFromPot");
		yield return new WaitForSeconds(1.1f);
		GameManager.Instance.HUD.SoundEffects.Play("UpperDeckHallwayFlowerPot_PlaceDirtInBowl");
	}
	
	/// <summary>
	/// Plays the cut sound 1.9 s after the cut animation starts.
	/// </summary>
	IEnumerator CutSfx() {
		yield return new WaitForSeconds(1.9f);
		GameManager.Instance.HUD.SoundEffects.Play("UpperDeckHallwayFlowerPot_CutString");
	}
	
	void OnMouseUpAsButton() {
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
		
		if(GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.Trowel) {
			if(GameManager.Instance.State.IsUpperDeckHallwayFlowerPotBowlPlaced) {
				// While Dirt1 is still hidden, the first dig has not happened.
				if(!Dirt1.activeSelf) {
					//do animation
					StartCoroutine(DigSfx());
					GameManager.Instance.HUD.BlockInput();
					FirstDigAnimation.AnimationCompleted += OnFirstDigComplete;
					FirstDigAnimation.gameObject.SetActive(true);
					FirstDigAnimation.Play();
				} else {
					//do animation
					StartCoroutine(DigSfx());
					GameManager.Instance.HUD.BlockInput();
					// The flag is saved and the trowel removed as the second dig starts, so the
					// trowel can't be used again. UpperDeckHallwayFlowerPotSceneController's
					// Navigate restores the second stage from this flag.
					GameManager.Instance.State.IsUpperDeckHallwayFlowerPotDirtRemoved = true;
					GameManager.Instance.HUD.RemoveItemFromInventory(HUDController.InventoryItem.Trowel);
					SecondDigAnimation.AnimationCompleted += OnSecondDigComplete;
					SecondDigAnimation.gameObject.SetActive(true);
					SecondDigAnimation.Play();
				}
			} else {
				// Without the bowl, the trowel is handed back to the player instead of being
				// consumed.
				GameManager.Instance.HUD.QueueDialog("I would need somewhere to put the dirt, so as to not make a mess.");
				GameManager.Instance.HUD.ReturnSelectedItem();
			} //end if
		} else if(GameManager.Instance.State.IsUpperDeckHallwayFlowerPotDirtRemoved) {
			
			if(GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.CigarCutter) {
				//do animation
				GameManager.Instance.State.IsUpperDeckHallwayFlowerPotLeatherRingCut = true;
				StartCoroutine(CutSfx());
				GameManager.Instance.HUD.RemoveItemFromInventory(HUDController.InventoryItem.CigarCutter);
				CutKeyAnimation.AnimationCompleted += OnCutKeyComplete;
				CutKeyAnimation.gameObject.SetActive(true);
				CutKeyAnimation.Play();
			} else if(GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None) {
				// With an empty hand, the key is taken once the ring is cut; otherwise a hint
				// matching the visible stage is shown. A click after the key is taken does
				// nothing.
				if(GameManager.Instance.State.IsUpperDeckHallwayFlowerPotLeatherRingCut) {
					if(!GameManager.Instance.State.IsUpperDeckHallwayFlowerPotSuiteKeyTaken) {
						GameManager.Instance.State.IsUpperDeckHallwayFlowerPotSuiteKeyTaken = true;
						Key.SetActive(false);
						
						GameManager.Instance.HUD.ShowInventoryDialog(HUDController.InventoryItem.SuiteKey);
					} //end if
				} else if(!Dirt2.activeSelf) {
					GameManager.Instance.HUD.QueueDialog("I think I would need something to help me dig here.");
				} else {
					GameManager.Instance.HUD.QueueDialog("I see a key there, but it is being held in place with a small strap.");
				} //end if
			} else {
				GameManager.Instance.HUD.ReturnSelectedItem();
				GameManager.Instance.HUD.QueueDialog("I don't think I can use this on that.");
			} //end if
		} else {
			GameManager.Instance.HUD.QueueDialog("I think I would need something to help me dig here.");
		} //end if
	} //end OnMouseUpAsButton
}
