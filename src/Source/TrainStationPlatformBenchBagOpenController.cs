/*
 * Lets the player take a walnut from the bench bag once. The first click records this in shared
 * game state, resets the cursor and shows the inventory dialog, and every later click only queues
 * a line of dialog.
 */
using UnityEngine;

public class TrainStationPlatformBenchBagOpenController : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	}

	void OnMouseEnter() 
	{
		if (!GameManager.Instance.HUD.IsInputOverGUI)
		{
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Hand);
		}
	}

	void OnMouseExit() 
	{
		if (!GameManager.Instance.HUD.IsInputOverGUI)
		{
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
		}
	}

	void OnMouseUpAsButton() 
	{
		if (!GameManager.Instance.HUD.IsInputOverGUI) 
		{
			// The state flag, not this object, tracks the pickup, so the bag stays clickable after
			// the walnut is taken.
			if (!GameManager.Instance.State.IsTrainStationPlatformBenchWalnutTaken)
			{
				GameManager.Instance.State.IsTrainStationPlatformBenchWalnutTaken = true;
				GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
				GameManager.Instance.HUD.ShowInventoryDialog(HUDController.InventoryItem.Walnut);
			}
			else
			{
				GameManager.Instance.HUD.QueueDialog("Maybe I should leave some for others.");
			}
		}
	}
}
