using UnityEngine;
using System.Collections;

/// <summary>
/// The envelope steps through three clicks: the first opens it, the second takes the bracelet, and
/// the third opens the letter. Any later click does nothing.
/// </summary>
public class LargeEnvelopeController : MonoBehaviour
{
	// Public member data
	public GameObject OpenedLetter;
	
	// Private member data
	private int ClickCount = 0;
	
	/// <summary>
	/// These are found by name in Start, so the envelope needs children named FlapClosed,
	/// FlapOpened, Bracelet and Letter.
	/// </summary>
	private GameObject FlapClosed;
	private GameObject FlapOpened;
	private GameObject Bracelet;
	private GameObject Letter;
	
	// Initialization
	void Start()
	{
		// Find the sprites
		FlapClosed = gameObject.transform.FindChild("FlapClosed").gameObject;
		FlapOpened = gameObject.transform.FindChild("FlapOpened").gameObject;
		Bracelet = gameObject.transform.FindChild("Bracelet").gameObject;
		Letter = gameObject.transform.FindChild("Letter").gameObject;
	}
	
	// Update
	void Update() {}

	// Mouse enters the area of the click target
	void OnMouseEnter()
	{
		if(!GameManager.Instance.HUD.IsInputOverGUI)
		{
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Hand);
		}
	}

	// Mouse leaves the area of the click target
	void OnMouseExit()
	{
		if(!GameManager.Instance.HUD.IsInputOverGUI)
		{
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
		}
	}
	
	// Delays playing the open letter/routine audio
	IEnumerator DelayPlayLetterAudio()
	{
		// The voice line starts 3 s after the letter opens. It plays with ducked audio, which
		// OpenedLetterController restores before leaving.
		yield return new WaitForSeconds(3.0f);
		
		GameManager.Instance.HUD.SoundEffects.PlayWithDuckedAudio("Dock_ReadingLetter");
	}
	
	// Mouse clicked
	void OnMouseUpAsButton()
	{
		if(!GameManager.Instance.HUD.IsInputOverGUI)
		{
			// ClickCount rises after every accepted click, including the default case, so each
			// step runs exactly once.
			switch(ClickCount)
			{
				// First submission, open the envelope
				case 0:
					
					// Swap out envelope flap sprite
					FlapClosed.SetActive(false);
					FlapOpened.SetActive(true);		
						
					// Show the bracelet and letter
					Bracelet.SetActive(true);
					Letter.SetActive(true);
				
					// Slide the bracelet and letter up
					Holoville.HOTween.HOTween.To(Bracelet.transform, 0.5f, new Holoville.HOTween.TweenParms().Prop("localPosition", new Vector3(-20.0f, 30.0f, 0.0f), true).Delay(0.5f));
					// The moves are relative: the bracelet moves by (-20, 30) after 0.5 s and the
					// letter by (0, 35) after 0.2 s. They would stack if run twice, which
					// ClickCount prevents.
					Holoville.HOTween.HOTween.To(Letter.transform, 0.5f, new Holoville.HOTween.TweenParms().Prop("localPosition", new Vector3(0.0f, 35.0f, 0.0f), true).Delay(0.2f));
					
					// Play the envelope opening sound effect
					GameManager.Instance.HUD.SoundEffects.Play("Dock_LetterSliding");
				break;
				
				// Second submission, collect the bracelet
				case 1:
					// The parent must have an HOScene component.
					transform.parent.gameObject.GetComponent<HOScene>().AddContentToJournal(Bracelet);
					GameManager.Instance.State.IsIntroductionBraceletReceived = true;
				
					// Queue up the dialog once the bracelet has been picked up
					GameManager.Instance.HUD.QueueDialog("My bracelet. I remember this old thing.");
				break;
				
				// Third/last submission, expand the letter
				case 2:
					Letter.SetActive(false);
			
					// Play the letter opening sound effect
					GameManager.Instance.HUD.SoundEffects.Play("Dock_OpenLetter");

					// Keep track that this happened
					GameManager.Instance.State.IsIntroductionLetterReceived = true;
				
					// Display the opened letter.
					OpenedLetter.SetActive(true);

					// Start playing the voice acting script
					StartCoroutine(DelayPlayLetterAudio());

					// Add to full screen script to message frame
					GameManager.Instance.HUD.MovieFramePanel.SetActive(true);
					GameManager.Instance.HUD.MovieFramePanel.GetComponent<MovieFrameController>().ShowFullScreenScript();
				break;
				
				// Once the letter has been opened, further clicks are ignored.
				default:
				break;
			}
			
			// Increment the click count
			ClickCount++;
		}
	}
}
