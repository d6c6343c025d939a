/*
 * Lets the player take the nut from the chair once. A click sets the taken flag, shows the Nut
 * inventory dialog and hides the object, and Start keeps it hidden on later loads.
 */
using UnityEngine;

public class UpperDeckChairNutController : MonoBehaviour 
{
	private void Start()
	{
		if (GameManager.Instance.State.IsUpperDeckChairNutTaken)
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
		GameManager.Instance.State.IsUpperDeckChairNutTaken = true;
		GameManager.Instance.HUD.ShowInventoryDialog(HUDController.InventoryItem.Nut);
		this.gameObject.SetActive(false);
	}
}
