/*
 * Water-basin embed scene. Navigate restarts a repeating glow pulse on the crystals and shows the
 * basin glow if water was already poured. Clicking with WaterContainerFull starts the PourWater
 * coroutine. It sets the poured and crystal-animation-queued flags, plays the pour animation with
 * timed sound and glow, then closes the embed. The queued flag is consumed by
 * DiscussionHallSceneController.Navigate.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;
using Holoville.HOTween.Core;

public class DiscussionHallWaterSceneController : MonoBehaviour {
	
	public GameObject Crystals;
	public GameObject Glow;
	public GameObject WaterPour;
	
	void Start () {
		
	}
	
	void Update () {
	
	}
	
	private void Navigate()
	{
		
		// if water already poured
		if (GameManager.Instance.State.IsDiscussionHallWaterWaterPoured)
		{
			Glow.GetComponent<tk2dSprite>().color = Color.white;
		}
		
		// animate
		HOTween.Kill(Crystals.GetComponent<tk2dSprite>());
		Crystals.GetComponent<tk2dSprite>().color = Color.clear;
		// Starts from clear, waits 4 s, then fades to white and back over two 1 s yoyo loops.
		// OnComplete starts the same tween again, so the pulse repeats.
		HOTween.To(Crystals.GetComponent<tk2dSprite>(), 1.0f,
			new TweenParms().Prop("color", Color.white).Delay(4.0f).Loops(2, LoopType.Yoyo)
			.OnComplete(OnCrystalsGlowComplete));		
	}
	
		private void ItemAdded(HUDController.InventoryItem item)
	{
		
		if (this.gameObject.transform.parent.gameObject.GetComponent<HOScene>().TypeOfScene == HOScene.SceneType.Embed &&
			item == this.gameObject.transform.parent.gameObject.GetComponent<HOScene>().AllItemsFoundReward)
		{
			this.gameObject.transform.parent.FindChild("EmbedPanel").GetComponent<EmbedScenePanelController>().CloseEmbed();	
		}
	}
	
	private void HiddenObjectsFound()
	{
	
	}
	
	void OnMouseEnter()
	{
		if (GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.WaterContainerFull)
		{
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Hand);
		}
		else
		{
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Magnifier);
		}
	}
	
	void OnMouseExit()
	{
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
	}
	
	private System.Collections.IEnumerator PourWater()
	{
		// Input stays blocked for the whole 3 s sequence and is re-allowed just before the embed
		// closes.
		GameManager.Instance.HUD.BlockInput();
			
		GameManager.Instance.State.IsDiscussionHallWaterWaterPoured = true;
		GameManager.Instance.State.IsDiscussionHallCrystalAnimationQueued = true;
		
		// The container is consumed only when the arena and circular-statue pours are already
		// done; otherwise it is returned for later use.
		if (GameManager.Instance.State.IsArenaWaterWaterPoured &&
			GameManager.Instance.State.IsCircularStatueWaterWaterPoured)
		{
			GameManager.Instance.HUD.RemoveItemFromInventory(HUDController.InventoryItem.WaterContainerFull);
		}
		else
		{
			// return item to sender
			GameManager.Instance.HUD.ReturnSelectedItem();
		}
		
		// run animation
		WaterPour.SetActive(true);
		WaterPour.GetComponent<tk2dSpriteAnimator>().Play();
		
		// Waits are cumulative: sound at 0.6 s, glow fade from 2.0 s, pour hidden at 2.5 s, input
		// allowed at 3.0 s.
		yield return new WaitForSeconds(0.6f);
		
		GameManager.Instance.HUD.SoundEffects.Play("ArenaWater_PourWater");
		
		yield return new WaitForSeconds(1.4f);
		
		HOTween.To(Glow.GetComponent<tk2dSprite>(), 1.0f,
			new TweenParms().Prop("color", Color.white));

		yield return new WaitForSeconds(0.5f);
		
		// hide flow
		WaterPour.SetActive(false);
		
		yield return new WaitForSeconds(0.5f);
		
		// Here the embed panel is found with GetComponentInChildren on the parent rather than by
		// the child name used in ItemAdded.
		GameManager.Instance.HUD.AllowInput();
		
		// return to room
		this.gameObject.transform.parent.GetComponentInChildren<EmbedScenePanelController>().CloseEmbed();	
		
	}
	
	void OnMouseUpAsButton()
	{
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
		
		if (GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.WaterContainerFull)
		{
			StartCoroutine(PourWater());
		}
		else if (GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None)
		{
			// DIALOG 114
			GameManager.Instance.HUD.SoundEffects.Play("ArenaWater_WaterDrip");
			// With no item selected, the dialog line depends on whether the water has been poured
			// yet.
			if (!GameManager.Instance.State.IsDiscussionHallWaterWaterPoured)
			{
				GameManager.Instance.HUD.QueueDialog("I wonder what these carvings are supposed to mean.");
			}
			else
			{
				GameManager.Instance.HUD.QueueDialog("I don't think I can do anything else with this.");	
			}
		}
		else
		{
			GameManager.Instance.HUD.QueueDialog("I don't think I can use this on that.");
			// return item to sender
			GameManager.Instance.HUD.ReturnSelectedItem();
		}
		
	}
	
	private void OnCrystalsGlowComplete()
	{
		// Restarts the identical pulse tween and registers itself again as the callback, giving an
		// endless cycle of about 6 s.
		HOTween.To(Crystals.GetComponent<tk2dSprite>(), 1.0f,
			new TweenParms().Prop("color", Color.white).Delay(4.0f).Loops(2, LoopType.Yoyo)
			.OnComplete(OnCrystalsGlowComplete));		
	}
}
