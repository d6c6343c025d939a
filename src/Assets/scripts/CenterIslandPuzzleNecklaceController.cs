/*
 * Acts as the puzzle's reset button: hovering shows a hand cursor and fades in the Reset sprite,
 * leaving fades it out, and a click hides it and calls the scene controller's Reset.
 */
using UnityEngine;

public class CenterIslandPuzzleNecklaceController : MonoBehaviour
{
	public GameObject Reset;
	
	private CenterIslandPuzzleSceneController sceneController;
	
	void Start()
	{
		sceneController = gameObject.transform.parent.FindChild("Background").GetComponent<CenterIslandPuzzleSceneController>();
	}
	
	void Update()
	{
		
	}
	
	private void OnMouseEnter()
	{
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Hand);
		Holoville.HOTween.HOTween.To(Reset.GetComponent<tk2dSprite>(), .5f, new Holoville.HOTween.TweenParms().Prop("color", Color.white));
	}
	
	private void OnMouseExit()
	{
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
		Holoville.HOTween.HOTween.To(Reset.GetComponent<tk2dSprite>(), .5f, new Holoville.HOTween.TweenParms().Prop("color", Color.clear));
	}
	
	private void OnMouseUpAsButton()
	{
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
		Holoville.HOTween.HOTween.To(Reset.GetComponent<tk2dSprite>(), .5f, new Holoville.HOTween.TweenParms().Prop("color", Color.clear));
		// The cursor and sprite are reset before Reset is called, matching the state OnMouseExit
		// would leave.
		sceneController.Reset();
	}
}
