/*
 * Makes a scene object swap the cursor while the mouse is over it and queue its flavor text as HUD
 * dialog when clicked. It uses Unity's mouse callbacks, which need a collider on the object.
 */
using UnityEngine;

public class GenericInteractiveObjectController : MonoBehaviour {

    public string FlavorText;
    public GameManager.CursorType TypeOfCursor = GameManager.CursorType.Magnifier;
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnMouseEnter()
    {
        GameManager.Instance.SetActiveCursor(TypeOfCursor);
    }

    void OnMouseExit()
    {
        GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
    }

    void OnMouseUpAsButton()
    {
        GameManager.Instance.HUD.QueueDialog(FlavorText);
    }
}
