/*
 * Drives one puzzle ball. It fades its four arrows in while the pointer is over the ball or any
 * arrow, shows a link sprite toward an adjacent linked block, and hands moves to the scene
 * controller found on the sibling Background object. Arrow clicks reach Move, the scene controller
 * decides what happens, and GetLegalMoves shows only the arrows whose target cell it accepts.
 * Board y grows downward, so up is y minus one.
 */
using UnityEngine;
using Holoville.HOTween;

public class CenterIslandPuzzleBallController : MonoBehaviour
{
	public GameObject ArrowLeft;
	public GameObject ArrowRight;
	public GameObject ArrowUp;
	public GameObject ArrowDown;
	
	public GameObject LinkLeft;
	public GameObject LinkRight;
	public GameObject LinkUp;
	public GameObject LinkDown;
	
	public Vector2 BoardPosition;
	
	public GameObject LinkedBlock;
	
	private CenterIslandPuzzleSceneController sceneController;
	
	private bool isMouseOverBall = false;
	private bool isMouseOverAny = false;
	
	void Start()
	{
		sceneController = gameObject.transform.parent.FindChild("Background").gameObject.GetComponent<CenterIslandPuzzleSceneController>();
	}
	
	void Update()
	{
		// isMouseOverBall is set by OnMouseOver and cleared here, so it holds only for frames
		// where Unity reported the pointer over the ball; isMouseOverAny makes each fade start
		// once per enter or leave rather than every frame.
		if (isMouseOverBall || ArrowLeft.GetComponent<CenterIslandPuzzleArrowController>().IsMouseOver || ArrowUp.GetComponent<CenterIslandPuzzleArrowController>().IsMouseOver || ArrowRight.GetComponent<CenterIslandPuzzleArrowController>().IsMouseOver || ArrowDown.GetComponent<CenterIslandPuzzleArrowController>().IsMouseOver)
		{
			isMouseOverBall = false;
			if (!isMouseOverAny)
			{
				isMouseOverAny = true;
				Holoville.HOTween.HOTween.To(ArrowLeft.GetComponent<tk2dSprite>(), .5f, new TweenParms().Prop("color", new Color(1f, 1f, 1f, 1f)));
				Holoville.HOTween.HOTween.To(ArrowRight.GetComponent<tk2dSprite>(), .5f, new TweenParms().Prop("color", new Color(1f, 1f, 1f, 1f)));
				Holoville.HOTween.HOTween.To(ArrowUp.GetComponent<tk2dSprite>(), .5f, new TweenParms().Prop("color", new Color(1f, 1f, 1f, 1f)));
				Holoville.HOTween.HOTween.To(ArrowDown.GetComponent<tk2dSprite>(), .5f, new TweenParms().Prop("color", new Color(1f, 1f, 1f, 1f)));
			}
		}
		else if (isMouseOverAny)
		{
			isMouseOverAny = false;
			Holoville.HOTween.HOTween.To(ArrowLeft.GetComponent<tk2dSprite>(), .5f, new TweenParms().Prop("color", new Color(1f, 1f, 1f, 0f)));
			Holoville.HOTween.HOTween.To(ArrowRight.GetComponent<tk2dSprite>(), .5f, new TweenParms().Prop("color", new Color(1f, 1f, 1f, 0f)));
			Holoville.HOTween.HOTween.To(ArrowUp.GetComponent<tk2dSprite>(), .5f, new TweenParms().Prop("color", new Color(1f, 1f, 1f, 0f)));
			Holoville.HOTween.HOTween.To(ArrowDown.GetComponent<tk2dSprite>(), .5f, new TweenParms().Prop("color", new Color(1f, 1f, 1f, 0f)));
		}
	}
	
	public void LinkToBlock(GameObject block)
	{
		LinkedBlock = block;
		
		// Delta is ball minus block, so ball (3,2) and block (2,2) give (1,0) and light the left
		// link; only the first matching axis is used, and a block that is not one cell away lights
		// nothing.
		Vector2 delta = BoardPosition - block.GetComponent<CenterIslandPuzzleBlockController>().BoardPosition;
		
		Debug.Log("LinkToBlock: " + delta);
		
		if (delta.x == 1)
		{
			LinkLeft.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
		}
		else if (delta.x == -1)
		{
			LinkRight.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
		}
		else if (delta.y == 1)
		{
			LinkUp.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
		}
		else if (delta.y == -1)
		{
			LinkDown.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
		}
	}
	
	public void UnlinkFromBlock(GameObject block)
	{
		// Uses the same delta rules as LinkToBlock, so the sprite lit there is the one hidden
		// here.
		LinkedBlock = null;
        
		Vector2 delta = BoardPosition - block.GetComponent<CenterIslandPuzzleBlockController>().BoardPosition;
		
		if (delta.x == 1)
		{
			LinkLeft.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
		}
		else if (delta.x == -1)
		{
			LinkRight.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
		}
		else if (delta.y == 1)
		{
			LinkUp.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
		}
		else if (delta.y == -1)
		{
			LinkDown.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
		}
	}
	
	public void Move(Vector2 direction)
	{
		Debug.Log("Move: " + direction);
		sceneController.MoveBall(gameObject, direction);
	}
	
	/// <summary>
	/// Despite the name it returns nothing; it enables or disables each arrow from the scene
	/// controller's verdict on the neighbouring cell, using (0,-1) for up and (0,1) for down.
	/// </summary>
	public void GetLegalMoves()
	{
		ArrowLeft.SetActive(sceneController.IsLegalMoveForBall(BoardPosition + new Vector2(-1, 0)));
		ArrowUp.SetActive(sceneController.IsLegalMoveForBall(BoardPosition + new Vector2(0, -1)));
		ArrowRight.SetActive(sceneController.IsLegalMoveForBall(BoardPosition + new Vector2(1, 0)));
		ArrowDown.SetActive(sceneController.IsLegalMoveForBall(BoardPosition + new Vector2(0, 1)));
	}
	
	private void OnMouseOver()
	{
		isMouseOverBall = true;
	}
	
	private void OnMouseEnter()
	{
	}
	
	private void OnMouseExit()
	{
	}
	
	private void OnMouseUpAsButton()
	{
	}
}
