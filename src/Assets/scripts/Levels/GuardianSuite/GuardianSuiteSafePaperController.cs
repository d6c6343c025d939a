/*
 * Lets the sharpened pencil be used on the placed paper. That click marks the rub as revealed,
 * removes the pencil from the inventory and shows the Rub object. A click with anything else only
 * resets the cursor.
 */
using UnityEngine;

public class GuardianSuiteSafePaperController : MonoBehaviour
{	
	public GameObject Rub = null;
	
    void Start()
    {	
    }

    void Update()
    {	
	}
	
	void OnMouseEnter()
	{
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Hand);
	}
	
	void OnMouseExit()
	{
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
	}
	
	void OnMouseUpAsButton()
	{
		if(GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.PencilSharpened)
		{						
			GameManager.Instance.State.IsGuardianSuiteSafePaperRubRevealed = true;		
			GameManager.Instance.HUD.RemoveItemFromInventory(HUDController.InventoryItem.PencilSharpened);
			Rub.SetActive(true);	
		}
		
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
	}
}
