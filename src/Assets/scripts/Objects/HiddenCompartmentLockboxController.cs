using UnityEngine;

public class HiddenCompartmentLockboxController : MonoBehaviour {
	public GameManager.CursorType NavigationCursor = GameManager.CursorType.Navigation;
	public GameObject SafePuzzleScene; // destination scene
	public GameObject SafeOpenScene;
	public NavigationContext.NavigationTransition TransitionType;
	public bool IsTooltipActive = true;
	private TransitionCameraController TransitionCamera;
	
	// Use this for initialization
	void Start () {
		// A path starting with "/" is looked up from the hierarchy root, so a root object named
		// TransitionCamera must exist or Start throws.
		TransitionCamera 	= this.gameObject.transform.Find ("/TransitionCamera").GetComponent<TransitionCameraController> ();
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	/// <summary>
	/// Handle cursor when enter object
	/// </summary>
	private void OnMouseEnter ()
	{
		// Navigation is offered only after the wainscoting piece is turned, only while the pointer
		// is not over the HUD, and only when the active scene is a Fill scene.
		if (!GameManager.Instance.HUD.IsInputOverGUI && this.enabled && GameManager.Instance.State.IsHiddenCompartmentWainscotingPieceTurned && GameManager.Instance.State.ActiveScene.GetComponent<HOScene> ().TypeOfScene == HOScene.SceneType.Fill)
		{
			GameManager.Instance.SetActiveCursor (NavigationCursor);
		}
	}
	
	/// <summary>
	/// Handle cursor when the mouse is over the object
	/// </summary>
	private void OnMouseOver ()
	{
		// When the pointer moves onto HUD elements drawn over the lockbox, fall back to the
		// default cursor. Unlike the other handlers, this one does not check the scene type.
		if (GameManager.Instance.HUD.IsInputOverGUI && this.enabled && GameManager.Instance.State.IsHiddenCompartmentWainscotingPieceTurned)
		{
			GameManager.Instance.SetActiveCursor (GameManager.CursorType.Default);
		}		
	}
	
	/// <summary>
	/// Handle cursor when exit object
	/// </summary>
	private void OnMouseExit ()
	{
		if (!GameManager.Instance.HUD.IsInputOverGUI && this.enabled && GameManager.Instance.State.IsHiddenCompartmentWainscotingPieceTurned && GameManager.Instance.State.ActiveScene.GetComponent<HOScene> ().TypeOfScene == HOScene.SceneType.Fill)
		{
			GameManager.Instance.SetActiveCursor (GameManager.CursorType.Default);
		}
	}
	
	/// <summary>
	/// Handle clicking on the object
	/// </summary>
	private void OnMouseUpAsButton ()
	{
		if (!GameManager.Instance.HUD.IsInputOverGUI && this.enabled && GameManager.Instance.State.IsHiddenCompartmentWainscotingPieceTurned && GameManager.Instance.State.ActiveScene.GetComponent<HOScene> ().TypeOfScene == HOScene.SceneType.Fill)
		{
			// clicking with an item selected
			if (GameManager.Instance.HUD.SelectedItem != HUDController.InventoryItem.None)
			{
				GameManager.Instance.HUD.ReturnSelectedItem ();
				GameManager.Instance.HUD.QueueDialog ("I don't think I can use this on that.");
			} 
			// clicking with no item selected
			else
			{
				// Clicks during a running transition are ignored, so navigation can't start twice.
				if (!TransitionCamera.IsTransitioning)
				{				
					// determine which scene to navigate to
					GameObject destinationScene;
					// Once the safe puzzle is solved, the lockbox leads to the open safe instead
					// of the puzzle.
					if (GameManager.Instance.State.IsHiddenCompartmentSafePuzzleComplete)
					{
						destinationScene = this.SafeOpenScene;
					}
					else
					{
						destinationScene = this.SafePuzzleScene;
					}

					// create navigational context
					NavigationContext navigationContext = new NavigationContext ();
					// The transition starts from the click position.
					navigationContext.Origin 			= GameManager.Instance.HUD.GetMousePositionAsScreenPosition ();
					navigationContext.DestinationScene 	= destinationScene.GetComponent<HOScene> ();
					navigationContext.TransitionType 	= TransitionType;

					// begin navigation
					GameManager.Instance.BeginNavigation (navigationContext);
					GameManager.Instance.SetActiveCursor (GameManager.CursorType.Default);
				}
			}
		}
	}
}
