using UnityEngine;
using Holoville.HOTween;

/// <summary>
/// Shakes the basement door knob when clicked, then queues a line saying the door is locked.
/// </summary>
public class DoorKnobBasementDoorController : MonoBehaviour
{
	// Variables..
	private SequenceParms sequenceParms;
	private Sequence animationSequence;

	// Use this for initialization
	void Start()
	{
		// Call methods..
		InitializeDoorKnobTween();
	}

	// Builds the door knob shake sequence..
	void InitializeDoorKnobTween()
	{
		// First, create default tween parameters..
		sequenceParms = new SequenceParms();
		// Not auto-killed, so the same sequence can be rewound and played again on every click.
		sequenceParms.AutoKill(false);
		sequenceParms.OnComplete(DoorKnobAnimationComplete);
		// Four loops of a 0.3 s out-and-back shake take about 1.2 s before OnComplete runs.
		sequenceParms.Loops(4);

		// Create the anim sequence..
		animationSequence = new Sequence(sequenceParms);
		
		// Create parameters..
		Vector3 oldPos = gameObject.transform.localPosition;
		
		// Create parameters..
		TweenParms parms1 = new TweenParms();
		// The offset is taken from the position captured at build time, and parms2 returns to it,
		// so each loop ends where it began.
		parms1.Prop("localPosition", new Vector3(oldPos.x + 5, oldPos.y + 5, oldPos.z));
		parms1.AutoKill(false);
		TweenParms parms2 = new TweenParms();
		parms2.Prop("localPosition", oldPos);
		parms2.AutoKill(false);
		
		// Append the shake tweens..
		animationSequence.Append(HOTween.To(gameObject.transform, .15f, parms1));
		animationSequence.Append(HOTween.To(gameObject.transform, .15f, parms2));
	}
	
	/// <summary>
	/// The rewind puts the sequence back at its start, so the next Play runs all four loops again.
	/// </summary>
	void DoorKnobAnimationComplete()
	{
		// Show destination information..
		GameManager.Instance.HUD.QueueDialog("It is locked.  It sounds like my captors are on the other side.");
		
		// Rewind the sequence..
		animationSequence.Rewind();
	}
	
	// Update is called once per frame..
	void Update()
	{
	}
	
	// Unity3D methods..
	void OnMouseEnter()
	{
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Hand);
	}
	
	void OnMouseExit()
	{
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
	}
	
	/// <summary>
	/// A click during a shake first jumps the running sequence to its end, then plays it again.
	/// </summary>
	void OnMouseUpAsButton()
	{
		// Check to see if sequence is tweening..
		if (animationSequence.IsTweening(animationSequence) == true)
		{
			// Jump to the end..
			animationSequence.Complete();
		}

		// Start the animation..
		animationSequence.Play();
		
		// Play sound..
		GameManager.Instance.HUD.SoundEffects.Play("BasementDoor_ShakeKnob");	}
}
