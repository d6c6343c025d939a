/*
 * Runs the one-time conductor conversation in the train hallway. Clicking plays an
 * AlphaVideoObject encounter video, and its start and end callbacks hide the conductor and reveal
 * the dining cart and guardian door. The IsTrainHallwayConductorSpokenTo flag is set on click, and
 * Start uses it on later loads to go straight to the after-conversation layout.
 */
using UnityEngine;

public class TrainHallwayConductorController : MonoBehaviour {
	
	public GameObject Conductor;
	public GameObject Cane;
	public GameObject ConductorEncounter;
	public GameObject DiningCart;
	public GameObject GuardianDoor;

	void Start ()
	{
		// Callbacks are assigned before the encounter object is deactivated, so they are already
		// in place when a click calls Play.
		ConductorEncounter.GetComponent<AlphaVideoObject>().VideoStarted = ConductorEncounterStarted;
		ConductorEncounter.GetComponent<AlphaVideoObject>().VideoEnded = ConductorEncounterEnded;
		ConductorEncounter.SetActive(false);
		
		if(!GameManager.Instance.State.IsTrainHallwayConductorSpokenTo)
		{
			DiningCart.SetActive(false);
			GuardianDoor.SetActive(false);
		} else {
			Conductor.SetActive(false);
			gameObject.SetActive(false);
			DiningCart.SetActive(true);
		}
	}
	
	void Update ()
	{
	
	}
	
	private void OnMouseEnter()
	{
        GameManager.Instance.SetActiveCursor(GameManager.CursorType.Speech);
	}
	
	private void OnMouseExit()
	{
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
	}
	
	private void OnMouseUpAsButton()
	{
        // The flag is set before the video plays, so the conductor counts as spoken to as soon as
        // the click happens.
        GameManager.Instance.State.IsTrainHallwayConductorSpokenTo = true;
		
		ConductorEncounter.SetActive(true);
		ConductorEncounter.GetComponent<AlphaVideoObject>().Play();
	}

	#region Video Events
	
	private void ConductorEncounterEnded(AlphaVideoObject a)
	{
		DiningCart.SetActive(true);
		GuardianDoor.SetActive(true);
	}
	
	private void ConductorEncounterStarted(AlphaVideoObject a)
	{		
		Conductor.SetActive(false);
		// Turning off this object's collider stops further clicks from replaying the encounter.
		gameObject.collider.enabled = false;
	}

	#endregion
}
