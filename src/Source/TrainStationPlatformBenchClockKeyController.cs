/*
 * Makes the clock key on the bench collectable. A click that is not over the GUI sets the shared
 * taken flag, resets the cursor, shows the key's inventory dialog and deactivates the key object.
 */
using UnityEngine;

public class TrainStationPlatformBenchClockKeyController : MonoBehaviour {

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
			// Guards against granting the key twice if this object is ever active again after
			// being taken.
			if (!GameManager.Instance.State.IsTrainStationPlatformBenchClockKeyTaken)
			{
				GameManager.Instance.State.IsTrainStationPlatformBenchClockKeyTaken = true;
				GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
				GameManager.Instance.HUD.ShowInventoryDialog(HUDController.InventoryItem.ClockKey);
				gameObject.SetActive(false);
			}
		}
	}

}
