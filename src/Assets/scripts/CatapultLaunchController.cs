/*
 * Handles the catapult crank: a click plays the catapult animation and tweens the coal holder. The
 * outcome is decided at click time but applied in OnAnimationCompleted. A launch counts only when
 * the oil puzzle is done and this side's coal is both placed and lit. Otherwise the chosen dialog
 * is shown and the side's placed and lit flags are cleared, so the coal must be set up again.
 * Input stays blocked from the click to the end of the animation.
 */
using UnityEngine;
using Holoville.HOTween;

public class CatapultLaunchController : MonoBehaviour
{
	
	[SerializeField] private Transform CoalRotation = null;
	[SerializeField] private tk2dSpriteAnimator LitCoalAnimator = null;
	[SerializeField] private tk2dSpriteAnimator CatapultAnimator = null;
	[SerializeField] private float RotationAmount;	
	[SerializeField] private bool isLeftCatapult = true;	
	/// <summary>
	/// Dialog chosen at click time; it is queued when the animation finishes on a failed launch.
	/// </summary>
	private string m_dialog = string.Empty;
	/// <summary>
	/// True when the current launch fails. OnAnimationCompleted reads it to choose between
	/// resetting the coal flags and marking the launch.
	/// </summary>
	private bool m_bResetState = true;
	
	
	private void OnMouseEnter()
	{
		if((enabled == true) && (GameManager.Instance.HUD.IsInputOverGUI == false))
		{
			if(GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None)
			{
				GameManager.Instance.SetActiveCursor(GameManager.CursorType.Hand);
			}			
		}
	}
	
	private void OnMouseOver()
	{
		if((enabled == true) && (GameManager.Instance.HUD.IsInputOverGUI == false))
		{
			if(GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None)
			{
				GameManager.Instance.SetActiveCursor(GameManager.CursorType.Hand);
			}			
		}
	}
	
	private void OnMouseExit()
	{
		if((enabled == true) && (GameManager.Instance.HUD.IsInputOverGUI == false))
		{
			if(GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None)
			{
				GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default) ;
			}			
		}
	}
	
	/// <summary>
	/// Runs on the animator's completion event. On a successful launch m_dialog is empty and is not
	/// queued.
	/// </summary>
	private void OnAnimationCompleted(tk2dSpriteAnimator caller, tk2dSpriteAnimationClip currentClip)
	{
		if(m_bResetState == true)
		{
			GameManager.Instance.HUD.QueueDialog(m_dialog);
			
			if(isLeftCatapult == true)
			{
				GameManager.Instance.State.CoalPlacedOnLeftCatapult = false;
				GameManager.Instance.State.CoalLitOnLeftCatapult = false;
			}
			else
			{
				GameManager.Instance.State.CoalPlacedOnRightCatapult = false;
				GameManager.Instance.State.CoalLitOnRightCatapult = false;
			}
		}
		else
		{
			if(isLeftCatapult == true)
			{
				GameManager.Instance.State.CoalLaunchedOnLeftCatapult = true;
			}
			else
			{
				GameManager.Instance.State.CoalLaunchedOnRightCatapult = true;
			}
		}

		GameManager.Instance.HUD.AllowInput();
		
		// Hides every child of the rotating holder, which takes the coal out of view whether or
		// not it launched, then resets the holder's rotation for the next attempt.
		for(int iCoalChild = 0; iCoalChild < this.CoalRotation.childCount; iCoalChild++)
		{
			this.CoalRotation.GetChild(iCoalChild).gameObject.SetActive(false);
		}
		
		this.CoalRotation.localRotation = Quaternion.identity;
	}
	
	private void OnMouseUpAsButton()
	{
		if( (enabled == true) && (GameManager.Instance.HUD.IsInputOverGUI == false))
		{
			if(GameManager.Instance.HUD.IsInputAllowed())
			{				
				
				GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
				
				bool bCoalPlaced;
				bool bCoalLit;
					
				if(isLeftCatapult == true)
				{
					bCoalPlaced = GameManager.Instance.State.CoalPlacedOnLeftCatapult;
					bCoalLit = GameManager.Instance.State.CoalLitOnLeftCatapult;
				}
				else
				{
					bCoalPlaced = GameManager.Instance.State.CoalPlacedOnRightCatapult;
					bCoalLit = GameManager.Instance.State.CoalLitOnRightCatapult;
				}
				
				// Example: coal placed and lit with the oil puzzle unfinished gives false, so the
				// second dialog is used and the coal flags are reset.
				bool bAllowLaunch = GameManager.Instance.State.PyramidOilPuzzleCompleted && bCoalPlaced && bCoalLit;
				m_bResetState = !bAllowLaunch;
				
				this.m_dialog = string.Empty;
				
				if(bCoalPlaced == false)
				{					
					this.m_dialog = "I need to put something on the catapult before it will be useful.";
				}
				else if((bCoalLit == false) || (bAllowLaunch == false))
				{					
					// Covers both an unlit coal and a lit coal while the oil puzzle is unfinished.
					this.m_dialog = "It shot up to that pod, but nothing happened. It must be missing something.";
				}
				
				GameManager.Instance.HUD.SoundEffects.Play("Crank Catapult", false);
				GameManager.Instance.HUD.BlockInput();
				// Removing the handler before adding it keeps a single subscription however many
				// times the crank is clicked, so the handler runs once per animation.
				this.CatapultAnimator.AnimationCompleted -= OnAnimationCompleted;
				this.CatapultAnimator.AnimationCompleted += OnAnimationCompleted;
				CatapultAnimator.Play();
				// Tilts the coal holder to RotationAmount degrees on z over 0.5 s with an ease-in,
				// alongside the catapult animation.
				HOTween.To(CoalRotation, 0.5f, new TweenParms().Prop("localRotation", new Vector3(0, 0, RotationAmount)).Ease(EaseType.EaseInQuad));
			}
		}
	}
}
