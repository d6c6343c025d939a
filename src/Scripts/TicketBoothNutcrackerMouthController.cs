/*
 * Handles clicks on the nutcracker's mouth according to the inventory item the player has
 * selected. A walnut goes in only while the arm is up, which is what IsMouthOpen reports. With no
 * item selected a remark is shown, and any other item is refused and handed back.
 */
using UnityEngine;

public class TicketBoothNutcrackerMouthController : MonoBehaviour {

    public GameObject TicketBoothNutcracker;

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
        GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
        if( GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.Walnut )
        {
            // With the mouth closed, ReturnSelectedItem gives the walnut back; it is removed from
            // the inventory only after PlaceWalnut has recorded it.
            if ( !TicketBoothNutcracker.GetComponent<TicketBoothNutcrackerSceneController>().IsMouthOpen )
            {
                GameManager.Instance.HUD.QueueDialog("I will need to open the nutcracker's mouth.");
                GameManager.Instance.HUD.ReturnSelectedItem();
            }
            else
            {
                TicketBoothNutcracker.GetComponent<TicketBoothNutcrackerSceneController>().PlaceWalnut();
                GameManager.Instance.HUD.RemoveItemFromInventory(HUDController.InventoryItem.Walnut);
            }
        }
        else if( GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None )
        {
            GameManager.Instance.HUD.QueueDialog("He is terribly cute, but I shouldn't take him with me.");
        }
        else
        {
            GameManager.Instance.HUD.QueueDialog("I don't think I can use this on that.");
            GameManager.Instance.HUD.ReturnSelectedItem();
        }
    }
}
