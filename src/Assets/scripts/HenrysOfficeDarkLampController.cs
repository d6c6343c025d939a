/*
 * Handles the lamp in the dark office. Hovering toggles the magnifier cursor without checking for
 * GUI input. A click with a held item refuses it and returns it, and an empty-handed click queues
 * a line about the lamp's brightness.
 */
using UnityEngine;

public class HenrysOfficeDarkLampController : MonoBehaviour {


	// Use this for initialization
	private void Start () {
	
	}
	
	// Update is called once per frame
	private void Update () {
	
	}
	
	private void OnMouseEnter()
	{
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Magnifier);
	}
	
	private void OnMouseExit()
	{
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
	}
	
	private void OnMouseUpAsButton()
	{
		if (GameManager.Instance.HUD.SelectedItem != HUDController.InventoryItem.None)
		{
			GameManager.Instance.HUD.QueueDialog("I don't think I can use that on this.");
			GameManager.Instance.HUD.ReturnSelectedItem();
		}
		else
		{
			GameManager.Instance.HUD.QueueDialog("The brightness of the lamp may attract some unwanted attention.");
		}
	}
}
