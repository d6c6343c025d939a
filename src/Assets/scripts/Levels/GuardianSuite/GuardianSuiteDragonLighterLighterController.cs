/*
 * Handles clicks on the lighter inside an embedded view. With the Card selected, it places the
 * card and removes it from the inventory. With nothing selected, it either records the journal
 * entry and closes the embed after 1.5 seconds, or shows a flavour line. The first of those
 * happens only when the card is placed and the lighter is lit. Any other item is rejected and
 * returned. The hover cursor follows the same split: hand in the finished state, magnifier
 * otherwise.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GuardianSuiteDragonLighterLighterController : MonoBehaviour
{	
    void Start()
    {	
    }

    void Update()
    {	
	}
	
	void OnMouseEnter()
	{	
		// Hover does nothing while the pointer is over GUI or an item is held, so the cursor stays
		// as the HUD set it.
		if(!GameManager.Instance.HUD.IsInputOverGUI && 
			GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None)
		{
			if(GameManager.Instance.State.IsGuardianSuiteDragonLighterCardPlaced && 
				GameManager.Instance.State.IsGuardianSuiteDragonLighterLighterLit)
			{
				GameManager.Instance.SetActiveCursor(GameManager.CursorType.Hand);
			}
			else
			{	
				GameManager.Instance.SetActiveCursor(GameManager.CursorType.Magnifier);
			}
		}
	}
	
	void OnMouseExit()
	{
		if(!GameManager.Instance.HUD.IsInputOverGUI)
		{
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
		}
	}
	
	IEnumerator DelayClose()
	{		
		yield return new WaitForSeconds(1.5f);
		// The embed panel is looked up among the parent's children only after the delay.
		transform.parent.GetComponentInChildren<EmbedScenePanelController>().CloseEmbed();
	}
	
	void OnMouseUpAsButton()
	{
		if(!GameManager.Instance.HUD.IsInputOverGUI)
		{
			if(GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.Card)
			{
				GameManager.Instance.HUD.SoundEffects.Play("GuardianSuiteDragonLighter_PlaceCard");
				transform.parent.FindChild("Background").GetComponent<GuardianSuiteDragonSceneController>().PlaceCard();
				GameManager.Instance.HUD.RemoveItemFromInventory(HUDController.InventoryItem.Card);				
			}
			else if(GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None)
			{
				if(GameManager.Instance.State.IsGuardianSuiteDragonLighterCardPlaced &&
					GameManager.Instance.State.IsGuardianSuiteDragonLighterLighterLit)
				{
					transform.parent.FindChild("Background").GetComponent<GuardianSuiteDragonSceneController>().AddJournalEntry();
					StartCoroutine(DelayClose());
				}
				else
				{
					GameManager.Instance.HUD.QueueDialog("This lighter is truly an amazing work of art!");												
				}		
			}
			else
			{					
				GameManager.Instance.HUD.QueueDialog("I don't think I can use this on that.");
				GameManager.Instance.HUD.ReturnSelectedItem();
			}		
			
			// Runs after every branch, so any click not over GUI ends with the default cursor.
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);			
		}	
	}
}
