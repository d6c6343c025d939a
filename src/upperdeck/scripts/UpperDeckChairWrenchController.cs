/*
 * Lets the player take the chair's wrench only after the corrosion is gone. Until then, an empty
 * hand gets a remark and any selected item is refused and returned.
 */
using UnityEngine;

public class UpperDeckChairWrenchController : MonoBehaviour 
{
	private void Start()
	{
		if (GameManager.Instance.State.IsUpperDeckChairWrenchTaken)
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

		// Once the corrosion is removed, the selected item is not checked, so a click with
		// anything in hand takes the wrench.
		if (GameManager.Instance.State.IsUpperDeckChairCorrosionRemoved)
		{
			GameManager.Instance.State.IsUpperDeckChairWrenchTaken = true;
			GameManager.Instance.HUD.ShowInventoryDialog(HUDController.InventoryItem.Wrench);
			this.gameObject.SetActive(false);
		}
		else if (GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None)
			GameManager.Instance.HUD.QueueDialog("The wrench is rusted in place.");
		else
		{
			GameManager.Instance.HUD.QueueDialog("I don't think I can use this on that.");
			GameManager.Instance.HUD.ReturnSelectedItem();
		}
	}
}
