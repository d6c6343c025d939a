using UnityEngine;

public class CliffViewLookDownController : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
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

	/// <summary>
	/// This is inspect-only. It shows a line and changes no state.
	/// </summary>
	void OnMouseUpAsButton ()
	{
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);

		GameManager.Instance.HUD.QueueDialog("What a long way down!");
	}
}
