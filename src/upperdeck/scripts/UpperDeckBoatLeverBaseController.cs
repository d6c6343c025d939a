/*
 * Implements the lifeboat lever base as a three-step puzzle done in a fixed order: place the
 * LifeboatCrank, then the Nut, then tighten it with the Wrench. Each click checks the first
 * unfinished step, uses up the matching item and sets that step's flag; a wrong item is refused
 * and an empty hand gets that step's hint. Tightening blocks input and plays the wrench animation
 * and sounds, and when the animation completes, input returns and clicks pass to the lever.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;

public class UpperDeckBoatLeverBaseController : MonoBehaviour 
{
	public GameObject Lever;
	public GameObject Nut;
	public GameObject Wrench;
	private Sequence wrenchSequence; 

	private void Start()
	{
		if (GameManager.Instance.State.IsUpperDeckBoatLeverCrankPlaced)
			this.Lever.SetActive(true);

		if (GameManager.Instance.State.IsUpperDeckBoatLeverNutPlaced)
			this.Nut.SetActive(true);

		// With all three steps done, the base stops taking clicks and the lever takes them, which
		// is the same state OnWrenchAnimationComplete leaves behind.
		if (GameManager.Instance.State.IsUpperDeckBoatLeverCrankPlaced 
		    && GameManager.Instance.State.IsUpperDeckBoatLeverNutPlaced
		    && GameManager.Instance.State.IsUpperDeckBoatLeverNutTightened)
		{
			this.gameObject.collider.enabled = false;
			this.Lever.collider.enabled = true;
		}

		// The sequence is built here but only played on the tightening click. Each of its 3 loops
		// fades the wrench in (0.25 s), turns it to -35 degrees on z (0.75 s), fades it out (0.25
		// s) and resets it to 15 degrees (0.25 s). That makes 1.5 s per loop and 4.5 s before
		// OnWrenchAnimationComplete runs.
		this.wrenchSequence = new Sequence(new SequenceParms().Loops(3, LoopType.Restart).OnComplete(this.OnWrenchAnimationComplete));
		this.wrenchSequence.Append(HOTween.To(this.Wrench.GetComponent<tk2dSprite>(), 0.25f, 
		                             new TweenParms().Prop("color", Color.white).Ease(EaseType.Linear)));
		this.wrenchSequence.Append(HOTween.To(this.Wrench.transform, 0.75f,
		                           new TweenParms().Prop("localRotation", new Vector3(0, 0f, -35f)).Ease(EaseType.Linear)));
		this.wrenchSequence.Append(HOTween.To(this.Wrench.GetComponent<tk2dSprite>(), 0.25f, 
		                             new TweenParms().Prop("color", new Color(1, 1, 1, 0)).Ease(EaseType.Linear)));
		this.wrenchSequence.Append(HOTween.To(this.Wrench.transform, 0.25f,
		                           new TweenParms().Prop("localRotation", new Vector3(0, 0, 15f)).Ease(EaseType.Linear)));
	}
	
	private void Update()
	{
		
	}
	
	private void OnMouseEnter()
	{
		if (GameManager.Instance.HUD.IsInputOverGUI)
			return;
		if (GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None)
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Magnifier);
		else
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Hand);
	}
	
	private void OnMouseExit()
	{
		if (GameManager.Instance.HUD.IsInputOverGUI)
			return;
		
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
	}

	/// <summary>
	/// Shared fallback for all three steps: a selected item is refused and returned, and an empty
	/// hand shows the hint passed in.
	/// </summary>
	private void IncorrectItemHandler(string dialog)
	{
		if (GameManager.Instance.HUD.SelectedItem != HUDController.InventoryItem.None)
		{
			GameManager.Instance.HUD.QueueDialog("I don't think I can use this on that.");
			GameManager.Instance.HUD.ReturnSelectedItem();
		}
		else
			GameManager.Instance.HUD.QueueDialog(dialog);
	}

	private void OnMouseUpAsButton()
	{
		if (GameManager.Instance.HUD.IsInputOverGUI)
			return;
		
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);

		if (!GameManager.Instance.State.IsUpperDeckBoatLeverCrankPlaced)
		{
			if (GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.LifeboatCrank)
			{
				GameManager.Instance.State.IsUpperDeckBoatLeverCrankPlaced = true;
				GameManager.Instance.HUD.SoundEffects.Play("UpperDeckBoatLever_AddLever");
				GameManager.Instance.HUD.RemoveItemFromInventory(HUDController.InventoryItem.LifeboatCrank);
				this.Lever.SetActive(true);
				// The lever appears but stays unclickable until the nut is tightened.
				this.Lever.collider.enabled = false;
			}
			else
				this.IncorrectItemHandler("I need to lower the boat somehow.");
		}
		else if (!GameManager.Instance.State.IsUpperDeckBoatLeverNutPlaced)
		{
			if (GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.Nut)
			{
				GameManager.Instance.State.IsUpperDeckBoatLeverNutPlaced = true;
				GameManager.Instance.HUD.RemoveItemFromInventory(HUDController.InventoryItem.Nut);
				this.Nut.SetActive(true);
			}
			else
				this.IncorrectItemHandler("It's still too loose, I'll need to secure it.");
		}
		else if (!GameManager.Instance.State.IsUpperDeckBoatLeverNutTightened)
		{
			if (GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.Wrench)
			{
				// Input stays blocked and the base collider stays off for the whole animation,
				// until OnWrenchAnimationComplete allows input again.
				GameManager.Instance.HUD.BlockInput();
				GameManager.Instance.State.IsUpperDeckBoatLeverNutTightened = true;
				GameManager.Instance.HUD.RemoveItemFromInventory(HUDController.InventoryItem.Wrench);
				this.gameObject.collider.enabled = false;
				this.wrenchSequence.Play();
				StartCoroutine(this.WrenchSfx());
			}
			else
				this.IncorrectItemHandler("Almost there...just needs a bit of tightening.");
		}
	}

	/// <summary>
	/// Plays the wrench sound at 0.25, 1.75 and 3.25 seconds, which is when the turn starts in each
	/// 1.5-second animation loop.
	/// </summary>
	private IEnumerator WrenchSfx()
	{
		yield return new WaitForSeconds(0.25f);
		GameManager.Instance.HUD.SoundEffects.Play("UpperDeckBoatLever_UseWrench");
		yield return new WaitForSeconds(1.5f);
		GameManager.Instance.HUD.SoundEffects.Play("UpperDeckBoatLever_UseWrench");
		yield return new WaitForSeconds(1.5f);
		GameManager.Instance.HUD.SoundEffects.Play("UpperDeckBoatLever_UseWrench");
	}

	private void OnWrenchAnimationComplete()
	{
		GameManager.Instance.HUD.QueueDialog("I think the lever is ready to use now.");
		GameManager.Instance.HUD.AllowInput();
		Lever.collider.enabled = true;
	}
}
