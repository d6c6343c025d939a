using UnityEngine;

/// <summary>
/// Inspect-only spot: magnifier cursor on hover and one dialog line on click. It changes no game
/// state.
/// </summary>
public class IntroductionBasementDoorLockController : MonoBehaviour
{
	// Use this for initialization
	void Start()
	{
	}

	// Update is called once per frame..
	void Update()
	{
	}
	
	// Unity3D methods..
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
		// Reset cursor..
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);		

		// Display text..
		GameManager.Instance.HUD.QueueDialog("Escaping this way will lead me back to my captors.");
	}
}
