using UnityEngine;

/// <summary>
/// General store door puzzle controller.
/// </summary>
public class LockedGeneralStoreDoor : MonoBehaviour
{
    /// <summary>
    /// The knob ball animation.
    /// </summary>
    [SerializeField]
    private HOAnimation knobAnimation;

    /// <summary>
    /// Called once per frame.
    /// </summary>
    void Update()
    {
    }

    /// <summary>
    /// Called when the mouse enters the area of the generic mouse.
    /// </summary>
    void OnMouseEnter()
    {
        // Every mouse handler here repeats this guard: the component must be enabled, the pointer
        // must not be over HUD GUI, and no inventory item may be selected. This keeps the hand
        // cursor from replacing an item cursor.
        if (enabled && !GameManager.Instance.HUD.IsInputOverGUI && GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None)
        {
            GameManager.Instance.SetActiveCursor(GameManager.CursorType.Hand);
        }
    }

    /// <summary>
    /// Called when the mouse hovers over the area of the generic mouse.
    /// </summary>
    void OnMouseOver()
    {
        if (enabled && !GameManager.Instance.HUD.IsInputOverGUI && GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None)
        {
            GameManager.Instance.SetActiveCursor(GameManager.CursorType.Hand);
        }
    }

    /// <summary>
    /// Called when the mouse exits the area of the generic mouse.
    /// </summary>
    void OnMouseExit()
    {
        // Only resets to the default cursor under the same guard, so an item cursor or a GUI
        // cursor is left alone.
        if (enabled && !GameManager.Instance.HUD.IsInputOverGUI && GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None)
        {
            GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
        }
    }

    /// <summary>
    /// Called when the mouse is released.
    /// </summary>
    void OnMouseUpAsButton()
    {
        if (enabled && !GameManager.Instance.HUD.IsInputOverGUI && GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None)
        {
            // A click changes no game state, so the door gives this line and knob animation on
            // every click.
            GameManager.Instance.HUD.QueueDialog("It appears they are closed. Seems rather early.");
            knobAnimation.Animate();
        }
    }
}
