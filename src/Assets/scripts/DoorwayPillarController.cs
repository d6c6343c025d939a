/*
 * Navigation hotspot leading to DestinationScene. It reacts only when the pointer is not over the
 * GUI, the component is enabled and the active scene is a Fill scene. Hovering sets
 * NavigationCursor and, for Fill destinations, shows a name tooltip near the pointer. A click
 * refuses while an item is selected and ignores input during a camera transition. It then
 * navigates only if the doorway rock has been dragged aside.
 */
using UnityEngine;

public class DoorwayPillarController : MonoBehaviour {	
	
	public GameObject DestinationScene;
	
	// transition types
	public NavigationContext.NavigationTransition TransitionType;
	private TransitionCameraController TransitionCamera;
	public GameManager.CursorType NavigationCursor = GameManager.CursorType.Navigation;
	public bool IsTooltipActive = true;
	
	void Start () {
		// Start must find the TransitionCamera object with its controller; OnMouseUpAsButton reads
		// IsTransitioning from it.
		TransitionCamera = this.gameObject.transform.Find("/TransitionCamera").GetComponent<TransitionCameraController>();
	}
	
	void Update () {

	}
	
	void OnMouseEnter()
	{
		if (!GameManager.Instance.HUD.IsInputOverGUI && this.enabled &&
			GameManager.Instance.State.ActiveScene.GetComponent<HOScene>().TypeOfScene == HOScene.SceneType.Fill)
		{
			GameManager.Instance.SetActiveCursor(NavigationCursor);
			
			if (DestinationScene.GetComponent<HOScene>().TypeOfScene == HOScene.SceneType.Fill)
			{
				Vector3 mousePos = Input.mousePosition;
				// The tooltip position is relative to screen center and raised by 20. Example: a
				// 1024x768 screen with the mouse at (600,400) gives (88,36), using integer halves
				// of the screen size.
				Vector3 screenPos = new Vector3(mousePos.x - Screen.width/2, mousePos.y - Screen.height/2 +
					20.0f, this.gameObject.transform.position.z);
				
				if (IsTooltipActive)
				{
					GameManager.Instance.HUD.NavTooltipPanel.GetComponent<NavTooltipPanelController>().ShowTooltip(
						DestinationScene.GetComponent<HOScene>().SceneName, screenPos); 
				}
			}	
		}
	}
	
	void OnMouseOver()
	{
		// Handles the GUI moving over the pillar while the pointer stays on it: the cursor resets
		// and the tooltip hides.
		if (GameManager.Instance.HUD.IsInputOverGUI && this.enabled)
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
		if (!GameManager.Instance.HUD.IsInputOverGUI && this.enabled &&
			GameManager.Instance.State.ActiveScene.GetComponent<HOScene>().TypeOfScene == HOScene.SceneType.Fill)
		{
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
			
			if (DestinationScene.GetComponent<HOScene>().TypeOfScene == HOScene.SceneType.Fill && IsTooltipActive)
			{
				if (IsTooltipActive)
				{
					GameManager.Instance.HUD.NavTooltipPanel.GetComponent<NavTooltipPanelController>().HideTooltip();
				}
			}
		}
	}
	
	void OnMouseUpAsButton()
	{
		if (!GameManager.Instance.HUD.IsInputOverGUI && this.enabled &&
			GameManager.Instance.State.ActiveScene.GetComponent<HOScene>().TypeOfScene == HOScene.SceneType.Fill)
		{
			Debug.Log("NavigationController: Clicked: Destination: " + DestinationScene.name);
			
			// no navigating with selected item
			if (GameManager.Instance.HUD.SelectedItem != HUDController.InventoryItem.None)
			{
				GameManager.Instance.HUD.ReturnSelectedItem();
				GameManager.Instance.HUD.QueueDialog("I don't think I can use this on that.");
			}
			// no spamming
			else if (!TransitionCamera.IsTransitioning)
			{
				// Set by DoorwayRockController.DragRockComplete once the rock reaches its left
				// limit.
				if (GameManager.Instance.State.IsDoorwayRockDragComplete)
				{
					
					if (IsTooltipActive)
					{
						// The tooltip is cancelled before navigation starts so it does not stay
						// over the next scene.
						GameManager.Instance.HUD.NavTooltipPanel.GetComponent<NavTooltipPanelController>().Cancel();
					}
					
					HOScene destinationScene = DestinationScene.GetComponent<HOScene>();
					NavigationContext nc = new NavigationContext();
					
					// Only Embed destinations get an Origin, taken from the mouse position; Fill
					// destinations leave it at its default.
					switch (destinationScene.TypeOfScene)
					{
					case HOScene.SceneType.Fill:
						break;
			
					case HOScene.SceneType.Embed:
						nc.Origin = GameManager.Instance.HUD.GetMousePositionAsScreenPosition();
						break;
					}
					
					nc.DestinationScene = destinationScene;
					nc.TransitionType = TransitionType;
					
					GameManager.Instance.BeginNavigation(nc);
					
					GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
				}
				else
				{
					GameManager.Instance.HUD.QueueDialog("I don't think I can reach it.");
				}
			}
		}
	}
	
}
