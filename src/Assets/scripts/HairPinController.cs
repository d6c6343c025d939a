using System.Linq;
using UnityEngine;
using Holoville.HOTween;

public class HairPinController : MonoBehaviour 
{
	public HairPinArrowController Arrows;//Tk2dSprite helper that has sprite states set to show arrows pointing to the hairpin's target
	
	public LockPickItemController NormalState;//Controller case for pin in normal state, not glowing
	public LockPickItemController GlowState;//		"       "       "  in glowing state
	
	public BasementWindowSceneController SceneController;//Local reference to scene controller script, for callbacks
	
	public GameObject UpState;//Actual lockpick object to show pointing up
	public GameObject LeftState;//Left version of pick
	public GameObject DownState;//Down version
	public GameObject RightState;//Right version
	
	private bool isSelected;//True if is the user's currently selected hairpick, set by Click
	private bool isActivated;//True if the user has selected a storage locker to bring this pin into (re)activate
	private bool isAnimating;//True if the hairpin is actively moving
	private bool isSuccessStage;//True if the user has successfully unlocked a pin tumbler with this pin and is returning to center

	private Sequence UpSequence;
	private Sequence LeftSequence;
	private Sequence DownSequence;
	private Sequence RightSequence;
	private Sequence SuccessSequence;

	// Use this for initialization
	void Start () 
	{
		//Create the tween sequences
		var temp = new SequenceParms();
		// With AutoKill off the sequences survive their first completion, so they can be restarted
		// and played backwards as often as needed.
		temp.AutoKill(false);
		// The target direction object goes in as parms[0]; DirectionalMoveComplete swaps
		// NormalState for it when the forward move ends.
		temp.OnComplete(DirectionalMoveComplete, LeftState);
		// OnRewinded fires only after PlayBackwards reaches the start, which is the pin's way back
		// to center.
		temp.OnRewinded(DirectionalMoveReverseComplete);
		LeftSequence = new Sequence ( temp );
		
		temp = new SequenceParms();
		temp.AutoKill(false);
		temp.OnComplete(DirectionalMoveComplete, DownState);
		temp.OnRewinded(DirectionalMoveReverseComplete);
		DownSequence = new Sequence ( temp );
		
		temp = new SequenceParms();
		temp.AutoKill(false);
		temp.OnComplete(DirectionalMoveComplete, UpState);
		temp.OnRewinded(DirectionalMoveReverseComplete);
		UpSequence = new Sequence ( temp );
		
		temp = new SequenceParms();
		temp.AutoKill(false);
		temp.OnComplete(DirectionalMoveComplete, RightState);
		temp.OnRewinded(DirectionalMoveReverseComplete);
		RightSequence = new Sequence ( temp );
		
		temp = new SequenceParms();
		temp.AutoKill(false);
		temp.OnComplete(SuccessPlaybackComplete);
		// The success sequence has no rewind handler because it only ever plays forward, through
		// Restart.
		SuccessSequence = new Sequence(temp);
		
		//Using LocalRotate instead of just rotate because its easier to set the center as the 'base' Transform, since the items Transform isn't at the direct center
		LeftSequence.Append (HOTween.To(NormalState.gameObject.transform, 0.2f, new TweenParms().Prop("localRotation", new Vector3(0, 0, 7.7f)).OnComplete(WiggleLockPick)) );
		// Each directional sequence has five 0.2s steps, 1s in all, ending on its last angle, for
		// example 17.2 for left. Each step plays the pick sound once.
		LeftSequence.Append (HOTween.To(NormalState.gameObject.transform, 0.2f, new TweenParms().Prop("localRotation", new Vector3(0, 0, 2.8f)).OnComplete(WiggleLockPick)));
		LeftSequence.Append (HOTween.To(NormalState.gameObject.transform, 0.2f, new TweenParms().Prop("localRotation", new Vector3(0, 0, 11.5f)).OnComplete(WiggleLockPick)));
		LeftSequence.Append (HOTween.To(NormalState.gameObject.transform, 0.2f, new TweenParms().Prop("localRotation", new Vector3(0, 0, 8.1f)).OnComplete(WiggleLockPick)));
		LeftSequence.Append (HOTween.To(NormalState.gameObject.transform, 0.2f, new TweenParms().Prop("localRotation", new Vector3(0, 0, 17.2f)).OnComplete(WiggleLockPick)));
		
		DownSequence.Append (HOTween.To(NormalState.gameObject.transform, 0.2f, new TweenParms().Prop("localRotation", new Vector3(0, 0, 11.9f)).OnComplete(WiggleLockPick)));
		DownSequence.Append (HOTween.To(NormalState.gameObject.transform, 0.2f, new TweenParms().Prop("localRotation", new Vector3(0, 0, 6f)).OnComplete(WiggleLockPick)));
		DownSequence.Append (HOTween.To(NormalState.gameObject.transform, 0.2f, new TweenParms().Prop("localRotation", new Vector3(0, 0, 18.4f)).OnComplete(WiggleLockPick)));
		DownSequence.Append (HOTween.To(NormalState.gameObject.transform, 0.2f, new TweenParms().Prop("localRotation", new Vector3(0, 0, 14.9f)).OnComplete(WiggleLockPick)));
		DownSequence.Append (HOTween.To(NormalState.gameObject.transform, 0.2f, new TweenParms().Prop("localRotation", new Vector3(0, 0, 28.9f)).OnComplete(WiggleLockPick)));
		
		UpSequence.Append (HOTween.To(NormalState.gameObject.transform, 0.2f, new TweenParms().Prop("localRotation", new Vector3(0, 0, -14.8f)).OnComplete(WiggleLockPick)));
		UpSequence.Append (HOTween.To(NormalState.gameObject.transform, 0.2f, new TweenParms().Prop("localRotation", new Vector3(0, 0, -8.3f)).OnComplete(WiggleLockPick)));
		UpSequence.Append (HOTween.To(NormalState.gameObject.transform, 0.2f, new TweenParms().Prop("localRotation", new Vector3(0, 0, -21.8f)).OnComplete(WiggleLockPick)));
		UpSequence.Append (HOTween.To(NormalState.gameObject.transform, 0.2f, new TweenParms().Prop("localRotation", new Vector3(0, 0, -14.9f)).OnComplete(WiggleLockPick)));
		UpSequence.Append (HOTween.To(NormalState.gameObject.transform, 0.2f, new TweenParms().Prop("localRotation", new Vector3(0, 0, -35.1f)).OnComplete(WiggleLockPick)));
		
		RightSequence.Append (HOTween.To(NormalState.gameObject.transform, 0.2f, new TweenParms().Prop("localRotation", new Vector3(0, 0, -11.2f)).OnComplete(WiggleLockPick)));
		RightSequence.Append (HOTween.To(NormalState.gameObject.transform, 0.2f, new TweenParms().Prop("localRotation", new Vector3(0, 0, -7.5f)).OnComplete(WiggleLockPick)));
		RightSequence.Append (HOTween.To(NormalState.gameObject.transform, 0.2f, new TweenParms().Prop("localRotation", new Vector3(0, 0, -18.4f)).OnComplete(WiggleLockPick)));
		RightSequence.Append (HOTween.To(NormalState.gameObject.transform, 0.2f, new TweenParms().Prop("localRotation", new Vector3(0, 0, -15.3f)).OnComplete(WiggleLockPick)));
		RightSequence.Append (HOTween.To(NormalState.gameObject.transform, 0.2f, new TweenParms().Prop("localRotation", new Vector3(0, 0, -27.3f)).OnComplete(WiggleLockPick)));
		
		// The true flag makes these moves relative. The pin goes +6,-18 and then -6,+18, so its
		// net offset is zero and it ends where it started.
		SuccessSequence.Append (HOTween.To(NormalState.gameObject.transform, .5f, new TweenParms().Prop("localPosition", new Vector3(6, -18, 0), true))); 
		SuccessSequence.Append (HOTween.To(NormalState.gameObject.transform, .5f, new TweenParms().Prop("localPosition", new Vector3(-6, 18, 0), true))); 
	}
	
