/*
 * Gives the dark office's foreground a click response. Any held item is refused and handed back,
 * and an empty-handed click queues a hint to light the room.
 */
using UnityEngine;

public class HenrysOfficeDarkForegroundController : MonoBehaviour {


		// Use this for initialization
		private void Start () 
		{
			
		}
	
		// Update is called once per frame
		private void Update () 
		{
	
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
				GameManager.Instance.HUD.QueueDialog("It is too dark for me to see.  I should try to figure out a way to light up the room.");	
			}
		}
}
