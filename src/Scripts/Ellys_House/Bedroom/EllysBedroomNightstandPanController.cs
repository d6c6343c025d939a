/*
 * Controls the glue pan on the nightstand together with a separate glue object assigned in Glue.
 * Both stay visible until the pan is taken. Taking it marks the pan as taken in game state, shows
 * the solid-glue inventory dialog and hides both objects. Start hides them again when the flag is
 * already set.
 */
using UnityEngine;

public class EllysBedroomNightstandPanController : MonoBehaviour
{
    public GameObject Glue;

    public EllysBedroomNightstandPanController()
    {

    }

	// Use this for initialization
	void Start () 
    {
        if (GameManager.Instance.State.IsEllysBedroomNightstandGluePanTaken == true)
        {
            // Glue is a separate object, so it must be hidden explicitly along with this one.
            Glue.SetActive(false);
            gameObject.SetActive(false);
        }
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
            GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
            GameManager.Instance.State.IsEllysBedroomNightstandGluePanTaken = true;
            GameManager.Instance.HUD.ShowInventoryDialog(HUDController.InventoryItem.GlueSolid);

            Glue.SetActive(false);
            gameObject.SetActive(false);
        }
    }
}
