using UnityEngine;

/// <summary>
/// Summary description for UndergroundRoomFrontFirePitController
/// </summary>
public class UndergroundRoomFrontFirePitController : MonoBehaviour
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
        // A click only resets the cursor; no state changes.
        GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
    }
}
