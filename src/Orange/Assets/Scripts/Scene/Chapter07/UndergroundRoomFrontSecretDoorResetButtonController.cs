/*
 * Reset button built from two sprites. Pressing shows ResetPressed. Releasing restores the normal
 * sprite and resets the door tiles, unless the Background controller is committing an animation.
 */
using UnityEngine;

/// <summary>
/// Summary description for UndergroundRoomFrontSecretDoorResetButtonController
/// </summary>
public class UndergroundRoomFrontSecretDoorResetButtonController : MonoBehaviour 
{
    public GameObject ResetPressed;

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

    void OnMouseDown()
    {
        ResetPressed.GetComponent<tk2dSprite>().color = Color.white;
        gameObject.GetComponent<tk2dSprite>().color = Color.clear;
    }

    void OnMouseUp()
    {
        // OnMouseUp fires even when the button is released off the collider. If a commit animation
        // is running, the pressed sprite stays shown and nothing is reset.
        if (transform.parent.FindChild("Background").GetComponent<UndergroundRoomFrontSecretDoorSceneController>().IsCommittingAnimation == false)
        {
            ResetPressed.GetComponent<tk2dSprite>().color = Color.clear;
            gameObject.GetComponent<tk2dSprite>().color = Color.white;
            transform.parent.FindChild("Background").GetComponent<UndergroundRoomFrontSecretDoorSceneController>().ResetTiles();
        }
    }

    void OnMouseUpAsButton()
    {
        
    }
}
