/*
 * Plays the atrium video once when the character is clicked, then enables DeckB, UpperHallway,
 * Lounge, Bowl and Table. Start registers the video callbacks and hides the video object. The
 * click sets IsAtriumHenryCutsceneComplete before playing, so later clicks do nothing. When the
 * video starts this clickable object hides itself, and when it ends the journal entry is scheduled
 * through AtriumSceneController.
 */
using UnityEngine;

public class AtriumHenryController : MonoBehaviour {

	public GameObject HenryInAtrium;

	public GameObject DeckB;
	public GameObject UpperHallway;
	public GameObject Lounge;
	public GameObject Bowl;
	public GameObject Table;

	// Use this for initialization
	void Start () {
		HenryInAtrium.GetComponent<AlphaVideoObject>().VideoStarted = HenryVideoStarted;
		HenryInAtrium.GetComponent<AlphaVideoObject>().VideoEnded = HenryVideoEnded;
		HenryInAtrium.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnMouseEnter ()
	{
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Speech);
	}

	void OnMouseExit ()
	{
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
	}

	void OnMouseUpAsButton ()
	{
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
		
		if(GameManager.Instance.State.IsAtriumHenryCutsceneComplete == false) {
			GameManager.Instance.State.IsAtriumHenryCutsceneComplete = true;
			HenryInAtrium.SetActive(true);
			HenryInAtrium.GetComponent<AlphaVideoObject>().Play();
		}
	}

	void HenryVideoStarted(AlphaVideoObject a) {
		gameObject.SetActive(false);
	}

	void HenryVideoEnded(AlphaVideoObject a) {
        transform.parent.GetComponentInChildren<AtriumSceneController>().ShowHenryJournal();
        DeckB.SetActive(true);
		UpperHallway.SetActive(true);
		Lounge.SetActive(true);
		Bowl.SetActive(true);
		Table.SetActive(true);
	}
}
