/*
 * Handles the corrosion covering the chair's wrench. Using Vinegar plays two sounds, uses up the
 * vinegar and fades the sprite to clear over one second, and the corrosion flag is set only when
 * that fade ends. Start hides the object on later loads once the flag is set.
 */
using UnityEngine;
using Holoville.HOTween;

public class UpperDeckChairCorrosionController : MonoBehaviour 
{
	public GameObject Wrench;

	private void Start()
	{
		if (GameManager.Instance.State.IsUpperDeckChairCorrosionRemoved)
			this.gameObject.SetActive(false);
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
		if (GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.Vinegar)
		{
			GameManager.Instance.HUD.SoundEffects.Play("UpperDeckChair_UseVinegar");
			GameManager.Instance.HUD.SoundEffects.Play("UpperDeckChair_RemoveCorrosion");
			GameManager.Instance.HUD.RemoveItemFromInventory(HUDController.InventoryItem.Vinegar);
			HOTween.To(this.gameObject.GetComponent<tk2dSprite>(), 1.0f, 
			           new TweenParms().Prop("color", Color.clear).OnComplete(DissolveComplete));
		}
		else
			if (GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None)
		{
			// The faded object stays active and clickable until the scene reloads, so these
			// remarks follow the flag. After removal, an empty hand is told the wrench can be
			// taken, or gets nothing once it has been taken.
			if (!GameManager.Instance.State.IsUpperDeckChairCorrosionRemoved)
				GameManager.Instance.HUD.QueueDialog("It is rusted in place. I would need to remove the corrosion.");
			else
				if (!GameManager.Instance.State.IsUpperDeckChairWrenchTaken)
					GameManager.Instance.HUD.QueueDialog("I think I can grab this wrench, now.");
		}
		else
		{
			GameManager.Instance.HUD.QueueDialog("I don't think I can use this on that.");
			GameManager.Instance.HUD.ReturnSelectedItem();
		}
	}

	private void DissolveComplete()
	{
		GameManager.Instance.State.IsUpperDeckChairCorrosionRemoved = true;
	}
}
