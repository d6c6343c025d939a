/*
 * Drives the safe handle, which responds only once the cabinet door is open. A click asks the
 * scene controller whether the dial combination is right. If it is, input is blocked and the
 * handle turns to -90 degrees over 0.6 seconds. If not, the handle jiggles and a dialog line says
 * the combination is wrong.
 */
using Holoville.HOTween;
using UnityEngine;

public class GuardianSuiteSafeSafeHandleController : MonoBehaviour
{	
	private GuardianSuiteSafeSceneController sceneController;
	
    void Start()
    {	
		// Looked up once in Start, so a Background sibling carrying the safe scene controller must
		// exist before the first click.
		sceneController = transform.parent.FindChild("Background").gameObject.GetComponent<GuardianSuiteSafeSceneController>();
    }

    void Update()
    {	
	}
	
	void OnMouseEnter()
	{			
		if(GameManager.Instance.State.IsGuardianSuiteSafeCabinetDoorOpened)
		{
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Hand);
		}
	}
	
	void OnMouseExit()
	{		
		if(GameManager.Instance.State.IsGuardianSuiteSafeCabinetDoorOpened)
		{
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
		}
	}
	
	void OnMouseUpAsButton()
	{		
		if(GameManager.Instance.State.IsGuardianSuiteSafeCabinetDoorOpened)
		{
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
			
			if(sceneController.IsCombinationCorrect(false))
			{
				GameManager.Instance.HUD.BlockInput();
				GameManager.Instance.HUD.SoundEffects.Play("GuardianSuiteSafe_UseLatch");
				// Killing tweens on this transform and zeroing its rotation stop a jiggle from an
				// earlier click from leaving the handle at an offset angle.
				HOTween.Kill(transform);
				transform.localRotation = Quaternion.identity;
				HOTween.To(transform, 0.6f, new TweenParms().Prop("localRotation", new Vector3(0, 0, -90.0f)).Ease(EaseType.Linear));
			}
			else
			{				
				GameManager.Instance.HUD.SoundEffects.Play("TicketBoothClock_InnerDoorUnlocked");	
				HOTween.Kill(transform);
				transform.localRotation = Quaternion.identity;
				// Four yoyo-inverse loops of 0.15 seconds swing the handle to -2.5 degrees and
				// back, about 0.6 seconds in all, before the dialog is queued.
				HOTween.To(transform, 0.15f, new TweenParms().Prop("localRotation", new Vector3(0, 0, -2.5f)).Loops(4, LoopType.YoyoInverse).Ease(EaseType.Linear).OnComplete(delegate() {
						GameManager.Instance.HUD.QueueDialog("The handle isn't budging. The combination must not be right.");
					}));			
			}			
		}
	}
}
