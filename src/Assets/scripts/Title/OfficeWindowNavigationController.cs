/*
 * Makes a navigation hotspot to the office that goes to one of two scenes. If both candles are lit
 * it leads to LitOffice, otherwise to DarkOffice, and the tooltip uses the same rule to show the
 * destination's SceneName. Every handler acts only when the active scene is a Fill scene and the
 * pointer is not over the GUI. A click starts a NavigationContext through GameManager unless an
 * item is selected or a transition is running.
 */
using UnityEngine;
using Holoville.HOTween;

public class OfficeWindowNavigationController : MonoBehaviour {
	public GameObject DarkOffice;
	public GameObject LitOffice;
	public NavigationContext.NavigationTransition TransitionType;
	public GameManager.CursorType NavigationCursor = GameManager.CursorType.Navigation;

	/// <summary>
	/// Found in Start by the absolute path "/TransitionCamera", so that root object must exist when
	/// this starts.
	/// </summary>
	private TransitionCameraController TransitionCamera;

	// Use this for initialization
	void Start () {
		TransitionCamera = gameObject.transform.Find("/TransitionCamera").GetComponent<TransitionCameraController>();
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnMouseEnter() {
		if (!GameManager.Instance.HUD.IsInputOverGUI && GameManager.Instance.State.ActiveScene.GetComponent<HOScene>().TypeOfScene == HOScene.SceneType.Fill) {
			GameManager.Instance.SetActiveCursor(NavigationCursor);
			Vector3 mousePos = Input.mousePosition;
			// Moves the mouse position so the screen centre is the origin, then lifts it 20 px. On
			// a 1024x768 screen, a mouse at (600, 400) gives (88, 52).
			Vector3 tipPos = new Vector3(mousePos.x - Screen.width / 2, mousePos.y - Screen.height / 2 + 20, gameObject.transform.position.z);
			// Both candle flags must be true; a single lit candle still shows the dark office.
			if (GameManager.Instance.State.IsHenrysOfficeLeftCandleLit && GameManager.Instance.State.IsHenrysOfficeRightCandleLit) {
				GameManager.Instance.HUD.NavTooltipPanel.GetComponent<NavTooltipPanelController>().ShowTooltip(LitOffice.GetComponent<HOScene>().SceneName, tipPos);
			}
			else {
				GameManager.Instance.HUD.NavTooltipPanel.GetComponent<NavTooltipPanelController>().ShowTooltip(DarkOffice.GetComponent<HOScene>().SceneName, tipPos);
			}
		}
	}
	
	void OnMouseExit() {
		if (!GameManager.Instance.HUD.IsInputOverGUI && GameManager.Instance.State.ActiveScene.GetComponent<HOScene>().TypeOfScene == HOScene.SceneType.Fill) {
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
			GameManager.Instance.HUD.NavTooltipPanel.GetComponent<NavTooltipPanelController>().HideTooltip();
		}
	}
	
	void OnMouseUpAsButton() {
		if (!GameManager.Instance.HUD.IsInputOverGUI && GameManager.Instance.State.ActiveScene.GetComponent<HOScene>().TypeOfScene == HOScene.SceneType.Fill) {
			// A selected item blocks navigation; it is handed back and a refusal is queued.
			if (GameManager.Instance.HUD.SelectedItem != HUDController.InventoryItem.None) {
				GameManager.Instance.HUD.ReturnSelectedItem();
				GameManager.Instance.HUD.QueueDialog("I don't think I can use this on that.");
			}
			else if (!TransitionCamera.IsTransitioning){
				// Fixes the bug where mousing over navigation, clicking, and then quickly moving the mouse prevents the activeCursor from updating.
				GameManager.Instance.HUD.NavTooltipPanel.GetComponent<NavTooltipPanelController>().Cancel();
				
				HOScene destination;
				if (GameManager.Instance.State.IsHenrysOfficeLeftCandleLit && GameManager.Instance.State.IsHenrysOfficeRightCandleLit) {
					destination = LitOffice.GetComponent<HOScene>();
				}
				else {
					destination = DarkOffice.GetComponent<HOScene>();
				}
				
				// The destination is chosen by the same candle rule as the tooltip, so the click
				// goes where the tooltip said.
				NavigationContext context = new NavigationContext();
				context.DestinationScene = destination;
				context.TransitionType = TransitionType;
				GameManager.Instance.BeginNavigation(context);
				GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
			}
		}
	}
}
