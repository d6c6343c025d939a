/*
 * Represents the forceps on the apartment mantle. Start hides them if they were already taken, and
 * hovering outside the HUD shows the hand cursor. A click marks them as taken in game state, shows
 * the left-forceps inventory dialog and hides the object.
 */
using UnityEngine;

public class MantleForcepsController : MonoBehaviour
{
    public MantleForcepsController()
    {

    }

	// Use this for initialization
	void Start () 
    {
        // This check keeps the forceps gone after the click handler below has set the flag.
        if (GameManager.Instance.State.IsEllysApartmentForcepsTaken == true)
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
            GameManager.Instance.State.IsEllysApartmentForcepsTaken = true;
            GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
            GameManager.Instance.HUD.ShowInventoryDialog(HUDController.InventoryItem.ForcepsLeft);

            gameObject.SetActive(false);
        }
    }
}
