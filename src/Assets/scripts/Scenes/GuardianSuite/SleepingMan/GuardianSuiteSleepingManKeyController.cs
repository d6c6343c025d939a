/*
 * Lets the player take the cabinet key from the sleeping man: a click sets the key-taken flag,
 * plays a sound, shows the CabinetKey inventory dialog and hides the object. Start hides it on
 * later loads. That CabinetKey is the item the safe's sliding door consumes.
 */
using UnityEngine;

public class GuardianSuiteSleepingManKeyController : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
        if (GameManager.Instance.State.IsGuardianSuiteSleepingManKeyTaken)
        {
            this.gameObject.SetActive(false);
        }
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	void OnMouseEnter()
	{
        GameManager.Instance.SetActiveCursor(GameManager.CursorType.Hand);	
	}
	
	void OnMouseExit()
	{
        GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
	}
	
	private void OnMouseUpAsButton()
	{
        GameManager.Instance.State.IsGuardianSuiteSleepingManKeyTaken = true;
        GameManager.Instance.HUD.SoundEffects.Play("GuardianSuiteSleepingMan_TakeKey");
		GameManager.Instance.HUD.ShowInventoryDialog(HUDController.InventoryItem.CabinetKey);		
        GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);		
        this.gameObject.SetActive(false);
	}
}
