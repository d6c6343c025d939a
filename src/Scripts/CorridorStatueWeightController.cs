/*
 * Lets the player pick up the weight once it shows: a click records it as taken, shows the Mercury
 * inventory dialog and deactivates the object.
 */
using UnityEngine;

public class CorridorStatueWeightController : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	
	}

	// Update is called once per frame
	void Update ()
	{
	}

	//
	// Events
	// ----------------------------------------------------------------------------
	void OnMouseEnter()
	{	// 3D
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Hand);
	}

	void OnMouseExit()
	{	// 3D
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
	}
	
	void OnMouseUpAsButton()
	{
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);

		// This flag is what the corridor and statue scenes read to hide the weight on later
		// visits.
		GameManager.Instance.State.IsCorridorStatueWeightTaken = true;
		
		GameManager.Instance.HUD.ShowInventoryDialog(HUDController.InventoryItem.Mercury);		

		// Deactivating the object stops any further mouse events, so the pickup runs once.
		gameObject.SetActive(false);
	}
}