	// Update is called once per frame
	void Update () 
	{
		//Check to see if we're selected, if not then we highlight on mouseover. If mouseover flag is false, then mouse isnt over hairpin.
		//ClickCheck will handle selection if mouse is in glow state and is not selected yet
		if(isActivated && !isAnimating && !isSelected)
		{
			// Hovering and clicking are handled only while the pin is activated, idle and
			// unselected.
			if(NormalState.IsMouseOver)
			{
				GlowState.gameObject.SetActive(true);
				NormalState.gameObject.SetActive(false);
			}
			else if (!GlowState.IsMouseOver)
			{
				NormalState.gameObject.SetActive(true);
				GlowState.gameObject.SetActive(false);
			}
			
			// Clicks are read only from the glow copy, so the pin must be highlighted before it
			// can be selected.
			if(GlowState.CheckClicked()){ Click(); }
		}
	}
	
	private void WiggleLockPick()
	{
		GameManager.Instance.HUD.SoundEffects.Play("BasementWindow_PickLock");
	}

	/// <summary>
	/// This also gets called with no parms; the scene is still re-evaluated in that case.
	/// </summary>
	private void DirectionalMoveComplete(TweenEvent e)
	{
		if(e.parms != null)
		{
			GameObject activeCase = (GameObject)e.parms[0];
			NormalState.gameObject.SetActive(false);
			activeCase.SetActive(true);
		}
		
		SceneController.EvaluateState();
	}
	
