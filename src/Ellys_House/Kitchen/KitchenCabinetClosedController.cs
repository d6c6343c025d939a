using UnityEngine;

/// <summary>
/// Click target on the closed cabinet. Its direct parent must carry a KitchenCabinetController.
/// </summary>
public class KitchenCabinetClosedController : MonoBehaviour
{

	// Use this for initialization
	void Start () 
    {
	    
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
        // Hover is ignored while the pointer is over HUD UI, leaving the cursor to the HUD.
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
            // GetComponent on the parent must find the cabinet controller. Without it, this call
            // throws.
            gameObject.transform.parent.GetComponent<KitchenCabinetController>().OpenCabinet();
            GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
        }
    }
}
