/*
 * Clicking with the magnifier records the engraving as read, adds the scene's journal content and
 * shows the player's remark. The object then disables itself, so it can be read only once.
 */
using UnityEngine;

/// <summary>
/// Summary description for UndergroundRoomFrontEngravingController
/// </summary>
public class UndergroundRoomFrontEngravingController : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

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
        GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);

        GameManager.Instance.State.IsUndergroundRoomFrontEngravingRead = true;
        // The read flag is written before the journal update.
        transform.parent.GetComponent<HOScene>().AddContentToJournal();

        GameManager.Instance.HUD.QueueDialog("This Atlantean writing is curious, I'll note it down.");

        gameObject.SetActive(false);
    }
}
