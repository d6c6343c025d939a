/*
 * Handles the rock in the cliff rock embed, where using Rope2 ties the rope on, records the
 * placement and closes the embed. Start shows the rope again when the state flag is already set.
 */
using UnityEngine;

public class CliffRockRockController : MonoBehaviour {
	
	public GameObject Rope;
	
	// Use this for initialization
	void Start ()
	{
		// Restores the placed rope when the scene is loaded after the rope was tied on earlier.
		if (GameManager.Instance.State.IsCliffRockRopePlaced)
		{
			Rope.SetActive(true);
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	
	void OnMouseEnter ()
	{
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Hand);
	}
	
	void OnMouseExit ()
	{
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
	}
	
	void OnMouseUpAsButton ()
	{
		
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
		
		// Rope2 is consumed here. No selection gives a description, and any other item is handed
		// back to the inventory with a refusal line.
		if (GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.Rope2)
		{
			GameManager.Instance.HUD.SoundEffects.Play("CliffRock_PlaceRope");
			GameManager.Instance.State.IsCliffRockRopePlaced = true;
			GameManager.Instance.HUD.RemoveItemFromInventory(HUDController.InventoryItem.Rope2);
			Rope.SetActive(true);
			// Rope is the only thing in this embed, and is placed here, so we are done
			transform.parent.GetComponentInChildren<EmbedScenePanelController>().CloseEmbed();
		}
		else if (GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None)
		{
			GameManager.Instance.HUD.QueueDialog("A large, solid rock. It isn't going anywhere.");
		}
		else
		{
			GameManager.Instance.HUD.QueueDialog("I don't think I can use this on that.");
			GameManager.Instance.HUD.ReturnSelectedItem();
		}
	}
}
