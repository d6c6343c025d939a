/*
 * One step of unfolding the bench note. A click plays the unfold sound, activates NoteHalf and
 * deactivates this object, so only one fold stage is visible at a time.
 */
using UnityEngine;

public class TrainStationPlatformBenchNoteFoldedQuarterController : MonoBehaviour {

	public GameObject NoteHalf;
	
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	}

	void OnMouseEnter() 
	{
		if (!GameManager.Instance.HUD.IsInputOverGUI)
		{
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Hand);
		}
	}
	
	void OnMouseExit() 
	{
		if (!GameManager.Instance.HUD.IsInputOverGUI)
		{
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
		}
	}
	
	void OnMouseUpAsButton() 
	{
		GameManager.Instance.HUD.SoundEffects.Play("TrainStationPlatform_UnfoldLetter");
		
		NoteHalf.SetActive(true);
		// Deactivating this object hands any further clicks to NoteHalf's own controller.
		gameObject.SetActive(false);
	}
}
