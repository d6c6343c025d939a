/*
 * Navigation hotspot for the guardian's window that picks its destination from game state.
 * TrainWindowsSceneController calls OpenWindow or CloseWindow on each visit, and these swap
 * DestinationScene, the hover cursor and the transition type. Hover, exit and click respond only
 * while the active scene is a Fill scene, and the tooltip needs a Fill destination and
 * IsTooltipActive. A click needs an empty hand and a slid rope. It then goes to DestinationScene
 * once the bartender has the spiked wine; otherwise it plays the guardian cutscene the first time
 * and only a warning line afterwards.
 */
using UnityEngine;

public class TrainWindowsGuardianWindowNavigationController : MonoBehaviour 
{	
	public GameObject DestinationScene;
	public GameObject ClosedWindowDestinationScene;
	public GameObject OpenWindowDestinationScene;
	public GameObject GuardianCutsceneDestinationScene;
	
	public GameManager.CursorType NavigationCursor = GameManager.CursorType.Navigation;
	
	public NavigationContext.NavigationTransition TransitionType;
	
	public bool IsTooltipActive = true;
		
	/// <summary>
	/// Found in Start by the path /TransitionCamera. It is used to ignore clicks while a transition
	/// is running.
	/// </summary>
	private TransitionCameraController TransitionCamera;
	
	// Use this for initialization
	void Start () 
	{
		TransitionCamera = gameObject.transform.Find("/TransitionCamera").GetComponent<TransitionCameraController>();
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	
	/// <summary>
	/// Open state: a click leads to OpenWindowDestinationScene with a fade to black, and hovering
	/// shows the up-left navigation cursor.
	/// </summary>
	public void OpenWindow()
	{
		DestinationScene = OpenWindowDestinationScene;
		NavigationCursor = GameManager.CursorType.NavigationUpLeft;
		TransitionType = NavigationContext.NavigationTransition.FadeToBlack;
	}
	
	/// <summary>
	/// Closed state: the destination is ClosedWindowDestinationScene with no transition, and
	/// hovering shows the magnifier cursor.
	/// </summary>
	public void CloseWindow()
	{
		DestinationScene = ClosedWindowDestinationScene;
		NavigationCursor = GameManager.CursorType.Magnifier;
		TransitionType = NavigationContext.NavigationTransition.None;
	}
	
	void OnMouseEnter() 
	{
		if (!GameManager.Instance.HUD.IsInputOverGUI && 
			GameManager.Instance.State.ActiveScene.GetComponent<HOScene>().TypeOfScene == HOScene.SceneType.Fill)
		{
			GameManager.Instance.SetActiveCursor(NavigationCursor);

			if (DestinationScene.GetComponent<HOScene>().TypeOfScene == HOScene.SceneType.Fill)
			{
				Vector3 mouseScreenPosition = Input.mousePosition;
				// Converts the mouse position to screen-centred coordinates and raises it 20 units
				// so the tooltip sits above the pointer. For example, on a 1024x768 screen a mouse
				// at (612, 400) gives (100, 36), with z taken from this object.
				Vector3 tooltipStartPosition = new Vector3((mouseScreenPosition.x - Screen.width / 2),
				                                           (mouseScreenPosition.y - Screen.height / 2) + 20f,
				                                           gameObject.transform.position.z);

				if (IsTooltipActive)
				{
					GameManager.Instance.HUD.NavTooltipPanel.GetComponent<NavTooltipPanelController>()
						.ShowTooltip(DestinationScene.GetComponent<HOScene>().SceneName, tooltipStartPosition);
				}
			}
		}
	}
	
	/// <summary>
	/// Runs each frame while the pointer is over the hotspot. If the pointer has moved onto GUI, it
	/// resets the cursor and hides the tooltip even though OnMouseExit has not fired.
	/// </summary>
	void OnMouseOver() 
	{
		if (GameManager.Instance.HUD.IsInputOverGUI)
		{
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);

			if (DestinationScene.GetComponent<HOScene>().TypeOfScene == HOScene.SceneType.Fill && IsTooltipActive)
			{
				GameManager.Instance.HUD.NavTooltipPanel.GetComponent<NavTooltipPanelController>().HideTooltip();
			}
		}
	}
	
	void OnMouseExit() 
	{
		if (!GameManager.Instance.HUD.IsInputOverGUI && 
			GameManager.Instance.State.ActiveScene.GetComponent<HOScene>().TypeOfScene == HOScene.SceneType.Fill)
		{
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);

			if (DestinationScene.GetComponent<HOScene>().TypeOfScene == HOScene.SceneType.Fill && IsTooltipActive)
			{
				GameManager.Instance.HUD.NavTooltipPanel.GetComponent<NavTooltipPanelController>().HideTooltip();
			}
		}
	}
	
	void OnMouseUpAsButton()
	{
		if (!GameManager.Instance.HUD.IsInputOverGUI && 
			GameManager.Instance.State.ActiveScene.GetComponent<HOScene>().TypeOfScene == HOScene.SceneType.Fill)
		{
			Debug.Log("NavigationController: Clicked: Destination: " + DestinationScene.name);
			
			// A held item is rejected before any game-state check.
			if (GameManager.Instance.HUD.SelectedItem != HUDController.InventoryItem.None)
			{
				GameManager.Instance.HUD.ReturnSelectedItem();
				GameManager.Instance.HUD.QueueDialog("I don't think I can use this on that.");
			}
			else if (!GameManager.Instance.State.IsTrainWindowsRopeSlid)
			{
				// The rope must have been slid down first; TrainWindowsRopeController sets this
				// flag.
				GameManager.Instance.HUD.QueueDialog("I can't reach that window right now.");
			}
			else if (!TransitionCamera.IsTransitioning)
			{
				// Reached only when no transition is running. A click during a transition does
				// nothing, not even a cursor reset.
				if (IsTooltipActive)
				{
					GameManager.Instance.HUD.NavTooltipPanel.GetComponent<NavTooltipPanelController>().Cancel();
				}
				
				// Stays null when the cutscene has already been seen but the wine has not been
				// given, so no navigation starts.
				HOScene destinationScene = null;
				
				if (GameManager.Instance.State.IsDiningCartBartenderSpikedWineGivenToBartender)
				{
					destinationScene = DestinationScene.GetComponent<HOScene>();
				}
				else
				{
					if (!GameManager.Instance.State.IsTrainWindowsGuardianCutsceneWatched)
					{
						// Set before navigating so the cutscene plays only once.
						// TrainWindowsSceneController.Navigate also reads this flag to show the
						// next task.
						GameManager.Instance.State.IsTrainWindowsGuardianCutsceneWatched = true;
						
						destinationScene = GuardianCutsceneDestinationScene.GetComponent<HOScene>();
					}
					else
					{
						GameManager.Instance.HUD.QueueDialog("I had better not get close, else I will be spotted!");
					}
				}
				
				if (destinationScene != null)
				{
					NavigationContext navigation = new NavigationContext();
											
					// Only Embed destinations record an origin, taken from the mouse position.
					// Fill and other types leave it unset.
					switch (destinationScene.TypeOfScene)
					{
						case HOScene.SceneType.Fill:
							break;
						case HOScene.SceneType.Embed:
							navigation.Origin = GameManager.Instance.HUD.GetMousePositionAsScreenPosition();
							break;
						default:
							break;
					}
					
					navigation.DestinationScene = destinationScene;
					navigation.TransitionType = TransitionType;

					GameManager.Instance.BeginNavigation(navigation);
				}
		
				// Resets the cursor whenever the transition check passed, whether or not
				// navigation began.
				GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
			}
		}
	}
}
