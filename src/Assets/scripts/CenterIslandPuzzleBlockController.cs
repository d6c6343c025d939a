/*
 * Lets the player link or unlink one puzzle block by clicking it while the puzzle is unfinished.
 * Link state lives in IsLinked, the scene controller is told of each change, and the Link and
 * Unlink sprites cross-fade to show the current state; IsLinkable is set from outside.
 */
using UnityEngine;
using Holoville.HOTween;

public class CenterIslandPuzzleBlockController : MonoBehaviour
{
	public GameObject Box;
	public GameObject Link;
	public GameObject Unlink;
	
	public Vector2 BoardPosition;
	
	private bool isLinkable = false;
	private bool isLinked = false;
	
	private CenterIslandPuzzleSceneController sceneController;
	
	void Start()
	{
		sceneController = gameObject.transform.parent.FindChild("Background").gameObject.GetComponent<CenterIslandPuzzleSceneController>();
	}
	
	void Update()
	{

	}
	
	public bool IsLinkable
	{
		set { isLinkable = value; }
		get { return isLinkable; }
	}
	
	public bool IsLinked
	{
		set { isLinked = value; }
		get { return isLinked; }
	}
	
	public void RemoveLink()
	{
		// Does nothing when not linked, so calling it twice notifies the scene controller only
		// once; the flag is cleared before the scene controller is told.
		if (IsLinked)
		{
			IsLinked = false;
			sceneController.UnlinkFromBall(this.gameObject);
			Holoville.HOTween.HOTween.To(Unlink.GetComponent<tk2dSprite>(), .5f, new TweenParms().Prop("color", new Color(1f, 1f, 1f, 1f)));
			Holoville.HOTween.HOTween.To(Link.GetComponent<tk2dSprite>(), .5f, new TweenParms().Prop("color", new Color(1f, 1f, 1f, 0f)));
		}
	}
	
	private void OnMouseEnter()
	{
		if (!GameManager.Instance.State.IsCenterIslandPuzzleCompleted && IsLinkable)
		{
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Hand);
			Holoville.HOTween.HOTween.To(Box.GetComponent<tk2dSprite>(), .5f, new TweenParms().Prop("color", new Color(1f, 1f, 1f, 1f)));
		}
	}
	
	private void OnMouseExit()
	{
		// Unlike OnMouseEnter, this does not check IsLinkable, so leaving any block resets the
		// cursor and fades its box out.
		if (!GameManager.Instance.State.IsCenterIslandPuzzleCompleted)
		{
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
			Holoville.HOTween.HOTween.To(Box.GetComponent<tk2dSprite>(), .5f, new TweenParms().Prop("color", new Color(1f, 1f, 1f, 0f)));
		}
	}
	
	private void OnMouseUpAsButton()
	{
		if (!GameManager.Instance.State.IsCenterIslandPuzzleCompleted)
		{
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
			// A click on a linked block unlinks it; otherwise it links only if the block is
			// linkable.
			if (IsLinked)
			{
				RemoveLink();
			}
			else if (IsLinkable)
			{
				IsLinked = true;
				sceneController.LinkBlockToBall(this.gameObject);
				Holoville.HOTween.HOTween.To(Unlink.GetComponent<tk2dSprite>(), .5f, new TweenParms().Prop("color", new Color(1f, 1f, 1f, 0f)));
				Holoville.HOTween.HOTween.To(Link.GetComponent<tk2dSprite>(), .5f, new TweenParms().Prop("color", new Color(1f, 1f, 1f, 1f)));
			}
		}
	}
}
