/*
 * Makes the safe's inner ring clickable once the cabinet door is open. Hovering then shows the
 * hand cursor. Each click plays the combo sound and calls TurnInnerRing with 1 on the scene
 * controller held by Background.
 */
using UnityEngine;

public class GuardianSuiteSafeInnerRingController : MonoBehaviour
{	
	public GameObject Background = null;

    void Start()
    {	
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
			GameManager.Instance.HUD.SoundEffects.Play("GuardianSuiteSafe_ChangeCombo");
			Background.GetComponent<GuardianSuiteSafeSceneController>().TurnInnerRing(1);
		}
	}
}
