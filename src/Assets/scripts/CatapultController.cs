/*
 * Drives a catapult hotspot through three stages kept as per-side flags in the shared game state:
 * empty, coal placed, and coal lit. Hover handlers show the magnifier cursor while no inventory
 * item is held. A click reads the flags for the side chosen by isLeftCatapult and reacts to the
 * held item. Lighting blocks HUD input and starts LightCoal, which plays the spark and fades in
 * the lit coal before it allows input again.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;

public class CatapultController : MonoBehaviour
{
	
	/// <summary>
	/// Unlit coal object that is shown when coal is placed; its parent's rotation is reset at that
	/// moment.
	/// </summary>
	[SerializeField] private GameObject Coal = null;
	[SerializeField] private GameObject CoalLit = null;
	[SerializeField] private tk2dSpriteAnimator LightingCoalAnimator = null;
	/// <summary>
	/// Chooses which pair of Left or Right state flags this instance reads and writes, so each
	/// catapult in the scene needs its own setting.
	/// </summary>
	[SerializeField] private bool isLeftCatapult = true;
	
	
	private void OnMouseEnter()
	{
		if((enabled == true) && (GameManager.Instance.HUD.IsInputOverGUI == false))
		{
			if(GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None)
			{
				GameManager.Instance.SetActiveCursor(GameManager.CursorType.Magnifier);
			}			
		}
	}
	
	/// <summary>
	/// Repeats the enter logic on every frame the pointer stays over the collider, so the magnifier
	/// returns if something else changed the cursor in the meantime.
	/// </summary>
	private void OnMouseOver()
	{
		if((enabled == true) && (GameManager.Instance.HUD.IsInputOverGUI == false))
		{
			if(GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None)
			{
				GameManager.Instance.SetActiveCursor(GameManager.CursorType.Magnifier);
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
	/// Timed against the lighting animation: a 1.3 s wait, the spark sound, 0.45 s more, then a
	/// 0.75 s linear fade of the lit coal from clear to white. A final 0.75 s wait lets the fade
	/// end before the unlit coal and the animator are hidden, about 2.5 s in all.
	/// </summary>
	private IEnumerator LightCoal()
	{
		yield return new WaitForSeconds(1.3f);
		GameManager.Instance.HUD.SoundEffects.Play("Flint Spark");
		yield return new WaitForSeconds(0.45f);
		HOTween.To(this.CoalLit.GetComponent<tk2dSprite>(), 0.75f, new TweenParms().Prop("color", Color.white).Ease(EaseType.Linear));
		yield return new WaitForSeconds(0.75f);
		Coal.SetActive(false);
		this.LightingCoalAnimator.gameObject.SetActive(false);
		// Pairs with the BlockInput call in the click handler; without it the HUD would keep
		// refusing input after lighting.
		GameManager.Instance.HUD.AllowInput();
	}
	
	private void OnMouseUpAsButton()
	{		
		if((enabled == true) && (GameManager.Instance.HUD.IsInputOverGUI == false))
		{
			// Acts only while the HUD accepts input, so clicks during the lighting sequence are
			// ignored.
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
						
				// Stage one accepts only the Coal item. Any other held item is refused and handed
				// back, and an empty hand gets a hint.
				if(bCoalPlaced == false)
				{
					if(GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.Coal)
					{
						// Puts the coal's parent back to an unrotated pose before the coal is
						// shown, so the coal appears with no leftover rotation.
						this.Coal.transform.parent.localRotation = Quaternion.identity;
						this.Coal.SetActive(true);
						
						if(isLeftCatapult == true)
						{
							GameManager.Instance.State.CoalPlacedOnLeftCatapult = true;
						}
						else
						{
							GameManager.Instance.State.CoalPlacedOnRightCatapult = true;
						}
						
						GameManager.Instance.HUD.SoundEffects.Play("Place Coal", false);

						GameManager.Instance.HUD.ReturnSelectedItem();
					}
					else if(GameManager.Instance.HUD.SelectedItem != HUDController.InventoryItem.None)
					{
						GameManager.Instance.HUD.QueueDialog("I don't think I can use that on this.");
						GameManager.Instance.HUD.ReturnSelectedItem();
					}
					else
					{
						GameManager.Instance.HUD.QueueDialog("Why would they need a catapult?");
					}
				}
				else if(bCoalLit == false)
				{
					// Stage two: the coal is placed but not lit, and only the flint lighter lights
					// it.
					if(GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.FlintLighter)
					{
						// Starts the lit coal fully transparent so that LightCoal can fade it in
						// to white.
						this.CoalLit.GetComponent<tk2dSprite>().color = Color.clear;
						this.CoalLit.SetActive(true);
						this.LightingCoalAnimator.gameObject.SetActive(true);
						this.LightingCoalAnimator.Play();						
						GameManager.Instance.HUD.BlockInput();
						
						StartCoroutine(LightCoal());
						
						// The lit flag is stored at once, before the coroutine ends, so the state
						// already reads as lit while the animation plays.
						if(isLeftCatapult == true)
						{
							GameManager.Instance.State.CoalLitOnLeftCatapult = true;
						}
						else
						{
							GameManager.Instance.State.CoalLitOnRightCatapult = true;
						}

						GameManager.Instance.HUD.ReturnSelectedItem();
					}
					else if(GameManager.Instance.HUD.SelectedItem != HUDController.InventoryItem.None)
					{
						GameManager.Instance.HUD.QueueDialog("I don't think I can use that on this.");
						GameManager.Instance.HUD.ReturnSelectedItem();
					}
					else
					{
						GameManager.Instance.HUD.QueueDialog("A spark is all it needs.");
					}
				}
				else
				{
					// Stage three: the coal is already lit. The lighter gets a reminder, other
					// items are refused, and an empty hand is told the catapult is ready.
					if(GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.FlintLighter)
					{
						GameManager.Instance.HUD.QueueDialog("The coal is already lit.");
						GameManager.Instance.HUD.ReturnSelectedItem();
					}
					else if(GameManager.Instance.HUD.SelectedItem != HUDController.InventoryItem.None)
					{
						GameManager.Instance.HUD.QueueDialog("I don't think I can use that on this.");
						GameManager.Instance.HUD.ReturnSelectedItem();
					}
					else
					{
						GameManager.Instance.HUD.QueueDialog("The catapult should be ready to use now.");	
					}
				}
			}
		}
	}
}
