/*
 * Shows the magnifier cursor over the cliff city and queues one of two lines on click, chosen by
 * whether the cliff fog has been lifted.
 */
using UnityEngine;

public class CliffCityController : MonoBehaviour {
	
	public CliffCityController ()
	{
	}

	void Start ()
	{
		
	}
	
	void Update ()
	{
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
		
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
		
		if (GameManager.Instance.State.IsCliffFogLifted)
		{ GameManager.Instance.HUD.QueueDialog("Amazing! What secrets does this place hold?"); }
		else
		{ GameManager.Instance.HUD.QueueDialog("The fog is very thick!"); }
	}
}
