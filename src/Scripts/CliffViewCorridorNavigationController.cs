/*
 * Turns a clickable area of the cliff view into a navigation link to DestinationScene, active only
 * after the rope is placed and only while the active scene is a fill scene. Hover sets the cursor
 * and shows a tooltip with the destination name, and a click starts navigation through GameManager
 * unless an item is held or a transition is running. Start must run before any click, because the
 * click handler reads the cached transition camera.
 */
using UnityEngine;

public class CliffViewCorridorNavigationController : MonoBehaviour {

	public GameObject DestinationScene;
	public NavigationContext.NavigationTransition TransitionType;
	/// <summary>
	/// Cached in Start and read on click to avoid starting a second navigation mid-transition.
	/// </summary>
	private TransitionCameraController TransitionCamera;

	public GameManager.CursorType NavigationCursor = GameManager.CursorType.Navigation;
	public bool IsTooltipActive = true;

	// Use this for initialization
	void Start () {
		TransitionCamera = gameObject.transform.Find ("/TransitionCamera").GetComponent<TransitionCameraController> ();
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	// Mouse events
	void OnMouseEnter () {	 // 2D
		// Every mouse handler gates on the same conditions, so the link stays inert until
		// IsCliffRockRopePlaced is set.
		if (!GameManager.Instance.HUD.IsInputOverGUI && enabled && GameManager.Instance.State.IsCliffRockRopePlaced &&
		    GameManager.Instance.State.ActiveScene.GetComponent<HOScene>().TypeOfScene == HOScene.SceneType.Fill)
		{
			GameManager.Instance.SetActiveCursor(NavigationCursor);

			if (DestinationScene.GetComponent<HOScene>().TypeOfScene == HOScene.SceneType.Fill) {
				Vector3 mousePosition = Input.mousePosition;
				// Converts mouse pixels to coordinates centred on the screen, 20 px above the
				// pointer. For example, the mouse at (600, 400) on a 1024×768 screen gives (88,
				// 36).
				Vector3 tooltipPosition = new Vector3 (mousePosition.x - (Screen.width/2), 
				                                       mousePosition.y - (Screen.height/2) + 20,
				                                       gameObject.transform.position.z);
	
				if (IsTooltipActive)
				{ GameManager.Instance.HUD.NavTooltipPanel.GetComponent<NavTooltipPanelController> ().ShowTooltip (DestinationScene.GetComponent<HOScene>().SceneName, tooltipPosition); }
			}
		}
	}
	
	void OnMouseOver() { // 3D
		// Catches the pointer moving over the GUI while still over this collider, and resets the
		// cursor and tooltip that OnMouseEnter set.
		if (GameManager.Instance.HUD.IsInputOverGUI && enabled && GameManager.Instance.State.IsCliffRockRopePlaced) {
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
			if (DestinationScene.GetComponent<HOScene>().TypeOfScene == HOScene.SceneType.Fill && IsTooltipActive)
			{ GameManager.Instance.HUD.NavTooltipPanel.GetComponent<NavTooltipPanelController>().HideTooltip(); }
		}
	}
	
	void OnMouseExit () {	 // 2D
		if (!GameManager.Instance.HUD.IsInputOverGUI && enabled && GameManager.Instance.State.IsCliffRockRopePlaced &&
		    GameManager.Instance.State.ActiveScene.GetComponent<HOScene>().TypeOfScene == HOScene.SceneType.Fill) {
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
			if (DestinationScene.GetComponent<HOScene>().TypeOfScene == HOScene.SceneType.Fill && IsTooltipActive)
			{ GameManager.Instance.HUD.NavTooltipPanel.GetComponent<NavTooltipPanelController> ().HideTooltip ();}
		}
	}
	
	void OnMouseUpAsButton () {  // 2D
		
		if (!GameManager.Instance.HUD.IsInputOverGUI && enabled && GameManager.Instance.State.IsCliffRockRopePlaced &&
		    GameManager.Instance.State.ActiveScene.GetComponent<HOScene>().TypeOfScene == HOScene.SceneType.Fill) {
			Debug.Log ("NavigationController: Clicked: Destination: " + DestinationScene.name);

			// A held item is handed back with a refusal line instead of navigating.
			if (GameManager.Instance.HUD.SelectedItem != HUDController.InventoryItem.None) {
				GameManager.Instance.HUD.ReturnSelectedItem ();
				GameManager.Instance.HUD.QueueDialog ("I don't think I can use this on that.");
			}
			else if (!TransitionCamera.IsTransitioning) {
				if (IsTooltipActive)
				{ GameManager.Instance.HUD.NavTooltipPanel.GetComponent<NavTooltipPanelController> ().Cancel (); }
	
				HOScene destinationScene = DestinationScene.GetComponent<HOScene> ();
				NavigationContext context = new NavigationContext ();
				switch (destinationScene.TypeOfScene) {
				case HOScene.SceneType.Fill:
					break;
				case HOScene.SceneType.Embed:
					context.Origin = GameManager.Instance.HUD.GetMousePositionAsScreenPosition ();
					break;
				}
				context.DestinationScene = destinationScene;
				context.TransitionType = TransitionType;
				GameManager.Instance.BeginNavigation (context);
				GameManager.Instance.SetActiveCursor (GameManager.CursorType.Default);
			}
		}
	}
}
