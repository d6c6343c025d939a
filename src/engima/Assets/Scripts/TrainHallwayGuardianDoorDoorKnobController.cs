/*
 * Builds a shake sequence for the guardian's door knob in Start. A click resets the cursor,
 * assigns the C2EnterTheSuite task if it is still unassigned, and queues a line saying the door is
 * locked.
 */
using UnityEngine;
using Holoville.HOTween;

public class TrainHallwayGuardianDoorDoorKnobController : MonoBehaviour {
	
	private Sequence DoorKnobShake;
	
	void Start ()
	{
		SequenceParms SequenceParameters = new SequenceParms();
		SequenceParameters.Loops(3, LoopType.Restart);
		SequenceParameters.AutoKill(false);
		// AutoKill(false) keeps the sequence alive after it finishes so it can be played again;
		// each of its 3 loops restarts from the beginning.
		DoorKnobShake = new Sequence(SequenceParameters);
		// The offsets are relative (true): +5, -10, +5 on x and y add up to zero, so each 0.3 s
		// loop ends where the knob started.
		DoorKnobShake.Append(HOTween.To(transform, 0.1f, new TweenParms().Prop("localPosition", new Vector3(5f,5f,0), true)));
		DoorKnobShake.Append(HOTween.To(transform, 0.1f, new TweenParms().Prop("localPosition", new Vector3(-10f,-10f,0), true)));
		DoorKnobShake.Append(HOTween.To(transform, 0.1f, new TweenParms().Prop("localPosition", new Vector3(5f,5f,0), true)));
	}
	
	void Update ()
	{
	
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
		
        // The task is shown only while it is Unassigned, so repeated clicks do not show it again.
        if (GameManager.Instance.State.TaskData[TaskPanelController.Task.C2EnterTheSuite] == GameState.TaskState.Unassigned)
        {
            GameManager.Instance.HUD.ShowTask(TaskPanelController.Task.C2EnterTheSuite);
		}
		
        GameManager.Instance.HUD.QueueDialog("This door seems locked. I also don't want to attract any attention.");
	}
}
