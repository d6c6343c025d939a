/*
 * Handles the locked guardian window. Until the bartender has been given the spiked wine, a click
 * only queues a warning and returns any held item. After that, using the Spatula marks the window
 * opened, consumes the spatula, starts the opening animation with a latch sound 0.6 seconds in,
 * and closes the embed panel when the animation ends. Other items are rejected and returned, and
 * an empty hand gets a hint.
 */
using UnityEngine;
using System.Collections;

public class TrainWindowsGuardianSceneController : MonoBehaviour 
{
	public GameObject OpenWindowAnimation;
	
	// Use this for initialization
	void Start () 
	{
		
	}
	
	/// <summary>
	/// Matches the tk2dSpriteAnimator AnimationCompleted signature so it can be subscribed below.
	/// Both arguments are unused.
	/// </summary>
	void OnWindowAnimationCompleted(tk2dSpriteAnimator caller, tk2dSpriteAnimationClip currentClip)
	{
		gameObject.transform.parent.FindChild("EmbedPanel")
			.GetComponent<EmbedScenePanelController>().CloseEmbed();
	}
	
	void OnMouseEnter() 
	{
		if (!GameManager.Instance.HUD.IsInputOverGUI && GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None)
		{
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Magnifier);
		}
	}
	
	void OnMouseExit() 
	{
		if (!GameManager.Instance.HUD.IsInputOverGUI)
		{
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
		}
	}
	
	IEnumerator PlayLatchSoundEffect()
	{
		yield return new WaitForSeconds(0.6f);
		GameManager.Instance.HUD.SoundEffects.Play("EllysSuiteWindow_OpenLatch");
	}
	
	void OnMouseUpAsButton()
	{
		if (!GameManager.Instance.HUD.IsInputOverGUI)
		{
			if (GameManager.Instance.State.IsDiningCartBartenderSpikedWineGivenToBartender)
			{
				if (GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.Spatula)
				{
					// TrainWindowsSceneController.Navigate reads this flag to switch the window
					// sprites and set the navigation controller to its open state.
					GameManager.Instance.State.IsTrainWindowsGuardianOpened = true;
					
					GameManager.Instance.HUD.RemoveItemFromInventory(HUDController.InventoryItem.Spatula);
					
					// Runs alongside the animation, so the latch sound comes 0.6 seconds after
					// playback starts.
					StartCoroutine(PlayLatchSoundEffect());
					
					tk2dSpriteAnimator animator = OpenWindowAnimation.GetComponent<tk2dSpriteAnimator>();
					animator.AnimationCompleted += OnWindowAnimationCompleted;

					OpenWindowAnimation.GetComponent<tk2dSpriteAnimator>().Play();
				}
				else if (GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None)
				{
					GameManager.Instance.HUD.QueueDialog("The window is locked. I need something to help me raise the latch.");
				}
				else
				{
					GameManager.Instance.HUD.QueueDialog("I don't think I can use this on that.");
					GameManager.Instance.HUD.ReturnSelectedItem();
				}
			}
			else
			{
				GameManager.Instance.HUD.QueueDialog("I can't go inside right now; he will catch me.");
				
				if (GameManager.Instance.HUD.SelectedItem != HUDController.InventoryItem.None)
				{
					GameManager.Instance.HUD.ReturnSelectedItem();
				}
			}
			
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
		}
	}
	
	void Navigate()
	{	
		Debug.Log("TrainWindowsGuardianSceneController");
	}

	void ItemAdded(HUDController.InventoryItem item)
	{	
	}
	
	void HiddenObjectsFound()
	{	
	}
}
