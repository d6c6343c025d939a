/*
 * Controls one cave puzzle step, which sinks in stages as it is pressed correctly. Reset is called
 * from the scene controller's ResetPuzzle. It finds that controller and the Lights child, records
 * the step's resting position on first use, and eases the step back there. A click asks the
 * controller whether this was the right step; if it was, the step drops one stage. Either way the
 * controller then checks for a full solution.
 */
using Holoville.HOTween;
using UnityEngine;

public class CaveStepController : MonoBehaviour
{
public int Step;

public int Stage;

private CaveSceneController sceneController;

private GameObject lights;

private int defaultStage;

/// <summary>
/// StepStage1 is an absolute resting position captured in Reset. Stages 2 to 4 are applied as
/// relative downward moves.
/// </summary>
private Vector3 StepStage1 = Vector3.zero;

private Vector3 StepStage2 = new Vector3(0f, -10f, 0f);

private Vector3 StepStage3 = new Vector3(0f, -20f, 0f);

private Vector3 StepStage4 = new Vector3(0f, -500f, 0f);

private void Start()
{
}

private void Update()
{
}

public void Reset()
{
	Debug.Log(base.gameObject.name + " reset");
	this.sceneController = base.gameObject.transform.parent.FindChild("Background").gameObject.GetComponent<CaveSceneController>();
	this.lights = base.gameObject.transform.FindChild("Lights").gameObject;
	// A zero value marks a position not yet captured, so the first Reset records both the position
	// and the Stage set in the scene.
	if (this.StepStage1 == Vector3.zero)
	{
		this.StepStage1 = base.gameObject.transform.localPosition;
		this.defaultStage = this.Stage;
	}
	this.Stage = this.defaultStage;
	// The collider stays off until the tween's OnComplete runs, so the step cannot be pressed
	// while it moves back.
	base.gameObject.collider.enabled = false;
	Holoville.HOTween.HOTween.Kill(base.gameObject.transform);
	Holoville.HOTween.HOTween.To(base.gameObject.transform, 2f, new Holoville.HOTween.TweenParms().Prop("localPosition", this.StepStage1, false).OnComplete(new Holoville.HOTween.Core.TweenDelegate.TweenCallback(this.AnimationComplete)));
	Holoville.HOTween.HOTween.Kill(this.lights.GetComponent<tk2dSprite>());
	Holoville.HOTween.HOTween.To(this.lights.GetComponent<tk2dSprite>(), 1f, new Holoville.HOTween.TweenParms().Prop("color", Color.clear, false));
}

private void AnimationComplete()
{
	base.gameObject.collider.enabled = true;
}

private void OnMouseEnter()
{
	GameManager.Instance.SetActiveCursor(GameManager.CursorType.Hand);
}

private void OnMouseExit()
{
	GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
}

private void OnMouseUpAsButton()
{
	GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
	bool isRightStep = this.sceneController.StepOnStep(base.gameObject);
	if (isRightStep)
	{
		Holoville.HOTween.HOTween.Kill(base.gameObject.transform);
		Holoville.HOTween.HOTween.Complete(this.lights.GetComponent<tk2dSprite>());
		base.gameObject.collider.enabled = false;
		// A step that starts at Stage s takes 4 - s correct presses to sink away. The stage 4
		// tween has no OnComplete, so that step's collider stays off.
		this.Stage++;
		if (this.Stage == 2)
		{
			Holoville.HOTween.HOTween.To(base.gameObject.transform, 1f, new Holoville.HOTween.TweenParms().Prop("localPosition", this.StepStage2, true).OnComplete(new Holoville.HOTween.Core.TweenDelegate.TweenCallback(this.AnimationComplete)));
			Holoville.HOTween.HOTween.To(this.lights.GetComponent<tk2dSprite>(), 1f, new Holoville.HOTween.TweenParms().Prop("color", new Color(1f, 1f, 1f, 0.5f), false));
		}
		else if (this.Stage == 3)
		{
			Holoville.HOTween.HOTween.To(base.gameObject.transform, 1f, new Holoville.HOTween.TweenParms().Prop("localPosition", this.StepStage3, true).OnComplete(new Holoville.HOTween.Core.TweenDelegate.TweenCallback(this.AnimationComplete)));
			Holoville.HOTween.HOTween.To(this.lights.GetComponent<tk2dSprite>(), 1f, new Holoville.HOTween.TweenParms().Prop("color", Color.white, false));
		}
		else if (this.Stage == 4)
		{
			Holoville.HOTween.HOTween.To(base.gameObject.transform, 5f, new Holoville.HOTween.TweenParms().Prop("localPosition", this.StepStage4, true));
		}
		else
		{
			Debug.LogError("Invalid state");
		}
	}
	this.sceneController.CheckSolution(false);
}
}
