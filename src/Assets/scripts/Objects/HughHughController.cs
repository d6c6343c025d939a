using UnityEngine;
using System.Collections;

/// <summary>
/// Hugh's sprite and his four cutscenes. Each cutscene hides the sprite while it plays and restores
/// it afterwards. isCutscenePlaying blocks clicks and GiveMirror in the meantime.
/// </summary>
public class HughHughController : MonoBehaviour {
	public GameObject YachtGame;
	public GameObject HughGiveDie;
	public GameObject HughGivesMirror;
	public GameObject HughMeetElly;
	public GameObject HughTryAgain;
	private bool isCutscenePlaying;
	private TransitionCameraController TransitionCamera;
	private bool tryAgainCutscenePlayed;
	
	// Use this for initialization
	void Start () {
		// Root-level lookup: a root object named TransitionCamera must exist or Start throws.
		this.TransitionCamera = this.gameObject.transform.Find ("/TransitionCamera").GetComponent<TransitionCameraController> ();
		
		// HughGiveDie
		this.HughGiveDie.GetComponent<AlphaVideoObject> ().VideoStarted = this.HughGiveDieVideoStarted;
		this.HughGiveDie.GetComponent<AlphaVideoObject> ().VideoEnded = this.HughGiveDieVideoEnded;
		// Each video object stays inactive until its cutscene starts, and is activated right
		// before Play.
		this.HughGiveDie.SetActive (false);
		
		// HughGivesMirror
		this.HughGivesMirror.GetComponent<AlphaVideoObject> ().VideoStarted = this.HughGivesMirrorVideoStarted;
		this.HughGivesMirror.GetComponent<AlphaVideoObject> ().VideoEnded = this.HughGivesMirrorVideoEnded;
		this.HughGivesMirror.SetActive (false);

		// HughMeetElly
		this.HughMeetElly.GetComponent<AlphaVideoObject> ().VideoStarted = this.HughMeetEllyVideoStarted;
		this.HughMeetElly.GetComponent<AlphaVideoObject> ().VideoEnded = this.HughMeetEllyVideoEnded;
		this.HughMeetElly.SetActive (false);
		
		// HughTryAgain
		this.HughTryAgain.GetComponent<AlphaVideoObject> ().VideoStarted = this.HughTryAgainVideoStarted;
		this.HughTryAgain.GetComponent<AlphaVideoObject> ().VideoEnded = this.HughTryAgainVideoEnded;
		this.HughTryAgain.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {		
	}
	
	/// <summary>
	/// Changes state when the hugh give die video starts
	/// </summary>
	/// <param name="a">AlphaVideoObject</param>
	private void HughGiveDieVideoStarted (AlphaVideoObject a)
	{
		this.isCutscenePlaying = true;
		// Color.clear makes the sprite invisible, so only the video shows Hugh.
		this.gameObject.GetComponent<tk2dSprite> ().color = Color.clear;
	}

	/// <summary>
	/// Changes state after the hugh give die video plays
	/// </summary>
	/// <param name="a">AlphaVideoObject</param>
	private void HughGiveDieVideoEnded (AlphaVideoObject a)
	{
		this.isCutscenePlaying = false;
		this.gameObject.GetComponent<tk2dSprite> ().color = Color.white;
		// Giving the die leads straight into the yacht game.
		this.PlayYacht ();
	}
	
	/// <summary>
	/// Changes state when the Hugh gives mirror video starts
	/// </summary>
	/// <param name="a">AlphaVideoObject</param>
	private void HughGivesMirrorVideoStarted (AlphaVideoObject a)
	{
		this.isCutscenePlaying = true;
		this.gameObject.GetComponent<tk2dSprite> ().color = Color.clear;
	}
	
	/// <summary>
	/// Changes state after the Hugh gives mirror video plays
	/// </summary>
	/// <param name="a">AlphaVideoObject</param>
	private void HughGivesMirrorVideoEnded (AlphaVideoObject a)
	{
		
		this.isCutscenePlaying = false;
		this.gameObject.GetComponent<tk2dSprite> ().color = Color.white;
		GameManager.Instance.State.IsLoungeGoldenMirrorGiven = true;
		GameManager.Instance.State.ActiveScene.GetComponent<HOScene> ().AddContentToJournal ();
		GameManager.Instance.HUD.ShowInventoryDialog (HUDController.InventoryItem.GoldenHandMirror2, HUDController.InventoryItem.TwoGoldenMirrors, HUDController.InventoryItem.GoldenHandMirror);
		// Completes the task even if it was never shown.
		if (GameManager.Instance.State.TaskData[TaskPanelController.Task.C4WinYacht] != GameState.TaskState.Complete)
		{
			GameManager.Instance.HUD.TaskPanel.GetComponent<TaskPanelController> ().CompleteTask (TaskPanelController.Task.C4WinYacht);
		}
		// Disabling the collider stops all further clicks on Hugh.
		this.gameObject.collider.enabled = false;
	}
	
	/// <summary>
	/// Changes state when the Hugh meet Elly video starts
	/// </summary>
	/// <param name="a">AlphaVideoObject</param>
	private void HughMeetEllyVideoStarted (AlphaVideoObject a)
	{
		this.isCutscenePlaying = true;
		this.gameObject.GetComponent<tk2dSprite> ().color = Color.clear;
	}

	/// <summary>
	/// Waits 1.5 s so the task does not appear over the dialog. The task is shown only if it is
	/// still unassigned.
	/// </summary>
	IEnumerator ShowTask ()
	{
		// wait a little bit for the user to read some dialog
		yield return new WaitForSeconds (1.5f);
		if (GameManager.Instance.State.TaskData[TaskPanelController.Task.C4WinYacht] == GameState.TaskState.Unassigned)
		{
			GameManager.Instance.HUD.ShowTask (TaskPanelController.Task.C4WinYacht);
		}
	}
	
	/// <summary>
	/// Handles state after the Hugh meet Elly video plays
	/// </summary>
	/// <param name="a">AlphaVideoObject</param>
	private void HughMeetEllyVideoEnded (AlphaVideoObject a)
	{
		this.isCutscenePlaying = false;
		this.gameObject.GetComponent<tk2dSprite> ().color = Color.white;
		GameManager.Instance.State.IsHughMet = true;

		// if necessary, update task panel
		StartCoroutine (ShowTask ());
	}

	/// <summary>
	/// Handles state when the Hugh try again video starts
	/// </summary>
	/// <param name="a">AlphaVideoObject</param>
	private void HughTryAgainVideoStarted (AlphaVideoObject a)
	{
		this.isCutscenePlaying = true;
		this.gameObject.GetComponent<tk2dSprite> ().color = Color.clear;
	}
	
	/// <summary>
	/// Handles state after the Hugh try again video plays
	/// </summary>
	/// <param name="a">AlphaVideoObject</param>
	private void HughTryAgainVideoEnded (AlphaVideoObject a)
	{
		// Clearing IsHughMet keeps HughSceneController from playing this cutscene again. With the
		// die already given, the next click goes to the yacht game instead of the meeting.
		GameManager.Instance.State.IsHughMet = false;
		this.isCutscenePlaying = false;
		this.gameObject.GetComponent<tk2dSprite> ().color = Color.white;
	}

    /// <summary>
    /// Handle cursor when enter object
    /// </summary>
    private void OnMouseEnter()
    {
		GameManager.Instance.SetActiveCursor (GameManager.CursorType.Speech);
	}

	/// <summary>
	/// Handle cursor when exit object
	/// </summary>
	private void OnMouseExit()
	{
		GameManager.Instance.SetActiveCursor (GameManager.CursorType.Default);
	}

	/// <summary>
	/// Initiates the yacht game
	/// </summary>
	private void PlayYacht ()
	{
		// Ignored while a transition is running.
		if (!this.TransitionCamera.IsTransitioning)
		{		
			// determine which scene to navigate to
			HOScene destinationScene = this.YachtGame.GetComponent<HOScene> ();
			
			// create navigational context
			NavigationContext navigationContext = new NavigationContext ();
			// Only embedded scenes get a start point for the transition. Fill scenes leave Origin
			// at its default.
			switch (destinationScene.TypeOfScene)
			{
				case HOScene.SceneType.Fill:
					break;
					
				case HOScene.SceneType.Embed:
					navigationContext.Origin = GameManager.Instance.HUD.GetMousePositionAsScreenPosition ();
					break;
					
				default:
					break;
			}
			navigationContext.DestinationScene = destinationScene;
			navigationContext.TransitionType = NavigationContext.NavigationTransition.FadeToBlack;
			
			// begin navigation
			GameManager.Instance.BeginNavigation (navigationContext);
			GameManager.Instance.SetActiveCursor (GameManager.CursorType.Default);
		}
	}

	/// <summary>
	/// Handles initiating the "try again" cutscene
	/// </summary>
	public void TryAgain ()
	{
		// Plays at most once per controller instance, because the flag is not kept in GameState.
		// This is not guarded by isCutscenePlaying.
		if (!this.tryAgainCutscenePlayed)
		{
			this.tryAgainCutscenePlayed = true;
			this.HughTryAgain.SetActive (true);
			this.HughTryAgain.GetComponent<AlphaVideoObject> ().Play ();
		}
	}
	
	/// <summary>
	/// Handles initiating the give mirror cutscene
	/// </summary>
	public void GiveMirror ()
	{		
		// If another cutscene is playing, the mirror cutscene is not started here. Clicking Hugh
		// can still start it.
		if (!this.isCutscenePlaying)
		{		
			this.HughGivesMirror.SetActive (true);
			this.HughGivesMirror.GetComponent<AlphaVideoObject> ().Play ();
		}
	}

	/// <summary>
	/// Handle clicking on the object
	/// </summary>
	private void OnMouseUpAsButton ()
	{
		GameManager.Instance.SetActiveCursor (GameManager.CursorType.Default);
		
		if (!this.isCutscenePlaying)
		{
			// we need to meet Hugh first
			if (!GameManager.Instance.State.IsHughMet && !GameManager.Instance.State.IsHughDieGiven)
			{			
				// can't have anything selected
				if (GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None)
				{
					this.HughMeetElly.SetActive (true);
					this.HughMeetElly.GetComponent<AlphaVideoObject> ().Play ();
				} 
				else
				{
					GameManager.Instance.HUD.QueueDialog ("I don't think I should use that right now.");
					GameManager.Instance.HUD.ReturnSelectedItem ();
				}
			} 
			// he needs a die
			else if (!GameManager.Instance.State.IsHughDieGiven)
			{
				// the die must be selected
				if (GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.Die)
				{
					GameManager.Instance.State.IsHughDieGiven = true;
					GameManager.Instance.HUD.RemoveItemFromInventory (HUDController.InventoryItem.Die);
					this.HughGiveDie.SetActive (true);
					this.HughGiveDie.GetComponent<AlphaVideoObject> ().Play ();
				}
				// can't have anything selected
				else if (GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None)
				{
					GameManager.Instance.HUD.QueueDialog ("He has asked for a die. I should try to find one.");
				}
				// not starting with the right item
				else
				{
					GameManager.Instance.HUD.QueueDialog ("I don't think this can be used here.");
					GameManager.Instance.HUD.ReturnSelectedItem ();
				}
			}
			// we need to give him his mirror
			else if (GameManager.Instance.State.IsYachtGameBeaten && !GameManager.Instance.State.IsLoungeGoldenMirrorGiven)
			{
				// The same cutscene as GiveMirror, for when the scene visit did not start it.
				this.HughGivesMirror.SetActive (true);
				this.HughGivesMirror.GetComponent<AlphaVideoObject> ().Play ();
			// else let the player play the yacht game
			} 
			else if (!GameManager.Instance.State.IsYachtGameBeaten)
			{
				// The game can be replayed until it is beaten. Once the mirror is given, the
				// collider is off and clicks no longer arrive.
				this.PlayYacht ();
			}
		}
	}
}
