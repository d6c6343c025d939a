/*
 * Plays Thomas's speech cutscene once. Start hooks the video's start and end callbacks and hides
 * the video, and a click sets the viewed flag and plays it. The start callback hides Thomas; the
 * end callback shows the next task and the hallway's navigation targets.
 */
using UnityEngine;

public class UpperDeckHallwayThomasController : MonoBehaviour {
	
	/**
	 * The video object of the Thomas speech cut scene
	 */
	public GameObject ThomasSpeech;
	
	public GameObject Atrium;
	public GameObject Plant;
	public GameObject Library;
	public GameObject PoolRoom;
	public GameObject GuardianSuite;
	
	// Use this for initialization
	void Start () {
		ThomasSpeech.GetComponent<AlphaVideoObject>().VideoStarted = ThomasVideoStarted;
		ThomasSpeech.GetComponent<AlphaVideoObject>().VideoEnded = ThomasVideoEnded;
		
		ThomasSpeech.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {}
	
	void OnMouseEnter() {
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Speech);
	}
	
	void OnMouseExit() {
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
	}
	
	void OnMouseUpAsButton() {
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
		
		// Setting the flag before playing makes later clicks do nothing. It also lets
		// UpperDeckHallwaySceneController restore the post-cutscene layout.
		if(!GameManager.Instance.State.IsUpperDeckHallwayThomasCutsceneViewed) {
			GameManager.Instance.State.IsUpperDeckHallwayThomasCutsceneViewed = true;
			ThomasSpeech.SetActive(true);
			ThomasSpeech.GetComponent<AlphaVideoObject>().Play();
		} //end if
	} //end OnMouseUpAsButton
	
	void ThomasVideoStarted(AlphaVideoObject a) {
		// Hides the clickable Thomas as soon as the video starts.
		this.gameObject.SetActive(false);
	}
	
	void ThomasVideoEnded(AlphaVideoObject a) {
		GameManager.Instance.HUD.ShowTask(TaskPanelController.Task.C4EnterTheSuite);
		Atrium.SetActive(true);
		Plant.SetActive(true);
		PoolRoom.SetActive(true);
		Library.SetActive(true);
		GuardianSuite.SetActive(true);
	}
}
