/*
 * Represents the forceps in the nightstand. Start hides them once they have been taken, and
 * hovering outside the HUD shows the hand cursor. A click resets the cursor, sets the
 * forceps-taken flag, shows the right-forceps inventory dialog and hides the object.
 */
using UnityEngine;

public class NightstandForcepsController : MonoBehaviour
{

    public NightstandForcepsController()
    {

    }

	// Use this for initialization
	void Start () 
    {
        if (GameManager.Instance.State.IsEllysBedroomNightstandForcepsTaken == true)
            gameObject.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () 
    {
	    
	}

    /// <summary>
    /// Handle the mouse enter events for cursor management.
    /// </summary>
    void OnMouseEnter()
    {
        if (GameManager.Instance.HUD.IsInputOverGUI == false)
        {
            GameManager.Instance.SetActiveCursor(GameManager.CursorType.Hand);
        }
    }

    void OnMouseExit()
    {
        if (GameManager.Instance.HUD.IsInputOverGUI == false)
        {
            GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
        }
    }

    void OnMouseUpAsButton()
    {
        if (GameManager.Instance.HUD.IsInputOverGUI == false)
        {
            // The cursor is reset first because the object is deactivated below and would
            // otherwise leave the hand cursor showing.
            GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
            GameManager.Instance.State.IsEllysBedroomNightstandForcepsTaken = true;
            GameManager.Instance.HUD.ShowInventoryDialog(HUDController.InventoryItem.ForcepsRight);

            gameObject.SetActive(false);
        }
    }
}
