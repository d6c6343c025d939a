/*
 * Makes a scene object into a clickable hotspot that navigates to DestinationScene. Hover events
 * set the cursor, show or hide the HUD navigation tooltip, and toggle two lists of objects. A
 * click either rejects a selected inventory item or builds a NavigationContext and starts
 * navigation through GameManager. Entering, exiting and clicking react only while the pointer
 * isn't over GUI, this component is enabled, and the active scene is a Fill scene. OnMouseOver
 * runs every frame the pointer stays on the object.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class NavigationController : MonoBehaviour
{
    public GameObject DestinationScene;
    public NavigationContext.NavigationTransition TransitionType;
    public GameManager.CursorType NavigationCursor = GameManager.CursorType.Navigation;
    public bool IsTooltipActive = true;
    public string SoundName = string.Empty;
    public List<GameObject> objectsToggledOnHover = new List<GameObject>();
    public List<GameObject> objectsDisabledOnHover = new List<GameObject>();

    /// <summary>
    /// Found by absolute path in Start; clicks are ignored while it reports a transition in
    /// progress.
    /// </summary>
    private TransitionCameraController TransitionCamera = null;

    private void Start()
    {
        TransitionCamera = transform.Find("/TransitionCamera").GetComponent<TransitionCameraController>();
    }

    private void Update()
    {
    }

    private void OnMouseEnter()
    {
        if (!GameManager.Instance.HUD.IsInputOverGUI && enabled)
        {
            if (GameManager.Instance.State.ActiveScene.GetComponent<HOScene>().TypeOfScene == HOScene.SceneType.Fill)
            {
                // The cursor changes for any destination, but the tooltip below is only shown for
                // Fill destinations.
                GameManager.Instance.SetActiveCursor(NavigationCursor);

                // Don't show tooltip on embed scenes
                if (DestinationScene.GetComponent<HOScene>().TypeOfScene == HOScene.SceneType.Fill || DestinationScene.GetComponent<HOScene>().TypeOfScene == HOScene.SceneType.Fill) {
                    Vector3 pos = Input.mousePosition;
                    // Turns the mouse position into an offset from the screen centre, raised by
                    // 20; on a 1024 by 768 screen, a mouse at (612, 400) gives (100, 52) with this
                    // object's world z.
                    Vector3 offset = new Vector3(pos.x - Screen.width / 2, pos.y - Screen.height / 2 + 20, gameObject.transform.position.z);

                    if (IsTooltipActive)
                    {
                        GameManager.Instance.HUD.NavTooltipPanel.GetComponent<NavTooltipPanelController>().ShowTooltip(DestinationScene.GetComponent<HOScene>().SceneName, offset);
                    }
                }
            }
        }
    }

    private void OnMouseOver()
    {
        // Disable and hide when mouse is over a UI element
        if (GameManager.Instance.HUD.IsInputOverGUI && enabled)
        {
            GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
            if (DestinationScene.GetComponent<HOScene>().TypeOfScene == HOScene.SceneType.Fill || DestinationScene.GetComponent<HOScene>().TypeOfScene == HOScene.SceneType.Fill)
            {
                if (IsTooltipActive)
                {
                    GameManager.Instance.HUD.NavTooltipPanel.GetComponent<NavTooltipPanelController>().HideTooltip();
                }
            }
        }

        // Enable and show when mouse returns from over a UI element
        if (enabled) {
            // Re-applied every frame while hovering, whatever the GUI state, so these objects stay
            // shown or hidden until OnMouseExit undoes them.
            for (int i = 0; i < objectsToggledOnHover.Count; i++) {
                objectsToggledOnHover[i].SetActive(true);
            }
            for (int i = 0; i < objectsDisabledOnHover.Count; i++) {
                objectsDisabledOnHover[i].SetActive(false);
            }
        }
    }

    private void OnMouseExit()
    {
        if (!GameManager.Instance.HUD.IsInputOverGUI && enabled)
        {
            if (GameManager.Instance.State.ActiveScene.GetComponent<HOScene>().TypeOfScene == HOScene.SceneType.Fill)
            {
                GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
                // Tooltips should not appear when context changes due to an embed scene
                if (DestinationScene.GetComponent<HOScene>().TypeOfScene == HOScene.SceneType.Fill || DestinationScene.GetComponent<HOScene>().TypeOfScene == HOScene.SceneType.Fill)
                {
                    if (IsTooltipActive)
                    {
                        GameManager.Instance.HUD.NavTooltipPanel.GetComponent<NavTooltipPanelController>().HideTooltip();
                    }
                }
            }
        }

        // Enable elements on mouse exit
        if (enabled) {
            // Undoes the hover toggles whenever the pointer leaves, regardless of GUI state.
            for (int i = 0; i < objectsToggledOnHover.Count; i++) {
                objectsToggledOnHover[i].SetActive(false);
            }
            for (int i = 0; i < objectsDisabledOnHover.Count; i++) {
                objectsDisabledOnHover[i].SetActive(true);
            }
        }
    }

    private void OnMouseUpAsButton()
    {
        if (!GameManager.Instance.HUD.IsInputOverGUI && enabled)
        {
            if (GameManager.Instance.State.ActiveScene.GetComponent<HOScene>().TypeOfScene == HOScene.SceneType.Fill)
            {
                // A selected inventory item can't be used on a navigation hotspot, so it is
                // returned to the inventory and a dialog line is queued instead of navigating.
                if (GameManager.Instance.HUD.SelectedItem != HUDController.InventoryItem.None) {
                    GameManager.Instance.HUD.ReturnSelectedItem();
                    GameManager.Instance.HUD.QueueDialog("I don't think I can use this on that.");
                } else if (TransitionCamera.IsTransitioning == false) {
                    Debug.Log("NavigationController: Clicked: Destination: " + DestinationScene.name);

                    // Disable the tooltip
                    if (IsTooltipActive)
                    {
                        // Cancel snaps the tooltip closed at once instead of playing it backwards
                        // as HideTooltip does.
                        GameManager.Instance.HUD.NavTooltipPanel.GetComponent<NavTooltipPanelController>().Cancel();
                    }

                    NavigationContext context = new NavigationContext();
                    HOScene destination = DestinationScene.GetComponent<HOScene>();

                    // Calculate origin
                    switch (destination.TypeOfScene)
                    {
                        case HOScene.SceneType.Fill:
                            break;
                        case HOScene.SceneType.Embed:
                            context.Origin = GameManager.Instance.HUD.GetMousePositionAsScreenPosition();
                            break;
                        default:
                            break;
                    }

                    context.DestinationScene = destination;
                    context.TransitionType = TransitionType;

                    // A null or empty SoundName plays nothing.
                    if (SoundName != null && !string.Empty.Equals(SoundName))
                    {
                        GameManager.Instance.HUD.SoundEffects.Play(SoundName, false);
                    }

                    // Disable elements on mouse exit
                    if (enabled) {
                        // Hover toggles are reset before navigating, the same way OnMouseExit
                        // resets them.
                        for (int i = 0; i < objectsToggledOnHover.Count; i++) {
                            objectsToggledOnHover[i].SetActive(false);
                        }
                        for (int i = 0; i < objectsDisabledOnHover.Count; i++) {
                            objectsDisabledOnHover[i].SetActive(true);
                        }
                    }

                    GameManager.Instance.BeginNavigation(context);
                    GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
                }
            }
        }
    }
}
