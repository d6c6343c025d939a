/*
 * Exit hotspot in the cave that ends the game. Before the cave puzzle is complete it shows a
 * magnifier and, when clicked, a line saying the way is blocked. Afterwards it shows an upward
 * navigation cursor with a tooltip naming the destination. A click then ends the game, queues the
 * finale and starts navigation. Exits and clicks only take effect while the active scene is a Fill
 * scene, and clicking with a held item always returns the item with a refusal line.
 */
using UnityEngine;

public class CaveEscapeController : MonoBehaviour {
	public GameObject DestinationScene;
	public GameManager.CursorType NavigationCursor = GameManager.CursorType.Navigation;
	public NavigationContext.NavigationTransition TransitionType;
	public bool IsTooltipActive = true;
	
	/// <summary>
	/// Looked up in Start by absolute path; its IsTransitioning flag stops a second click from
	/// starting navigation during a transition.
	/// </summary>
	private TransitionCameraController TransitionCamera;
	
	// Use this for initialization
	void Start () {
		TransitionCamera = this.gameObject.transform.Find("/TransitionCamera").GetComponent<TransitionCameraController>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnMouseEnter() {
        if (!GameManager.Instance.HUD.IsInputOverGUI && this.enabled == true) {
			if (GameManager.Instance.State.IsCavePuzzleComplete == true) {
				GameManager.Instance.SetActiveCursor(GameManager.CursorType.NavigationUp);
				
				// Shifts the mouse position so that the origin is the screen centre, then raises
				// it 20 pixels. For example, on a 1024x768 screen a mouse at (600, 300) gives (88,
				// -64).
				Vector3 mouse = Input.mousePosition;
				Vector3 tooltipOrigin = new Vector3(mouse.x - Screen.width / 2,
													mouse.y - Screen.height / 2 + 20,
													this.gameObject.transform.position.z);
				if (IsTooltipActive == true) {
	                GameManager.Instance.HUD.NavTooltipPanel.GetComponent<NavTooltipPanelController>().ShowTooltip(DestinationScene.GetComponent<HOScene>().SceneName , tooltipOrigin);
				}
			} else {
				GameManager.Instance.SetActiveCursor(GameManager.CursorType.Magnifier);
			}
		}

	}
	
	/// <summary>
	/// Runs every frame while the pointer hovers, so moving onto a GUI element above the hotspot
	/// resets the cursor and hides the tooltip.
	/// </summary>
	void OnMouseOver() {
        if (GameManager.Instance.HUD.IsInputOverGUI && this.enabled == true) {
            GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
			if (IsTooltipActive == true) {
            	GameManager.Instance.HUD.NavTooltipPanel.GetComponent<NavTooltipPanelController>().HideTooltip();
			}
        }
	}

	void OnMouseExit() {
        if (!GameManager.Instance.HUD.IsInputOverGUI && this.enabled == true) {
            // The cursor reset and tooltip hide happen only while the active scene is a Fill
            // scene.
            if (GameManager.Instance.State.ActiveScene.GetComponent<HOScene>().TypeOfScene == HOScene.SceneType.Fill) {
                GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
				if (IsTooltipActive == true) {
                	GameManager.Instance.HUD.NavTooltipPanel.GetComponent<NavTooltipPanelController>().HideTooltip();
				}
            }
        }		
	}
	
    void OnMouseUpAsButton() {
        if (!GameManager.Instance.HUD.IsInputOverGUI && this.enabled == true) {
            if (GameManager.Instance.State.ActiveScene.GetComponent<HOScene>().TypeOfScene == HOScene.SceneType.Fill) {
				
				Debug.Log("NavigationController: Clicked: Destination: " + DestinationScene.name);
				
				// A held item takes priority: even after the puzzle is done, clicking with an item
				// only returns it.
				if (GameManager.Instance.HUD.SelectedItem != HUDController.InventoryItem.None) {
					GameManager.Instance.HUD.ReturnSelectedItem();
                    GameManager.Instance.HUD.QueueDialog("I don't think I can use this on that.");
				} else if (GameManager.Instance.State.IsCavePuzzleComplete == true) {	
					if (!TransitionCamera.IsTransitioning) {
	               		GameManager.Instance.State.EndGame();
		                if (IsTooltipActive == true) {
			                GameManager.Instance.HUD.NavTooltipPanel.GetComponent<NavTooltipPanelController>().Cancel();
						}
					
						HOScene toScene = DestinationScene.GetComponent<HOScene>();
						NavigationContext context = new NavigationContext();
					
	            		// Fill destinations need no origin, and Embed destinations open from the
	            		// mouse position. Any other scene type leaves the origin unset.
	            		switch (toScene.TypeOfScene) {
		               		case HOScene.SceneType.Fill: {
			             		break;
							}
			                case HOScene.SceneType.Embed: {
			                    context.Origin = GameManager.Instance.HUD.GetMousePositionAsScreenPosition();
			            	    break;
							}
						}
		        	
						context.DestinationScene = toScene;
						context.TransitionType = TransitionType;
					    // Set together with EndGame, before BeginNavigation is called.
					    GameManager.Instance.State.IsFinaleQueued = true;
			        	GameManager.Instance.BeginNavigation(context);
		            	GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
					}
                } else {
                    GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
                    GameManager.Instance.HUD.QueueDialog("The way appears to be blocked. I can't fit through.");
                }
            }
        }
	}
}
