/*
 * Starts navigation to a chosen destination scene when this hotspot is clicked, with a navigation
 * cursor and an optional tooltip on hover. A click counts only in a Fill scene, off the GUI, with
 * no inventory item selected and no camera transition running. It then builds a NavigationContext
 * and passes it to GameManager.BeginNavigation.
 */
using UnityEngine;

public class CenterIslandSaveThomasController : MonoBehaviour
{
public GameObject DestinationScene;

public NavigationContext.NavigationTransition TransitionType;

private TransitionCameraController TransitionCamera;

public GameManager.CursorType NavigationCursor = GameManager.CursorType.Navigation;

public bool IsTooltipActive = true;

public string SaveThomasText = string.Empty;

private void Start()
{
	// The leading slash makes Find search from the hierarchy root, so this needs a root object
	// named TransitionCamera.
	this.TransitionCamera = base.gameObject.transform.Find("/TransitionCamera").GetComponent<TransitionCameraController>();
}

private void Update()
{
}

private void OnMouseEnter()
{
	if (!GameManager.Instance.HUD.IsInputOverGUI && base.enabled)
	{
		GameManager.Instance.SetActiveCursor(this.NavigationCursor);
		Vector3 mousePosition = Input.mousePosition;
		// The tooltip sits 20 units above the pointer, measured from the screen centre. On a
		// 1280x720 screen with the mouse at (640, 360), the result is (0, 20).
		Vector3 positionOnScreen = new Vector3(mousePosition.x - (float)(Screen.width / 2), mousePosition.y - (float)(Screen.height / 2) + 20f, base.gameObject.transform.position.z);
		if (this.IsTooltipActive)
		{
			GameManager.Instance.HUD.NavTooltipPanel.GetComponent<NavTooltipPanelController>().ShowTooltip(this.SaveThomasText, positionOnScreen);
		}
	}
}

private void OnMouseOver()
{
	if (GameManager.Instance.HUD.IsInputOverGUI && base.enabled)
	{
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
		if (this.IsTooltipActive)
		{
			GameManager.Instance.HUD.NavTooltipPanel.GetComponent<NavTooltipPanelController>().HideTooltip();
		}
	}
}

private void OnMouseExit()
{
	if (!GameManager.Instance.HUD.IsInputOverGUI && base.enabled)
	{
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
		if (this.IsTooltipActive)
		{
			GameManager.Instance.HUD.NavTooltipPanel.GetComponent<NavTooltipPanelController>().HideTooltip();
		}
	}
}

private void OnMouseUpAsButton()
{
	if (!GameManager.Instance.HUD.IsInputOverGUI && base.enabled && GameManager.Instance.State.ActiveScene.GetComponent<HOScene>().TypeOfScene == HOScene.SceneType.Fill)
	{
		if (GameManager.Instance.HUD.SelectedItem != HUDController.InventoryItem.None)
		{
			GameManager.Instance.HUD.ReturnSelectedItem();
			GameManager.Instance.HUD.QueueDialog("I don't think I can use this on that.");
		}
		else if (!this.TransitionCamera.IsTransitioning)
		{
			if (this.IsTooltipActive)
			{
				GameManager.Instance.HUD.NavTooltipPanel.GetComponent<NavTooltipPanelController>().Cancel();
			}
			HOScene destinationScene = this.DestinationScene.GetComponent<HOScene>();
			NavigationContext navigationContext = new NavigationContext();
			// Only an Embed destination gets an Origin, which is set from the current mouse
			// position.
			if (destinationScene.TypeOfScene == HOScene.SceneType.Embed)
			{
				navigationContext.Origin = GameManager.Instance.HUD.GetMousePositionAsScreenPosition();
			}
			navigationContext.DestinationScene = destinationScene;
			navigationContext.TransitionType = this.TransitionType;
			GameManager.Instance.BeginNavigation(navigationContext);
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
		}
	}
}
}
