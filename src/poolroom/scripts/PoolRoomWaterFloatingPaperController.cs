/*
 * Handles the note floating in the pool water. Only a selected Skimmer works on it: the skimmer
 * slides into place over two seconds, and then the paper takes the floating note's place. With an
 * empty hand the player only gets a remark, and any other item is refused and handed back.
 */
using UnityEngine;
using Holoville.HOTween;

public class PoolRoomWaterFloatingPaperController : MonoBehaviour 
{
	public GameObject Skimmer;
	public GameObject Paper;

	private void Start()
	{
		// The used flag is set when the click is accepted, not when the tween ends, so a later
		// load always jumps straight to the finished look.
		if (GameManager.Instance.State.IsPoolRoomWaterSkimmerUsed)
		{
			this.Skimmer.SetActive(false);
			this.Paper.SetActive(true);
			this.gameObject.SetActive(false);
		}
	}
	
	private void Update()
	{
		
	}
	
	private void OnMouseEnter()
	{
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Hand);
	}
	
	private void OnMouseExit()
	{
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
	}
	
	private void OnMouseUpAsButton()
	{
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
		if (GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.Skimmer)
		{
			GameManager.Instance.State.IsPoolRoomWaterSkimmerUsed = true;
			GameManager.Instance.HUD.RemoveItemFromInventory(HUDController.InventoryItem.Skimmer);
			GameManager.Instance.HUD.SoundEffects.Play("PoolRoomWater_PoleInWater");
			this.Skimmer.SetActive(true);
			// The target is an absolute local position, and SkimmerComplete runs only after the
			// skimmer arrives there.
			HOTween.To(this.Skimmer.transform, 2f, new TweenParms()
			           .Prop("localPosition", new Vector3(0f, -270f, 0.13f))
					   .OnComplete(this.SkimmerComplete));
		}
		else if (GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None)
			GameManager.Instance.HUD.QueueDialog("There's a note floating in the water there, but I can't read it from here.");
		else
		{
			GameManager.Instance.HUD.QueueDialog("I don't think I can use this on that.");
			GameManager.Instance.HUD.ReturnSelectedItem();
		}
	}
	
	private void SkimmerComplete()
	{
		GameManager.Instance.HUD.SoundEffects.Play("PoolRoomWater_GetPaper");
		this.Skimmer.SetActive(false);
		this.Paper.SetActive(true);
		this.gameObject.SetActive(false);
	}
}
