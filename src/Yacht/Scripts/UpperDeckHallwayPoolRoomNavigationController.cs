using UnityEngine;

/// <summary>
/// Door hotspot that swaps to an open-door sprite on hover and navigates to DestinationScene on
/// click.
/// </summary>
public class UpperDeckHallwayPoolRoomNavigationController : MonoBehaviour {
	/**
	 *	The scene the user will be taken to when this object is clicked.
	 */
	public GameObject DestinationScene;
	
	/**
	 *	The type of transition that should be used when moving between the scenes
	 */
	public NavigationContext.NavigationTransition TransitionType;
	
	/**
	 *	The object that is shown when the cursor enters the gameobject boundary.
	 */
	public GameObject OpenedDoor;
	
	
	/**
	 *	The object that is hidden when the cursor enters the gameobject boundary.
	 */
	public GameObject ClosedDoor;
	
	/**
	 *	The preferred cursor type to use when the mouse pointer is above this object
	 */
	public GameManager.CursorType NavigationCursor = GameManager.CursorType.Navigation;
	
	public bool IsTooltipActive = true;
	
	private TransitionCameraController TransitionCamera;
	
	// Use this for initialization
	void Start () {
		// The leading "/" makes Find search from the root of the hierarchy, so the camera must be
		// a root object named TransitionCamera.
		TransitionCamera = gameObject.transform.Find("/TransitionCamera").GetComponent<TransitionCameraController>();
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	/**
	 *	Sets the cursor to the expected NavigationCursor when the user's cursor is over the gameobject and inputs are enabled.
	 */
	void OnMouseEnter() {	
		// Hover, exit and click all do nothing unless the active scene is a Fill scene and the
		// pointer is not over the GUI.
		if(!GameManager.Instance.HUD.IsInputOverGUI && enabled && GameManager.Instance.State.ActiveScene.GetComponent<HOScene>().TypeOfScene == HOScene.SceneType.Fill) {
			//We are no longer over the gui, set the cursor appropriately.
			GameManager.Instance.SetActiveCursor(this.NavigationCursor);
			ClosedDoor.SetActive(false);
			OpenedDoor.SetActive(true);
			
			// Only Fill destinations get a name tooltip.
			if(DestinationScene.GetComponent<HOScene>().TypeOfScene == HOScene.SceneType.Fill) {
				//prepare the tooltip
				Vector3 this_mouse = Input.mousePosition;
				// Converts the pixel position into coordinates centred on the screen, raised 20px.
				// For example, on a 1024x768 screen the point (512,384) becomes (0,20).
				// Screen.width/2 is integer division.
				Vector3 this_mousePos = new Vector3(this_mouse.x - (Screen.width/2), this_mouse.y - (Screen.height/2) + 20, this.gameObject.transform.position.z);
				if(IsTooltipActive) {
					GameManager.Instance.HUD.NavTooltipPanel.GetComponent<NavTooltipPanelController>()
						.ShowTooltip(DestinationScene.GetComponent<HOScene>().SceneName, this_mousePos);
				}
			} //end if			
		} //end if
	} //end OnMouseEnter
	
	
	/**
	 *	Sets the cursor to the default when the user's cursor moves over the in-game GUI
	 */
	void OnMouseOver() {
		// Runs every frame while hovering, so moving onto the GUI drops the cursor and tooltip
		// even though OnMouseExit has not fired.
		if(GameManager.Instance.HUD.IsInputOverGUI && enabled) {
			//Cancel any navigation that fired when the mouse first enters the object
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
			
			if(DestinationScene.GetComponent<HOScene>().TypeOfScene == HOScene.SceneType.Fill && IsTooltipActive) {
				GameManager.Instance.HUD.NavTooltipPanel.GetComponent<NavTooltipPanelController>().HideTooltip();
			} //end if
		} //end if
	} //end OnMouseOver
	
	/**
	 *	Sets the cursor to the default when the user's cursor moves off of this gameobject and inputs are enabled.
	 */
	void OnMouseExit() {
		if(!GameManager.Instance.HUD.IsInputOverGUI && enabled && GameManager.Instance.State.ActiveScene.GetComponent<HOScene>().TypeOfScene == HOScene.SceneType.Fill) {
			ClosedDoor.SetActive(true);
			OpenedDoor.SetActive(false);
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
			
			if(DestinationScene.GetComponent<HOScene>().TypeOfScene == HOScene.SceneType.Fill && IsTooltipActive) {
				GameManager.Instance.HUD.NavTooltipPanel.GetComponent<NavTooltipPanelController>().HideTooltip();
			}
		} //end if
	} //end OnMouseExit
	
	/**
	 *	Initiates the scene navigation when the object is clicked and inputs are enabled.
	 */
	void OnMouseUpAsButton() {
		if(!GameManager.Instance.HUD.IsInputOverGUI && enabled && GameManager.Instance.State.ActiveScene.GetComponent<HOScene>().TypeOfScene == HOScene.SceneType.Fill) {
			Debug.Log("NavigationController: Clicked: Destination: " + DestinationScene.name);
			// A held item blocks navigation. The item is handed back with a dialog.
			if(GameManager.Instance.HUD.SelectedItem != HUDController.InventoryItem.None) {
				//They haven't selected the appropriate item yet
				GameManager.Instance.HUD.ReturnSelectedItem();
				GameManager.Instance.HUD.QueueDialog("I don't think I can use this on that.");
			} //end if
			else if(!TransitionCamera.IsTransitioning) {
				//Cancel any navigation that fired when the mouse first enters the object
				if(IsTooltipActive) {
					GameManager.Instance.HUD.NavTooltipPanel.GetComponent<NavTooltipPanelController>().Cancel();
				}
				
				HOScene destinationScene = DestinationScene.GetComponent<HOScene>();
				NavigationContext context = new NavigationContext();
				
				switch(destinationScene.TypeOfScene) {
					case HOScene.SceneType.Fill: {
						//Everything is set to rights
						break;
					}
					// Embed destinations open from the click point. Fill destinations leave Origin
					// at its default.
					case HOScene.SceneType.Embed: {
						context.Origin = GameManager.Instance.HUD.GetMousePositionAsScreenPosition();
						break;
					}
					default: {
						//do nothing
						break;
					}
				} //end switch
								
				context.DestinationScene = destinationScene;
				context.TransitionType = this.TransitionType;
				
				//Navigate the user to the next scene
				GameManager.Instance.BeginNavigation(context);
				
				GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
			} //end if
		} //end if
	}
}
