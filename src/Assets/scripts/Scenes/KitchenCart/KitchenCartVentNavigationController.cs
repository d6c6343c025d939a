/*
 * Drives the vent hotspot, which reacts only while the active scene is a Fill scene and input is
 * not over the GUI. On hover it shows a magnifier before the vent screws are removed; afterwards
 * it shows the navigation cursor and a tooltip naming the storage cart. A click needs empty hands
 * and a finished stool drag. It then builds a NavigationContext and starts navigation: to the vent
 * scene while the screws are in, or to the storage cart after they are out, completing the
 * enter-the-cargo-cart task.
 */
using UnityEngine;

public class KitchenCartVentNavigationController : MonoBehaviour
{
    public GameManager.CursorType NavigationCursor = GameManager.CursorType.Navigation;

    public GameObject VentDestinationScene;
    public GameObject StorageCartDestinationScene;
    public NavigationContext.NavigationTransition TransitionType;

    /// <summary>
    /// When false, no tooltip is shown, hidden or cancelled.
    /// </summary>
    public bool IsTooltipActive = true;
	
	private TransitionCameraController TransitionCamera;

	// Use this for initialization
	void Start ()
	{
        // A leading slash makes Transform.Find search from the hierarchy root, so this needs a
        // top-level object named TransitionCamera.
        TransitionCamera = this.gameObject.transform.Find("/TransitionCamera").GetComponent<TransitionCameraController>();
	}

	// Update is called once per frame
	void Update ()
	{

	}

    private void OnMouseEnter()
    {
        if (!GameManager.Instance.HUD.IsInputOverGUI && this.enabled && GameManager.Instance.State.ActiveScene.GetComponent<HOScene>().TypeOfScene == HOScene.SceneType.Fill)
        {
            if (GameManager.Instance.State.IsKitchenCartVentScrewsRemoved)
            {
                GameManager.Instance.SetActiveCursor(NavigationCursor);

                Vector3 mouse = Input.mousePosition;
                // Centres the mouse on the screen and lifts it 20 units: on a 1024x768 screen, a
                // mouse at (600, 400) gives (88, 36).
                Vector3 position = new Vector3(mouse.x - (Screen.width / 2), mouse.y - (Screen.height / 2) + 20f, this.gameObject.transform.position.z);

                if(IsTooltipActive)
                {
                    GameManager.Instance.HUD.NavTooltipPanel.GetComponent<NavTooltipPanelController>().ShowTooltip(StorageCartDestinationScene.GetComponent<HOScene>().SceneName, position);
                }
            }
            else
            {
                GameManager.Instance.SetActiveCursor(GameManager.CursorType.Magnifier);
            }
        }
    }

    private void OnMouseOver()
    {
        // Runs while the pointer is over the vent but the HUD reports input over the GUI,
        // resetting the cursor and hiding the tooltip.
        if (GameManager.Instance.HUD.IsInputOverGUI && this.enabled)
        {
            GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
            if (GameManager.Instance.State.IsKitchenCartVentScrewsRemoved && IsTooltipActive)
            {
                GameManager.Instance.HUD.NavTooltipPanel.GetComponent<NavTooltipPanelController>().HideTooltip();
            }
        }
    }

    private void OnMouseExit()
    {
        if (!GameManager.Instance.HUD.IsInputOverGUI && this.enabled && GameManager.Instance.State.ActiveScene.GetComponent<HOScene>().TypeOfScene == HOScene.SceneType.Fill)
        {
            GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
            if (GameManager.Instance.State.IsKitchenCartVentScrewsRemoved && IsTooltipActive)
            {
                GameManager.Instance.HUD.NavTooltipPanel.GetComponent<NavTooltipPanelController>().HideTooltip();
            }
        }
    }

    private void OnMouseUpAsButton()
    {
        if (!GameManager.Instance.HUD.IsInputOverGUI && this.enabled && GameManager.Instance.State.ActiveScene.GetComponent<HOScene>().TypeOfScene == HOScene.SceneType.Fill)
        {
            // A held item is handed back with a refusal line, and the click does nothing else.
            if (GameManager.Instance.HUD.SelectedItem != HUDController.InventoryItem.None)
            {
                GameManager.Instance.HUD.ReturnSelectedItem();
                GameManager.Instance.HUD.QueueDialog("I don't think I can use this on that.");
                return;
            }
            
            // Assigns the task on the first click even if the stool isn't in place yet.
            if (GameManager.Instance.State.TaskData[TaskPanelController.Task.C2EnterTheCargoCart] == GameState.TaskState.Unassigned)
            {
                GameManager.Instance.HUD.ShowTask(TaskPanelController.Task.C2EnterTheCargoCart);
            }

            if (GameManager.Instance.State.IsKitchenCartStoolDragComplete)
            {
                // Clicks during a camera transition are dropped without feedback.
                if(!TransitionCamera.IsTransitioning)
                {
                    if (IsTooltipActive)
                    {
                        GameManager.Instance.HUD.NavTooltipPanel.GetComponent<NavTooltipPanelController>().Cancel();
                    }

                    HOScene DestinationScene;
                    // Before the screws are removed the click goes to the vent scene; afterwards
                    // it goes to the storage cart.
                    if(GameManager.Instance.State.IsKitchenCartVentScrewsRemoved)
                    {
                        DestinationScene = StorageCartDestinationScene.GetComponent<HOScene>();

                        GameManager.Instance.HUD.TaskPanel.GetComponent<TaskPanelController>().CompleteTask(TaskPanelController.Task.C2EnterTheCargoCart);
                    }
                    else
                    {
                        DestinationScene = VentDestinationScene.GetComponent<HOScene>();
                    }

                    NavigationContext navContext = new NavigationContext();
                    // Embed destinations open from the mouse position; Fill destinations leave
                    // Origin at its default.
                    switch (DestinationScene.TypeOfScene)
                    {
                        case HOScene.SceneType.Fill:
                            break;
                        case HOScene.SceneType.Embed:
                            navContext.Origin = GameManager.Instance.HUD.GetMousePositionAsScreenPosition();
                            break;
                    }
                    navContext.DestinationScene = DestinationScene;
                    navContext.TransitionType = TransitionType;

                    GameManager.Instance.BeginNavigation(navContext);
                    GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
                }
            }
            else
            {
                GameManager.Instance.HUD.QueueDialog("I can't reach the vent from here.");
            }
        }
    }
}
