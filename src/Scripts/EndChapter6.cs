/*
 * A clickable hotspot that ends the chapter. Hovering sets a cursor and shows an "Opening" tooltip
 * near the mouse, and leaving hides both. Clicking with no item selected, outside GUI and outside
 * a camera transition saves level 15 as active and loads it. Clicking with an item selected
 * returns the item.
 */
using UnityEngine;
using Holoville.HOTween;


public class EndChapter6 : MonoBehaviour {

    private TransitionCameraController TransitionCamera;
    [SerializeField]
    private GameManager.CursorType cursor = GameManager.CursorType.NavigationUp;

    void Start () {
        // Looked up once here. The click handler reads it to refuse clicks while a camera
        // transition is running.
        TransitionCamera = gameObject.transform.Find("/TransitionCamera").GetComponent<TransitionCameraController>();
    }

    void OnMouseEnter()
    {
        if (!GameManager.Instance.HUD.IsInputOverGUI)
        {
             if (enabled)
             {
                 GameManager.Instance.SetActiveCursor(cursor);

                 Vector3 mousePos = Input.mousePosition;
                 // Moves the mouse position so the screen centre is the origin, then raises it 20
                 // pixels. On a 1920x1080 screen, a mouse at (960, 540) gives (0, 20).
                 Vector3 tooltipPosition = new Vector3(mousePos.x - Screen.width/2, mousePos.y - Screen.height/2 + 20, this.gameObject.transform.position.z);
                 GameManager.Instance.HUD.NavTooltipPanel.GetComponent<NavTooltipPanelController>().ShowTooltip("Opening", tooltipPosition);
             }
        }
    }

    void OnMouseOver()
    {
        // While the pointer is over GUI, the cursor is reverted every frame so the hotspot cursor
        // does not show through.
        if (GameManager.Instance.HUD.IsInputOverGUI)
        {
            if (enabled)
            {
                GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
            }
            
        }
    }

    void OnMouseExit()
    {
        if (!GameManager.Instance.HUD.IsInputOverGUI)
        {
            if(enabled) {
                GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
                GameManager.Instance.HUD.NavTooltipPanel.GetComponent<NavTooltipPanelController>().HideTooltip();
            }
        }
    }

    void OnMouseUpAsButton()
    {
        if (!GameManager.Instance.HUD.IsInputOverGUI) {
            if(enabled) {
                if(GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None) {
                    if(!TransitionCamera.IsTransitioning) {
                        Debug.Log("EndChapter6: Clicked: Ending chapter");
                        GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);

                        // With no arguments this stops every running tween before the level
                        // changes.
                        HOTween.Kill();
                            
                        // The active level is set and saved before loading, so the saved game
                        // points to the level being loaded.
                        GameManager.Instance.State.ActiveLevel = 15;
                        GameManager.Instance.SaveGame();
                        GameManager.Instance.LoadLevel(GameManager.Instance.State.ActiveLevel);

                    }
                }
                else {
                    // The wrong item goes back to the inventory with a line of dialog.
                    GameManager.Instance.HUD.ReturnSelectedItem();
                    GameManager.Instance.HUD.QueueDialog("I don't think I can use this on that.");
                }
            }
        }
    }
}
