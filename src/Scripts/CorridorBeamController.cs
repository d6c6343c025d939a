/*
 * Shows the magnifier cursor over the corridor beam and queues one fixed line when it is clicked.
 */
using UnityEngine;

public class CorridorBeamController : MonoBehaviour {
	
	public CorridorBeamController ()
	{
	}
	
	void Start ()
	{
		
	}
	
	void Update ()
	{

	}
	
	void OnMouseEnter ()
	{	// 2D
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Magnifier);
	}
	
	void OnMouseExit ()
	{	// 2D
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
	}
	
	void OnMouseUpAsButton ()
	{
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);

		GameManager.Instance.HUD.QueueDialog("That beam of light is so fascinating!");
	}
}
