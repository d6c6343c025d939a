/*
 * Acts as a navigation hotspot on the station front. Hovering lights its sprite and shows the
 * navigation cursor, plus a tooltip naming the destination. Clicking starts a transition to
 * DestinationScene through GameManager.BeginNavigation. Hover and click responses are skipped when
 * input is over the HUD or the active scene is not a Fill scene. Clicks are also dropped while the
 * TransitionCamera found in Start is transitioning.
 */
using UnityEngine;

public class TrainStationFrontDoorController : MonoBehaviour {

	public GameObject DestinationScene;
	public NavigationContext.NavigationTransition TransitionType;
	/// <summary>
	/// Looked up by the absolute path /TransitionCamera in Start, so it is only set once Start has
	/// run.
	/// </summary>
	private TransitionCameraController TransitionCamera;
	public GameManager.CursorType NavigationCursor = GameManager.CursorType.Navigation;
	
	public bool IsTooltipActive = true;
	
	void Start ()
	{
		TransitionCamera = gameObject.transform.Find("/TransitionCamera").GetComponent<TransitionCameraController>();
	}
	
	void Update ()
	{
	
	}
	
	private void OnMouseEnter()
	{
		// The sprite is tinted white on enter and cleared on exit, so it is visible only while
		// hovered.
		gameObject.GetComponent<tk2dSprite>().color = Color.white;
		
        if (!GameManager.Instance.HUD.IsInputOverGUI && GameManager.Instance.State.ActiveScene.GetComponent<HOScene>().TypeOfScene == HOScene.SceneType.Fill)
		{
			GameManager.Instance.SetActiveCursor(NavigationCursor);

			if (DestinationScene.GetComponent<HOScene>().TypeOfScene == HOScene.SceneType.Fill)
			{
                Vector3 Position = Input.mousePosition;
                // Converts the mouse position to an offset from the screen centre and raises it by
                // 20. For example, mouse (900, 300) on a 1280x720 screen gives (260, -40).
                // Screen.width / 2 is integer division.
                Vector3 NavToolTipPosition = new Vector3(Position.x - Screen.width / 2, Position.y - Screen.height / 2 + 20, gameObject.transform.position.z);

				if(IsTooltipActive)
				{
					GameManager.Instance.HUD.NavTooltipPanel.GetComponent<NavTooltipPanelController>().ShowTooltip(DestinationScene.GetComponent<HOScene>().SceneName, NavToolTipPosition);
				}
			}
		}
	}

    private void OnMouseOver()
    {
        // If the pointer is still over the hotspot but also over the HUD, the cursor is reset and
        // the tooltip hidden on every frame this is true.
        if (GameManager.Instance.HUD.IsInputOverGUI)
        {
            GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);

            if (DestinationScene.GetComponent<HOScene>().TypeOfScene == HOScene.SceneType.Fill && IsTooltipActive)
            {
                GameManager.Instance.HUD.NavTooltipPanel.GetComponent<NavTooltipPanelController>().HideTooltip();
            }
        }
    }
    
	private void OnMouseExit()
	{
		gameObject.GetComponent<tk2dSprite>().color = Color.clear;
		
        if (!GameManager.Instance.HUD.IsInputOverGUI && GameManager.Instance.State.ActiveScene.GetComponent<HOScene>().TypeOfScene == HOScene.SceneType.Fill)
        {
            GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);

            if (DestinationScene.GetComponent<HOScene>().TypeOfScene == HOScene.SceneType.Fill && IsTooltipActive)
			{
                GameManager.Instance.HUD.NavTooltipPanel.GetComponent<NavTooltipPanelController>().HideTooltip();
			}
		}
	}

    private void OnMouseUpAsButton()
    {
        if (!GameManager.Instance.HUD.IsInputOverGUI && GameManager.Instance.State.ActiveScene.GetComponent<HOScene>().TypeOfScene == HOScene.SceneType.Fill)
        {
            Debug.Log("NavigationController: Clicked: Destination: " + DestinationScene.name);

            // A held item is handed back and a refusal line is shown instead of navigating.
            if (GameManager.Instance.HUD.SelectedItem != HUDController.InventoryItem.None)
            {
                GameManager.Instance.HUD.ReturnSelectedItem();
                GameManager.Instance.HUD.QueueDialog("I don't think I can use this on that.");
                return;
            }
            
            if (!TransitionCamera.IsTransitioning)
            {
				if(IsTooltipActive)
				{
					GameManager.Instance.HUD.NavTooltipPanel.GetComponent<NavTooltipPanelController>().Cancel();
				}
				
                HOScene Scene = DestinationScene.GetComponent<HOScene>();
                NavigationContext NavContext = new NavigationContext();

                switch (Scene.TypeOfScene)
                {
                    case HOScene.SceneType.Fill:
                        break;
                    // Only embed destinations get an Origin, taken from the mouse position in
                    // screen space; Fill destinations leave it unset.
                    case HOScene.SceneType.Embed:
                        NavContext.Origin = GameManager.Instance.HUD.GetMousePositionAsScreenPosition();
                        break;
                    default:
                        break;
                }
                
                NavContext.DestinationScene = Scene;
                NavContext.TransitionType = TransitionType;
                GameManager.Instance.BeginNavigation(NavContext);
                GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
            }
        }
    }
}
