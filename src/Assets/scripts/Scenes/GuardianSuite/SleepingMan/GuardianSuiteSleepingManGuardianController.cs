/*
 * Makes the sleeping man clickable until his card is taken. A click sets the observed flag, plays
 * the coat sound and reveals both masks, both panels and the card, then turns off this collider so
 * the reveal can't repeat.
 */
using UnityEngine;

public class GuardianSuiteSleepingManGuardianController : MonoBehaviour
{
	public GameObject LeftMask;
	public GameObject LeftPanel;
	public GameObject RightMask;
	public GameObject RightPanel;
	public GameObject Card;
	
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	void OnMouseEnter ()
	{
        // Each handler returns early while input is over the GUI, so hover and clicks don't act
        // through HUD elements.
        if (GameManager.Instance.HUD.IsInputOverGUI) return;

		if(!GameManager.Instance.State.IsGuardianSuiteSleepingManCardTaken)
		{
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Hand);		
		}		
	}
	
	private void OnMouseExit ()
	{
        if (GameManager.Instance.HUD.IsInputOverGUI) return;

		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
	}
	
	private void OnMouseUpAsButton()
	{
        if (GameManager.Instance.HUD.IsInputOverGUI) return;

		if(!GameManager.Instance.State.IsGuardianSuiteSleepingManCardTaken)
		{
			GameManager.Instance.State.IsGuardianSuiteSleepingManObserved = true;
			GameManager.Instance.HUD.SoundEffects.Play("GuardianSuiteSleepingMan_OpenCoat");
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
			LeftMask.SetActive(true);
			LeftPanel.SetActive(true);
			RightMask.SetActive(true);
			RightPanel.SetActive(true);
			Card.SetActive(true);
			this.gameObject.collider.enabled = false;
			
		}
	}
}
