using UnityEngine;

/// <summary>
/// Summary description for TownCenterTinderTinderController
/// </summary>
public class TownCenterTinderTinderController : MonoBehaviour
{

	// Use this for initialization
	void Start ()
    {

	}
	
	// Update is called once per frame
	void Update ()
    {
	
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

        // Set before the object hides, so the scene's Navigate keeps the tinder and its nav hidden
        // on later visits.
        GameManager.Instance.State.IsTownCenterTinderTinderTaken = true;
        GameManager.Instance.HUD.ShowInventoryDialog(HUDController.InventoryItem.Tinder);
        gameObject.SetActive(false);
    }
}
