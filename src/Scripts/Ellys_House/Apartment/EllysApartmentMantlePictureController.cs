using UnityEngine;

/// <summary>
/// Picture that only shows a dialog line. Its handlers do not check IsInputOverGUI.
/// </summary>
public class EllysApartmentMantlePictureController : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}




    /// <summary>
    /// Handle the mouse enter events for cursor management.
    /// </summary>
    void OnMouseEnter()
    {
        GameManager.Instance.SetActiveCursor(GameManager.CursorType.Magnifier);
    }

    void OnMouseExit()
    {
        GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
    }


    void OnMouseUpAsButton()
    {
        // Every click queues the line again.
        GameManager.Instance.HUD.QueueDialog("I hope he's ok.");
    }
}
