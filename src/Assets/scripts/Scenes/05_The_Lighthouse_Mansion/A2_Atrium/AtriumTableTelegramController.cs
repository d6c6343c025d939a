/*
 * Makes the telegram inspectable: hovering shows the magnifier cursor, and a click queues a short
 * dialog line and resets the cursor without changing any state.
 */
using UnityEngine;

public class AtriumTableTelegramController : MonoBehaviour {


	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnMouseEnter ()
	{
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Magnifier);
	}

	void OnMouseExit ()
	{
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
	}

	void OnMouseUpAsButton ()
	{
        GameManager.Instance.HUD.QueueDialog("Interesting...");
        GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
    }
}
