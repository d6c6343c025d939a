/*
 * Makes a scene object into a clickable link to DestinationScene. It works only while the active
 * scene is a Fill scene, the pointer is off the GUI and this component is enabled. Hovering shows
 * NavigationCursor and, when the destination is also a Fill scene, a tooltip naming it. Exiting
 * restores the default cursor and hides the tooltip. A click returns any selected item with a
 * refusal line. Otherwise, if the transition camera is idle, the click creates a NavigationContext
 * and starts navigation through GameManager.
 */
using UnityEngine;

public class LowerDeckCameraUprightNavigationController : MonoBehaviour {

	public GameObject DestinationScene;
	public NavigationContext.NavigationTransition TransitionType;
    public GameManager.CursorType NavigationCursor = GameManager.CursorType.Navigation;
	public bool IsTooltipActive = true;

	private TransitionCameraController TransitionCamera;

	void Start()
	{
		// This looks up the root object TransitionCamera by absolute path. The click handler
		// depends on it to avoid starting a second navigation during a transition.
		TransitionCamera = gameObject.transform.Find ("/TransitionCamera").GetComponent<TransitionCameraController>();
	}

	void Update()
	{
		
	}

	void OnMouseEnter()
	{


		if(!GameManager.Instance.HUD.IsInputOverGUI && this.enabled && GameManager.Instance.State.ActiveScene.GetComponent<HOScene>().TypeOfScene == HOScene.SceneType.Fill)
		{
            GameManager.Instance.SetActiveCursor(NavigationCursor);

            if (DestinationScene.GetComponent<HOScene>().TypeOfScene == HOScene.SceneType.Fill)
            {
                Vector3 pointToMouse;

                pointToMouse = Input.mousePosition;
                // Centres the mouse coordinates on the screen and lifts the tooltip 20 pixels. On
                // an 800x600 screen, a mouse at (500, 300) becomes (100, 20).
                Vector3 TooltipPosition = new Vector3(pointToMouse.x - Screen.width / 2, pointToMouse.y - (Screen.height / 2) + 20, this.gameObject.transform.position.z);

                if (IsTooltipActive)
                {
                    GameManager.Instance.HUD.NavTooltipPanel.GetComponent<NavTooltipPanelController>().ShowTooltip(DestinationScene.GetComponent<HOScene>().SceneName, TooltipPosition);
                }
            }
		}
	}

	void OnMouseOver()
	{
		// This runs each frame while the pointer is over the object, so GUI drawn on top takes the
		// cursor back and hides the tooltip.
		if(GameManager.Instance.HUD.IsInputOverGUI && this.enabled)
		{
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);

			if(DestinationScene.GetComponent<HOScene>().TypeOfScene == HOScene.SceneType.Fill && IsTooltipActive)
			{
				GameManager.Instance.HUD.NavTooltipPanel.GetComponent<NavTooltipPanelController>().HideTooltip();
			}
		}
	}

	void OnMouseExit()
	{
		if(!GameManager.Instance.HUD.IsInputOverGUI && this.enabled && GameManager.Instance.State.ActiveScene.GetComponent<HOScene>().TypeOfScene == HOScene.SceneType.Fill)
		{
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);

			if(DestinationScene.GetComponent<HOScene>().TypeOfScene == HOScene.SceneType.Fill && IsTooltipActive)
			{
				GameManager.Instance.HUD.NavTooltipPanel.GetComponent<NavTooltipPanelController>().HideTooltip();
			}
		}
	}

	void OnMouseUpAsButton()
	{
		if(!GameManager.Instance.HUD.IsInputOverGUI && this.enabled && GameManager.Instance.State.ActiveScene.GetComponent<HOScene>().TypeOfScene == HOScene.SceneType.Fill)
		{
			Debug.Log ("NavigationController: Clicked: Destination: " + DestinationScene.name);
		    
            // A selected item cancels the navigation. The item is put back and the player gets a
            // refusal line.
            if (GameManager.Instance.HUD.SelectedItem != HUDController.InventoryItem.None)
            {
                GameManager.Instance.HUD.ReturnSelectedItem();
                GameManager.Instance.HUD.QueueDialog("I don't think I can use this on that.");
            }
            else if (!TransitionCamera.IsTransitioning)
			{
				if(IsTooltipActive)
				{
					GameManager.Instance.HUD.NavTooltipPanel.GetComponent<NavTooltipPanelController>().Cancel();
				}

				// Get Destination Type 
				HOScene HOSceneComponent = DestinationScene.GetComponent<HOScene>();

				// Create Navigation Context
				NavigationContext Context = new NavigationContext();
				// For an Embed destination, the mouse position is stored as Origin. Fill
				// destinations need no origin.
				switch(HOSceneComponent.TypeOfScene)
				{
				case HOScene.SceneType.Fill:
					break;
				case HOScene.SceneType.Embed:
					Context.Origin = GameManager.Instance.HUD.GetMousePositionAsScreenPosition();
					break;
				default:
					break;
				}
				Context.DestinationScene = HOSceneComponent;
				Context.TransitionType = TransitionType;			

				// Start Navigating to destination
				GameManager.Instance.BeginNavigation(Context);	
				GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
			}
		}
	}
}
