/*
 * Lets the player take the cigar cutter from the table once. A click sets the taken flag, shows
 * the CigarCutter inventory dialog and hides the object, and Start keeps it hidden on later loads.
 */
using UnityEngine;

public class SmokingRoomTableCigarCutterController : MonoBehaviour 
{
	private void Start()
	{
		if (GameManager.Instance.State.IsSmokingRoomTableCigarCutterTaken)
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
		GameManager.Instance.State.IsSmokingRoomTableCigarCutterTaken = true;
		GameManager.Instance.HUD.ShowInventoryDialog(HUDController.InventoryItem.CigarCutter);
		this.gameObject.SetActive(false);
	}
}
