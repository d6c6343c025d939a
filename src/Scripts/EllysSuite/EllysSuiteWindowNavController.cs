/*
 * A navigation hotspot on the suite window whose target depends on IsEllysSuiteWindowOpened.
 * Before the window is opened, a click opens the window close-up with no transition; afterwards it
 * fades to the train windows scene. Hovering shows a magnifier, or once opened a left-navigation
 * cursor with a tooltip naming the train windows scene. Clicks are ignored while the transition
 * camera is transitioning.
 */
using UnityEngine;

public class EllysSuiteWindowNavController : MonoBehaviour {

  public GameObject EllysSuiteWindowScene;
  public GameObject TrainWindowsScene;

  private TransitionCameraController TransitionCamera;

  void Start() {
    // The leading slash makes Find search from the hierarchy root, so a root object named
    // TransitionCamera must exist.
    TransitionCamera = gameObject.transform.Find("/TransitionCamera").GetComponent<TransitionCameraController>();
  }

  void Update() {}

  void OnMouseEnter() {
    if (!GameManager.Instance.HUD.IsInputOverGUI && enabled) {
      if (GameManager.Instance.State.IsEllysSuiteWindowOpened) {
        GameManager.Instance.SetActiveCursor(GameManager.CursorType.NavigationLeft);
        if (TrainWindowsScene.GetComponent<HOScene>().TypeOfScene == HOScene.SceneType.Fill) {
          Vector3 mousePosition = Input.mousePosition;
          // Converts mouse pixels to coordinates centred on the screen and raised 20 units: on a
          // 1024x768 screen, a mouse at (600, 400) gives (88, 36).
          Vector3 topLeft = new Vector3(mousePosition.x - (Screen.width / 2), mousePosition.y - (Screen.height / 2) + 20, gameObject.transform.position.z);
          GameManager.Instance.HUD.NavTooltipPanel.GetComponent<NavTooltipPanelController>().ShowTooltip(TrainWindowsScene.GetComponent<HOScene>().SceneName, topLeft);
        }
      } else {
        GameManager.Instance.SetActiveCursor(GameManager.CursorType.Magnifier);
      }
    }
  }

  void OnMouseExit() {
    if (!GameManager.Instance.HUD.IsInputOverGUI && enabled) {
      GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
      if (GameManager.Instance.State.IsEllysSuiteWindowOpened && TrainWindowsScene.GetComponent<HOScene>().TypeOfScene == HOScene.SceneType.Fill) {
        GameManager.Instance.HUD.NavTooltipPanel.GetComponent<NavTooltipPanelController>().HideTooltip();
      }
    }
  }

  void OnMouseUpAsButton() {
    // Clicks are handled only while the active scene is a Fill scene.
    if (!GameManager.Instance.HUD.IsInputOverGUI && enabled && GameManager.Instance.State
        .ActiveScene.GetComponent<HOScene>().TypeOfScene == HOScene.SceneType.Fill) {
      // Holding an inventory item returns it and shows a dialog instead of navigating.
      if (GameManager.Instance.HUD.SelectedItem != HUDController.InventoryItem.None) {
        GameManager.Instance.HUD.ReturnSelectedItem();
        GameManager.Instance.HUD.QueueDialog("I don't think I can use this on that.");
      } else if (!TransitionCamera.IsTransitioning) {
        if (GameManager.Instance.State.IsEllysSuiteWindowOpened) {
          // The tooltip is shown only in the opened state, so it is cancelled only then.
          GameManager.Instance.HUD.NavTooltipPanel.GetComponent<NavTooltipPanelController>().Cancel();
        }

        NavigationContext context = new NavigationContext();
        HOScene destinationScene;

        if (!GameManager.Instance.State.IsEllysSuiteWindowOpened) {
          destinationScene = EllysSuiteWindowScene.GetComponent<HOScene>();
          context.TransitionType = NavigationContext.NavigationTransition.None;
        } else {
          destinationScene = TrainWindowsScene.GetComponent<HOScene>();
          context.TransitionType = NavigationContext.NavigationTransition.Fade;
        }

        // Embed destinations open from the mouse position; Fill destinations need no origin.
        switch (destinationScene.TypeOfScene) {
          case HOScene.SceneType.Fill:
            break;
          case HOScene.SceneType.Embed:
            context.Origin = GameManager.Instance.HUD.GetMousePositionAsScreenPosition();
            break;
        }

        context.DestinationScene = destinationScene;

        GameManager.Instance.BeginNavigation(context);
        GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
      }
    }
  }
}
