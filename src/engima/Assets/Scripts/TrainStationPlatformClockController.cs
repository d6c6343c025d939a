/*
 * Makes the platform clock inspectable: hovering shows a magnifier, and a click resets the cursor
 * and queues a line urging the player to hurry.
 */
using UnityEngine;

public class TrainStationPlatformClockController : MonoBehaviour {

	void Start ()
	{
	
	}
	
	void Update ()
	{
	
	}
	
	private void OnMouseEnter()
	{
        GameManager.Instance.SetActiveCursor(GameManager.CursorType.Magnifier);
	}

	private void OnMouseExit()
	{
        GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
	}
	
	private void OnMouseUpAsButton()
	{
        GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
        GameManager.Instance.HUD.QueueDialog("I have to hurry before the train leaves.");
	}
}
