/*
 * Makes a pyramid room object respond to clicks. With nothing selected it queues its dialog line.
 * With an item listed in validItems it consumes or converts that item and sets the GameState field
 * named by StateToSet to true through reflection. Any unlisted item is returned with a refusal
 * line.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Reflection;

public class PyramidRoomCellController : MonoBehaviour
{
	/// <summary>
	/// Must match the name of a public instance field of GameState exactly; Awake looks it up once.
	/// </summary>
	public string StateToSet;
	public List<ItemUseAndReturn> validItems = new List<ItemUseAndReturn>();
	public string dialog = string.Empty;
	public string sfx = string.Empty;

	private FieldInfo m_info;

	void Awake()
	{
		m_info = typeof(GameState).GetField(StateToSet);
	}

	void Update()
	{
	}

	void OnMouseEnter()
	{
		if (enabled && !GameManager.Instance.HUD.IsInputOverGUI && GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None)
		{
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Magnifier);
		}
	}

	void OnMouseExit()
	{
		if (enabled && !GameManager.Instance.HUD.IsInputOverGUI && GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None)
		{
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
		}
	}

	private void SetState()
	{
		if (!string.Empty.Equals(sfx))
		{
			GameManager.Instance.HUD.SoundEffects.Play(sfx);
		}

		if (m_info != null)
		{
			// SetValue with a bool requires the named field to be a bool; a field of another type
			// makes it throw.
			m_info.SetValue(GameManager.Instance.State, true);
		}
		else
		{
			Debug.LogError("Could not set game state'" + StateToSet + "'");
		}
	}
	
	void OnMouseUpAsButton()
	{
		if (enabled && !GameManager.Instance.HUD.IsInputOverGUI)
		{
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
			if (GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None)
			{
				GameManager.Instance.HUD.QueueDialog(dialog);
			}
			else
			{
				bool validItemSelected = false;
				// Only the first entry whose itemToUse matches is applied; the break skips any
				// later duplicates.
				for (int i = 0; i < validItems.Count; i++)
				{
					if (GameManager.Instance.HUD.SelectedItem == validItems[i].itemToUse)
					{
						validItemSelected = true;

						// A non-None itemToReturn turns the used item into that item in the
						// inventory and hands it back; otherwise the used item is removed.
						if (validItems[i].itemToReturn != HUDController.InventoryItem.None)
						{
							GameManager.Instance.HUD.ConvertInventoryItem(validItems[i].itemToUse, validItems[i].itemToReturn);
							GameManager.Instance.HUD.ReturnSelectedItem();
						}
						else
						{
							GameManager.Instance.HUD.RemoveItemFromInventory(validItems[i].itemToUse);
						}

						SetState();
						break;
					}
				}

				if (!validItemSelected)
				{
					GameManager.Instance.HUD.ReturnSelectedItem();
					GameManager.Instance.HUD.QueueDialog("I don't think I can use this on that.");
				}
			}
		}
	}

	/// <summary>
	/// Serializable so validItems can be filled in the Unity inspector.
	/// </summary>
	[System.Serializable]
	public struct ItemUseAndReturn
	{
		public HUDController.InventoryItem itemToUse;
		public HUDController.InventoryItem itemToReturn;
	}
}
