/*
 * Offers the escape from the center island as a hotspot with a navigation cursor and a tooltip.
 * Hover feedback appears only in a Fill scene and only while the pointer is off the GUI. A click
 * either hands back a selected inventory item with a refusal line, or cancels the tooltip and
 * calls Escape on the sibling Background controller.
 */
using UnityEngine;

public class CenterIslandEscapeController : MonoBehaviour
{
public GameManager.CursorType NavigationCursor = GameManager.CursorType.Navigation;

public string EscapeText = string.Empty;

private void Start()
{
}

private void Update()
{
}

private void OnMouseEnter()
{
	if (!GameManager.Instance.HUD.IsInputOverGUI && base.enabled && GameManager.Instance.State.ActiveScene.GetComponent<HOScene>().TypeOfScene == HOScene.SceneType.Fill)
	{
		GameManager.Instance.SetActiveCursor(this.NavigationCursor);
		Vector3 mousePosition = Input.mousePosition;
		// Measures from the screen centre and places the tooltip 20 units above the pointer. On a
		// 1024x768 screen with the mouse at (612, 400), the result is (100, 36).
		Vector3 positionOnScreen = new Vector3(mousePosition.x - (float)(Screen.width / 2), mousePosition.y - (float)(Screen.height / 2) + 20f, base.gameObject.transform.position.z);
		GameManager.Instance.HUD.NavTooltipPanel.GetComponent<NavTooltipPanelController>().ShowTooltip(this.EscapeText, positionOnScreen);
	}
}

private void OnMouseOver()
{
	// Drops the hover feedback whenever the pointer moves onto the GUI while it is still over this
	// hotspot.
	if (GameManager.Instance.HUD.IsInputOverGUI && base.enabled)
	{
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
		GameManager.Instance.HUD.NavTooltipPanel.GetComponent<NavTooltipPanelController>().HideTooltip();
	}
}

private void OnMouseExit()
{
	if (!GameManager.Instance.HUD.IsInputOverGUI && base.enabled && GameManager.Instance.State.ActiveScene.GetComponent<HOScene>().TypeOfScene == HOScene.SceneType.Fill)
	{
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
		GameManager.Instance.HUD.NavTooltipPanel.GetComponent<NavTooltipPanelController>().HideTooltip();
	}
}

private void OnMouseUpAsButton()
{
	if (!GameManager.Instance.HUD.IsInputOverGUI && base.enabled)
	{
		if (GameManager.Instance.HUD.SelectedItem != HUDController.InventoryItem.None)
		{
			GameManager.Instance.HUD.ReturnSelectedItem();
			GameManager.Instance.HUD.QueueDialog("I don't think I can use this on that.");
		}
		else
		{
			GameManager.Instance.HUD.NavTooltipPanel.GetComponent<NavTooltipPanelController>().Cancel();
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
			base.gameObject.transform.parent.FindChild("Background").GetComponent<CenterIslandSceneController>().Escape();
		}
	}
}
}
