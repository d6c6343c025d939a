/*
 * Accepts the clock's missing hands while the glass door is open. A click with the minute or hour
 * hand selected tells the TicketBoothClockSceneController on the sibling Background object that
 * the hand is placed and removes that item from the inventory. Clicks over the GUI, with the door
 * closed or with any other item do nothing.
 */
using Holoville.HOTween;
using UnityEngine;

public class TicketBoothClockClockController : MonoBehaviour {
	public GameObject GlassDoorOpen;
	public GameObject HourHand;
	public GameObject MinuteHand;

	// Use this for initialization
	private void Start () {
	
	}
	
	// Update is called once per frame
	private void Update () {
	
	}

	private void OnMouseUpAsButton() {
		if (!GameManager.Instance.HUD.IsInputOverGUI) {
            // GlassDoorOpen being active is the only gate here; the glass door handle controller
            // is what activates it.
            if (GlassDoorOpen.activeSelf) {
                //place the minute hand
                if (GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.MinuteHand) {
                    GameObject background = gameObject.transform.parent.FindChild("Background").gameObject;
                    background.GetComponent<TicketBoothClockSceneController>().MinuteHandPlaced();

                    GameManager.Instance.HUD.RemoveItemFromInventory(HUDController.InventoryItem.MinuteHand);
                }
                    //place the hour hand
                else if (GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.HourHand) {
                    GameObject background = gameObject.transform.parent.FindChild("Background").gameObject;
                    background.GetComponent<TicketBoothClockSceneController>().HourHandPlaced();

                    GameManager.Instance.HUD.RemoveItemFromInventory(HUDController.InventoryItem.HourHand);
                }			
            }
		}
	}	
}
