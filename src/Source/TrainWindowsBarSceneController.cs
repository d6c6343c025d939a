/*
 * Handles clicks on the bar in the train-windows scene. Using the Rope item ties the rope: it
 * marks the rope placed in shared state, plays a sound, shows the Rope object, takes the item from
 * inventory and closes the embedded panel. Any other held item is rejected and returned, an
 * empty-handed click queues a hint, and the scene callbacks here are empty.
 */
using UnityEngine;

public class TrainWindowsBarSceneController : MonoBehaviour 
{
	public GameObject Rope;
	
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	}

	void Navigate()
	{	
	}

	void ItemAdded(HUDController.InventoryItem item)
	{	
	}
	
	void HiddenObjectsFound()
	{	
	}

	void OnMouseEnter() 
	{
		if (!GameManager.Instance.HUD.IsInputOverGUI && GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None)
		{
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Magnifier);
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
			if (GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.Rope)
			{
				// TrainWindowsSceneController.Navigate reads this flag to hide the bar and show
				// the rope on later visits.
				GameManager.Instance.State.IsTrainWindowsBarRopePlaced = true;

				GameManager.Instance.HUD.SoundEffects.Play("TrainWindowsBar_TieRope");
				
				Rope.SetActive(true);

				GameManager.Instance.HUD.RemoveItemFromInventory(HUDController.InventoryItem.Rope);

				// Expects a sibling named EmbedPanel under the same parent, carrying an
				// EmbedScenePanelController.
				gameObject.transform.parent.FindChild("EmbedPanel")
					.GetComponent<EmbedScenePanelController>().CloseEmbed();
			}
			else if (GameManager.Instance.HUD.SelectedItem != HUDController.InventoryItem.None)
			{
				GameManager.Instance.HUD.QueueDialog("I don't think I can use this on that.");
				GameManager.Instance.HUD.ReturnSelectedItem();
			}
			else
			{
				GameManager.Instance.HUD.QueueDialog("Falling off would end this adventure really fast...I need to secure myself somehow.");
			}
			
			// Resets the cursor after every outcome, rejections and hints included.
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
		}
	}
}
