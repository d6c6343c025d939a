/*
 * Makes a clickable object that navigates to DestinationScene and at the same time records in the
 * game state that the player saved Thomas. Hovering shows the navigation cursor and, for Fill
 * scenes, a tooltip with the scene's name near the pointer. A click while an inventory item is
 * selected gives the item back with a refusal line instead of navigating. TransitionCamera must be
 * found in Start before a click can be handled.
 */
using UnityEngine;

public class CenterIslandThomasHandController : MonoBehaviour {
	public GameObject DestinationScene;
	public GameManager.CursorType NavigationCursor = GameManager.CursorType.Navigation;
	public NavigationContext.NavigationTransition TransitionType;
	public bool IsTooltipActive = true;

	private TransitionCameraController TransitionCamera;

	private void Start () {
		// A leading slash searches from the scene root, so a root object named TransitionCamera
		// must exist.
		TransitionCamera = gameObject.transform.Find("/TransitionCamera").GetComponent<TransitionCameraController>();
	}
	
	private void Update () {
	
	}

	private void OnMouseEnter () {
		if(!GameManager.Instance.HUD.IsInputOverGUI && enabled) {
			GameManager.Instance.SetActiveCursor(NavigationCursor);
			
			if(DestinationScene.GetComponent<HOScene>().TypeOfScene == HOScene.SceneType.Fill) {
				Vector3 mousePosition = Input.mousePosition;
				// Moves the pointer's coordinates so the screen center is the origin, then raises
				// the tooltip 20 pixels: on a 1600×900 screen a pointer at (900, 400) gives (100,
				// -30).
				Vector3 tooltipPosition = new Vector3(mousePosition.x - (Screen.width / 2), mousePosition.y - (Screen.height / 2) + 20, gameObject.transform.position.z);	
				
				if (IsTooltipActive)
				    GameManager.Instance.HUD.NavTooltipPanel.GetComponent<NavTooltipPanelController>().ShowTooltip(DestinationScene.GetComponent<HOScene>().SceneName, tooltipPosition);	
			}
		}
	}

	private void OnMouseOver () {
		if(GameManager.Instance.HUD.IsInputOverGUI && enabled) {
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
			
			if(IsTooltipActive)
				GameManager.Instance.HUD.NavTooltipPanel.GetComponent<NavTooltipPanelController>().HideTooltip();	
		}
	}

	private void OnMouseExit () {
		if(!GameManager.Instance.HUD.IsInputOverGUI && enabled) {
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
			
			if(DestinationScene.GetComponent<HOScene>().TypeOfScene == HOScene.SceneType.Fill && IsTooltipActive) {
				GameManager.Instance.HUD.NavTooltipPanel.GetComponent<NavTooltipPanelController>().HideTooltip();
			}	
		}
	}

	private void OnMouseUpAsButton () {
		if(!GameManager.Instance.HUD.IsInputOverGUI && enabled) {
			Debug.Log("NavigationController: Clicked: Destination: " + DestinationScene.name);

			if(GameManager.Instance.HUD.SelectedItem != HUDController.InventoryItem.None) {
				GameManager.Instance.HUD.ReturnSelectedItem();
				
				GameManager.Instance.HUD.QueueDialog("I don't think I can use this on that.");
			}
			else if (!TransitionCamera.IsTransitioning) {
				GameManager.Instance.State.IsCenterIslandChoiceThomasSaved = true;
				GameManager.Instance.State.IsCenterIslandSaveThomasAnimationQueued = true;
				
				if(IsTooltipActive)
				    GameManager.Instance.HUD.NavTooltipPanel.GetComponent<NavTooltipPanelController>().Cancel();
				
				HOScene scene = DestinationScene.GetComponent<HOScene>();
				
				NavigationContext nav = new NavigationContext();
				
				switch(scene.TypeOfScene) {
				case HOScene.SceneType.Fill:
					break;
				case HOScene.SceneType.Embed:
					// Only embedded scenes record where the click happened, as the origin of their
					// transition.
					nav.Origin = GameManager.Instance.HUD.GetMousePositionAsScreenPosition();
					break;
				}
				
				nav.DestinationScene = scene;
				nav.TransitionType = TransitionType;
				
				GameManager.Instance.BeginNavigation(nav);
				
				GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
			}
		}
	}
}
