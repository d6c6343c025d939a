/*
 * Lets the player take the card from the sleeping man: a click sets the card-taken flag, plays a
 * sound, shows the Card inventory dialog and hides the object, and Start hides it again on later
 * loads once the flag is set.
 */
using UnityEngine;

public class GuardianSuiteSleepingManCardController : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		if(GameManager.Instance.State.IsGuardianSuiteSleepingManCardTaken)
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
		GameManager.Instance.State.IsGuardianSuiteSleepingManCardTaken = true;
		GameManager.Instance.HUD.SoundEffects.Play("GuardianSuiteSleepingMan_TakeCard");
		GameManager.Instance.HUD.ShowInventoryDialog(HUDController.InventoryItem.Card);		
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);		
		this.gameObject.SetActive(false);
	}
}
