/*
 * A click plays the unfold sound and swaps this half-folded note for NoteUnfolded. While the clock
 * key's taken flag is unset, the same click also reveals ClockKey, so the key appears along with
 * the opened note.
 */
using UnityEngine;

public class TrainStationPlatformBenchNoteFoldedHalfController : MonoBehaviour {

	public GameObject NoteUnfolded;
	public GameObject ClockKey;
	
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
		
		// The taken flag keeps an already collected key from reappearing when the note is unfolded
		// again.
		if (!GameManager.Instance.State.IsTrainStationPlatformBenchClockKeyTaken)
		{
			ClockKey.SetActive(true);
		}

		NoteUnfolded.SetActive(true);
		gameObject.SetActive(false);
	}
}
