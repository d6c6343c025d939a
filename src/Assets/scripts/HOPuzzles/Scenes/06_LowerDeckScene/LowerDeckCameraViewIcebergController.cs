/*
 * A look-only hotspot for the iceberg. Hovering shows the magnifier cursor, and a click resets the
 * cursor and queues one line of dialogue. There is no item check and no state change.
 */
using UnityEngine;

public class LowerDeckCameraViewIcebergController : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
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
		GameManager.Instance.HUD.QueueDialog("The iceberg is so beautiful in the water!");
	}
}
