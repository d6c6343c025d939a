/*
 * Clickable weight. The first click sets IsDiscussionHallJupiterWeightTaken, shows the Saturn
 * inventory dialog, reveals the Crystal object and hides itself. Start repeats the same swap on
 * later loads so the taken state persists.
 */
using UnityEngine;

public class DiscussionHallWeightController : MonoBehaviour {
	
	public GameObject Crystal;
	
	void Start () {
		if (GameManager.Instance.State.IsDiscussionHallJupiterWeightTaken)
		{
			// Crystal must be shown before this object is deactivated.
			Crystal.SetActive(true);
			this.gameObject.SetActive(false);
		}
	}
	
	void Update () {
	
	}
	
	void OnMouseEnter()
	{
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Hand);
	}
	
	void OnMouseExit()
	{
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
	}

	void OnMouseUpAsButton()
	{
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
		
		// The guard makes the pickup happen only once even if another click arrives before the
		// object is hidden.
		if (!GameManager.Instance.State.IsDiscussionHallJupiterWeightTaken)
		{
			GameManager.Instance.State.IsDiscussionHallJupiterWeightTaken = true;
			
			GameManager.Instance.HUD.ShowInventoryDialog(HUDController.InventoryItem.Saturn);
			Crystal.SetActive(true);
			this.gameObject.SetActive(false);
		}
	}	
}
