/*
 * Lets the player pick up the cracked walnut from the nutcracker. A click sets the taken flag and
 * clears the placed flag, so the nutcracker's LowerArm, RaiseArm and Navigate stop moving it. It
 * then shows the walnut in the inventory dialog and hides the object. Input over the GUI is
 * ignored.
 */
using UnityEngine;

public class TicketBoothNutcrackerWalnutCrackedController : MonoBehaviour {

    // Use this for initialization
    void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
    
    void OnMouseEnter()
    {
        if( !GameManager.Instance.HUD.IsInputOverGUI )
        {
            GameManager.Instance.SetActiveCursor(GameManager.CursorType.Hand);
        }
    }
    
    void OnMouseExit()
    {
        if( !GameManager.Instance.HUD.IsInputOverGUI )
        {
            GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
        }
    }
    
    void OnMouseUpAsButton()
    {
        if( !GameManager.Instance.HUD.IsInputOverGUI )
        {
            // Once the walnut is marked taken, further clicks do nothing, so it cannot be added
            // twice.
            if(!GameManager.Instance.State.IsTicketBoothNutcrackerWalnutCrackedTaken )
            {
                GameManager.Instance.State.IsTicketBoothNutcrackerWalnutCrackedTaken = true;
                GameManager.Instance.State.IsTicketBoothNutcrackerWalnutCrackedPlaced = false;
                GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
                GameManager.Instance.HUD.ShowInventoryDialog( HUDController.InventoryItem.WalnutCracked );
                this.gameObject.SetActive(false);
            }
        }
    }
}
