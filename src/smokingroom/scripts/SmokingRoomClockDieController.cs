/*
 * Handles the clock door and the die behind it in two stages. While the door is locked, only
 * ClockKey2 opens it, through a timed coroutine that uses up the key and plays the insert, turn
 * and open sounds. Once the door is open, an empty-handed click takes the die. Start restores the
 * door sprites and the die's visibility from the saved flags, and every mouse handler returns
 * early while input is over the GUI.
 */
using UnityEngine;
using System.Collections;

public class SmokingRoomClockDieController : MonoBehaviour 
{
	public GameObject DoorClosed;
	public GameObject DoorOpened;

	private void Start()
	{
		if (GameManager.Instance.State.IsSmokingRoomClockDoorOpened)
		{
			this.DoorClosed.SetActive(false);
			this.DoorOpened.SetActive(true);
		}
		if (GameManager.Instance.State.IsSmokingRoomClockDieTaken)
			this.gameObject.SetActive(false);
	}
	
	private void OnMouseEnter()
	{
		if (GameManager.Instance.HUD.IsInputOverGUI)
			return;
		// With an item selected the cursor is left as it is. With an empty hand it shows a
		// magnifier on the locked door and a hand once the die can be taken.
		if (GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None)
		{
			if (!GameManager.Instance.State.IsSmokingRoomClockDoorOpened)
				GameManager.Instance.SetActiveCursor(GameManager.CursorType.Magnifier);
			else
				GameManager.Instance.SetActiveCursor(GameManager.CursorType.Hand);
		}
	}
	
	private void OnMouseExit()
	{
		if (GameManager.Instance.HUD.IsInputOverGUI)
			return;
		
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
	}

	private void OnMouseUpAsButton()
	{
		if (GameManager.Instance.HUD.IsInputOverGUI)
			return;
		
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);

		if (!GameManager.Instance.State.IsSmokingRoomClockDoorOpened)
		{
			if(GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.ClockKey2)
			{
				// UnlockDoor sets the opened flag only at its end, 0.75 seconds later, so a click
				// during that delay is still handled as the locked-door case.
				StartCoroutine(UnlockDoor());
			}
			else if(GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None)
			{
				GameManager.Instance.HUD.QueueDialog("The door is locked.");
			}
			else
			{
				GameManager.Instance.HUD.QueueDialog("I don't think I can use this on that.");
				GameManager.Instance.HUD.ReturnSelectedItem();
			}
		}
		else
		{
			if(GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None)
			{
				GameManager.Instance.State.IsSmokingRoomClockDieTaken = true;
				GameManager.Instance.HUD.ShowInventoryDialog(HUDController.InventoryItem.Die);
				this.gameObject.SetActive(false);
			}
			else
			{
				GameManager.Instance.HUD.QueueDialog("I don't think I can use this on that.");
				GameManager.Instance.HUD.ReturnSelectedItem();
			}
		}
	}

	private IEnumerator UnlockDoor()
	{
		GameManager.Instance.HUD.RemoveItemFromInventory(HUDController.InventoryItem.ClockKey2);
		GameManager.Instance.HUD.SoundEffects.Play("SmokingRoomClock_InsertKey");
		yield return new WaitForSeconds(0.25f);
		GameManager.Instance.HUD.SoundEffects.Play("SmokingRoomClock_TurnKey");
		yield return new WaitForSeconds(0.5f);
		GameManager.Instance.HUD.SoundEffects.Play("SmokingRoomClock_OpenClock");
		this.DoorClosed.SetActive(false);
		this.DoorOpened.SetActive(true);
		GameManager.Instance.State.IsSmokingRoomClockDoorOpened = true;
	}
}
