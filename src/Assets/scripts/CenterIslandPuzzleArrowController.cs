/*
 * Tracks whether the pointer is over this arrow, which the parent ball polls each frame to fade
 * all its arrows in, and on click asks that ball to move by Direction.
 */
using UnityEngine;
using Holoville.HOTween;

public class CenterIslandPuzzleArrowController : MonoBehaviour
{
	public Vector2 Direction;
	
	private CenterIslandPuzzleBallController ball;
	
	private bool isMouseOver = false;
	
	void Start()
	{
		ball = gameObject.transform.parent.GetComponent<CenterIslandPuzzleBallController>();
	}
	
	void Update()
	{

	}
	
	public bool IsMouseOver
	{
		get { return isMouseOver; }
	}
	
	private void OnMouseEnter()
	{
		isMouseOver = true;
	}
	
	private void OnMouseExit()
	{
		isMouseOver = false;
	}
	
	private void OnMouseUpAsButton()
	{
		ball.Move(Direction);
	}
}
