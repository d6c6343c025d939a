/*
 * Represents the bracelet in the nightstand. Start hides it once it has been taken, and hovering
 * shows the hand cursor while input is not over the HUD. A click sets the bracelet-taken flag,
 * resets the cursor, shows the bracelet inventory dialog and hides the object.
 */
using UnityEngine;

public class NightstandBraceletController : MonoBehaviour
{
    public NightstandBraceletController()
    {

    }

	// Use this for initialization
	void Start () 
    {
        // The bedroom scene controller also reads this flag when deciding whether to hide the
        // whole nightstand.
        if (GameManager.Instance.State.IsEllysBedroomNightstandBraceletTaken == true)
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
            GameManager.Instance.State.IsEllysBedroomNightstandBraceletTaken = true;
            GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
            GameManager.Instance.HUD.ShowInventoryDialog(HUDController.InventoryItem.Bracelet);

            gameObject.SetActive(false);
        }
    }
}
