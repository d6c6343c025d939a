/*
 * Handles clicks on the locked bookcase door and checks which inventory item is selected. The nail
 * file opens it: the saved flag is set, the unlock and open sounds play, the file leaves the
 * inventory, and this closed-door object is swapped for DoorOpen. Any other item is handed back
 * with a refusal line, and an empty hand gets a hint.
 */
using UnityEngine;

public class LibraryBookcaseDoorController : MonoBehaviour {

	public GameObject DoorOpen;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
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
		if(GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.NailFile)
		{
			GameManager.Instance.State.IsLibraryBookcaseDoorOpened = true;
			GameManager.Instance.HUD.SoundEffects.Play("LibraryBookcase_UnlockCabinet");
			GameManager.Instance.HUD.SoundEffects.Play("LibraryBookcase_OpenCabinet");
			GameManager.Instance.HUD.RemoveItemFromInventory(HUDController.InventoryItem.NailFile);
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
			DoorOpen.SetActive(true);
			// This object is deactivated last, after DoorOpen is shown, so the closed door takes
			// no more mouse events.
			this.gameObject.SetActive (false);
		}
		else if(GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None)
		{
			// This branch does not call ReturnSelectedItem, because no item is selected.
			GameManager.Instance.HUD.QueueDialog ("It is locked. I need something to help me open it discreetly.");
		}
		else if(GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.ClockKey2)
		{
			GameManager.Instance.HUD.QueueDialog ("This key doesn't fit. I will need to try something else.");
			GameManager.Instance.HUD.ReturnSelectedItem ();
		}
		else
		{
			GameManager.Instance.HUD.QueueDialog ("I don't think I can use this on that.");
			GameManager.Instance.HUD.ReturnSelectedItem ();
		}
	}	

}
