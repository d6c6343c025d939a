/*
 * Lets the player take the skimmer handle once. A click sets the taken flag, plays the pickup
 * sound, shows the SkimmerHandle inventory dialog and hides the object, and Start keeps it hidden
 * on later loads.
 */
using UnityEngine;

public class PoolRoomSkimmerSkimmerHandleController : MonoBehaviour 
{
	private void Start()
	{
		if (GameManager.Instance.State.IsPoolRoomSkimmerSkimmerHandleTaken)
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
		GameManager.Instance.State.IsPoolRoomSkimmerSkimmerHandleTaken = true;
		GameManager.Instance.HUD.SoundEffects.Play("PoolRoomSkimmer_TakePole");
		GameManager.Instance.HUD.ShowInventoryDialog(HUDController.InventoryItem.SkimmerHandle);
		this.gameObject.SetActive(false);
	}
}