	private void DirectionalMoveReverseComplete()
	{
		// On success, the bob plays before the scene is told, so PinToCenterComplete runs once, at
		// the end of SuccessPlaybackComplete.
		if(!isSuccessStage)
		{
			NormalState.Resume();
			
			isAnimating = false;
	
			SceneController.PinToCenterComplete();
		}
		else
		{
			SuccessSequence.Restart();
		}
	}
	
	private void SuccessPlaybackComplete()
	{
		// This Resume pairs with the Pause in MoveHairPin.
		NormalState.Resume();
		isAnimating = false;
		isSuccessStage = false;
		
		SceneController.PinToCenterComplete();
	}
	
	public void Activate()
	{
		isActivated = true;
	}
	
	public void Deselect()
	{
		// Nothing happens unless the glow copy is showing. That keeps repeat calls from
		// MoveHairPin harmless.
		if(GlowState.gameObject.activeSelf)
		{
			NormalState.gameObject.SetActive(true);
			GlowState.gameObject.SetActive(false);
			// This undoes the Pause done in Click.
			GlowState.Resume();
		
			isSelected = false;
			Arrows.HideArrows();
		}
	}
	
	public void MoveBackToCenter(BasementWindowSceneController.ArrowState direction, bool isSuccess)
	{
		
		Debug.Log("MoveBackToCenter: " + direction + " " + isSuccess);
		
		// Must be set before the reverse starts, because the rewind callback reads it.
		isSuccessStage = isSuccess;
			
		// Any other ArrowState starts no sequence, so no completion callback runs and isAnimating
		// stays true.
		switch(direction)
		{
		case BasementWindowSceneController.ArrowState.Up:
			MoveUpReverse();
			break;
		
		case BasementWindowSceneController.ArrowState.Left:
			MoveLeftReverse();
			break;
			
		case BasementWindowSceneController.ArrowState.Down:
			MoveDownReverse();
			break;
			
		case BasementWindowSceneController.ArrowState.Right:
			MoveRightReverse();
			break;
		}
	}
	
	private void MoveUpReverse()
	{
		Debug.Log("MoveUpReverse");
		// The tweens drive NormalState's transform, so it has to be visible again before it
		// rewinds.
		UpState.SetActive(false);
		NormalState.gameObject.SetActive(true);
		
		//Moving from an edge to center
		UpSequence.PlayBackwards();
	}
		
	private void MoveLeftReverse()
	{
		LeftState.SetActive(false);
		NormalState.gameObject.SetActive(true);
		
		//Moving from an edge to center
		LeftSequence.PlayBackwards();
	}
	
	private void MoveDownReverse()
	{
		DownState.SetActive(false);
		NormalState.gameObject.SetActive(true);
		
		//Moving from an edge to center
		DownSequence.PlayBackwards();
	}
	
	private void MoveRightReverse()
	{
		RightState.SetActive(false);
		NormalState.gameObject.SetActive(true);
		
		//Moving from an edge to center
		RightSequence.PlayBackwards();
	}
		
	public void MoveHairPin(BasementWindowSceneController.ArrowState direction)
	{
		// Set first so Update stops swapping hover states during the move.
		isAnimating = true;
		Deselect();
		NormalState.Pause();
		
		switch(direction)
		{
		case BasementWindowSceneController.ArrowState.Up:
			MoveUp();
			break;
		
		case BasementWindowSceneController.ArrowState.Left:
			MoveLeft();
			break;
			
		case BasementWindowSceneController.ArrowState.Down:
			MoveDown();
			break;
			
		case BasementWindowSceneController.ArrowState.Right:
			MoveRight();
			break;
		}
		
		Arrows.HideArrows();
	}
	
	private void MoveUp()
	{
		//moving to the top
		UpSequence.Restart();
	}
	
	private void MoveLeft()
	{
		//moving from the middle to left
		LeftSequence.Restart();
	}
	
	private void MoveDown()
	{
		//moving from the middle to down
		DownSequence.Restart();
	}
	
	private void MoveRight()
	{
		//moving from the middle to right
		RightSequence.Restart();	
	}
	
	private void Click()
	{
		isSelected = true;
		GlowState.Pause();
		SceneController.HairPinClick();
		Arrows.ShowArrows();
	}
	
	private void OnEnable ()
	{
		// Parents are re-enabled here because OnDisable deactivates them.
		NormalState.gameObject.transform.parent.gameObject.SetActive(true);
		NormalState.gameObject.SetActive (true);
		GlowState.gameObject.transform.parent.gameObject.SetActive(true);
	}
	
	private void OnDisable ()
	{
		// Assumes at least three children, each with at least five children of its own; GetChild
		// throws on a missing index.
		for(int i = 0 ; i < 3 ; i++)
		{
			Transform child = base.gameObject.transform.GetChild(i);
			for(int c = 0 ; c < 5 ; c++)
			{
				child.GetChild (c).gameObject.SetActive(false);	
			}
			
			child.gameObject.SetActive(false);
		}
	}
}
