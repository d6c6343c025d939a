using UnityEngine;
using System.Collections;

/// <summary>
/// Full-screen letter. Clicking it files the letter in the journal, stops the car and moves on to
/// the bathroom.
/// </summary>
public class OpenedLetterController : MonoBehaviour
{
	// Public member data
	public GameObject DestinationScene;
	/// <summary>
	/// DockSceneController.ItemAdded assigns this. It must be set before the letter is clicked,
	/// because NavigateToBathroom calls Kill on it.
	/// </summary>
	public Holoville.HOTween.Tweener CarTween;
	
	// Initialization
	void Start() {}
	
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
	
	// Transitions to the next scene.
	IEnumerator NavigateToBathroom()
	{
		// Navigation waits 1.25 s. The medicine cabinet flag is set before BeginNavigation so that
		// it is already true when the bathroom is entered.
		yield return new WaitForSeconds(1.25f);
				
		// Restore the volume to the non-ducked version.
		GameManager.Instance.HUD.SoundEffects.UnduckAudio();
		
		// We know that we will be queueing up the speech bubble before going to the bathroom.  Set
		// that queue up speech action here, then call the context sensitive navigate.
		GameManager.Instance.State.IsIntroductionMedicineCabinetQueued = true;
			
		// Get the scene controller of the destination gameobject
		HOScene scene = DestinationScene.GetComponent<HOScene>();
				
		// Create a transition context
		NavigationContext navContext = new NavigationContext();
		navContext.DestinationScene = scene;
		navContext.TransitionType = NavigationContext.NavigationTransition.FadeFromBlack;
			
		// Stop the car from animating
		CarTween.Kill();
			
		// Hide this element
		gameObject.SetActive(false);
			
		// Begin the navigation
		GameManager.Instance.BeginNavigation(navContext);
		
		// Reset the cursor
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
	}
	
	// Mouse clicked
	void OnMouseUpAsButton()
	{
		if(!GameManager.Instance.HUD.IsInputOverGUI)
		{
			// Stop playing the letter audio
			GameManager.Instance.HUD.SoundEffects.Stop("Dock_ReadingLetter");
			
			// Remove the full screen message frame
			GameManager.Instance.HUD.MovieFramePanel.SetActive(false);
			
			// Add the letter to the players journal
			transform.parent.gameObject.GetComponent<HOScene>().AddContentToJournal(gameObject);
		
			// Navigate to the bathroom
			StartCoroutine(NavigateToBathroom());
		}
	}
}
