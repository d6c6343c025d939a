using UnityEngine;
using Holoville.HOTween;

/// <summary>
/// Cave wall map puzzle controller.
/// </summary>
public class CaveWallMapPuzzle : MonoBehaviour
{
    /// <summary>
    /// The puzzle solution position which is the original puzzle position.
    /// </summary>
    public Transform puzzleSolutionPosition;

    private Vector3 m_screenPoint;

    private Vector3 m_dragOffset;

    private Vector3 m_downMousePosition;

    private bool m_bDragging;

    /// <summary>
    /// Angle in degrees; the piece counts as solved only at exactly 0. Each click subtracts 90
    /// modulo 360, and C# % keeps the sign of the left operand, so values stay in -270..0. Example:
    /// -90 → -180 → -270 → 0, three clicks from the start.
    /// </summary>
    private int m_rotation = -90;

    /// <summary>
    /// Called once per frame to check for movement of the puzzle.
    /// </summary>
    void Update()
    {
        CheckIsPuzzleComplete();
    }

    /// <summary>
    /// Checks if the puzzle is complete and disables it if it is.
    /// </summary>
    void CheckIsPuzzleComplete()
    {
        if (m_rotation == 0)
        {
            // The Vector2 cast drops z, so only the XY distance counts. The squared-distance limit
            // of 100 means within 10 world units of the solution.
            if (((Vector2)(transform.position - puzzleSolutionPosition.position)).sqrMagnitude < 100f)
            {
                GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
                GameManager.Instance.State.CaveWallMapSolved = true;
                // Deactivating the object stops Update, so the solved flag and cursor reset happen
                // once.
                gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Restricts the puzzle position to keep it in the window of the background.
    /// </summary>
    void RestrictPosition()
    {
        // collider.bounds is a world-space axis-aligned box. After a 90-degree turn the width and
        // height limits therefore swap.
        Vector3 dims = collider.bounds.extents;
        Bounds puzzleBounds = puzzleSolutionPosition.collider.bounds;
        Vector3 pos = transform.position;
        // If the piece is wider or taller than the window, both checks fire on that axis and the
        // second wins. The piece is then pinned to the right or top edge.
        if (pos.x - dims.x < puzzleBounds.center.x - puzzleBounds.extents.x)
        {
            pos.x = puzzleBounds.center.x - puzzleBounds.extents.x + dims.x;
        }
        if (pos.x + dims.x > puzzleBounds.center.x + puzzleBounds.extents.x)
        {
            pos.x = puzzleBounds.center.x + puzzleBounds.extents.x - dims.x;
        }
        if (pos.y - dims.y < puzzleBounds.center.y - puzzleBounds.extents.y)
        {
            pos.y = puzzleBounds.center.y - puzzleBounds.extents.y + dims.y;
        }
        if (pos.y + dims.y > puzzleBounds.center.y + puzzleBounds.extents.y)
        {
            pos.y = puzzleBounds.center.y + puzzleBounds.extents.y - dims.y;
        }
        transform.position = pos;
    }

    /// <summary>
    /// Called when the mouse enters the area of the mouse.
    /// </summary>
    void OnMouseEnter()
    {
        if (enabled && !GameManager.Instance.HUD.IsInputOverGUI && GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None)
        {
            GameManager.Instance.SetActiveCursor(GameManager.CursorType.Hand);
        }
    }

    /// <summary>
    /// Called when the mouse hovers over the area of the mouse.
    /// </summary>
    void OnMouseOver()
    {
        // Re-running the enter logic each hover frame restores the hand cursor if something else
        // changed it meanwhile.
        OnMouseEnter();
    }

    /// <summary>
    /// Called when the mouse exits the area of the mouse.
    /// </summary>
    void OnMouseExit()
    {
        if (enabled && !GameManager.Instance.HUD.IsInputOverGUI && GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None)
        {
            GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
        }
    }

    /// <summary>
    /// Called when the mouse first clicked down.
    /// </summary>
    void OnMouseDown()
    {
        if (enabled && !GameManager.Instance.HUD.IsInputOverGUI && GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None)
        {
            m_downMousePosition = Input.mousePosition;
            m_bDragging = false;
            // Keeping the piece's screen depth maps the mouse onto the piece's plane. The offset
            // keeps the grab point under the cursor instead of snapping the piece's center to it.
            m_screenPoint = Camera.main.WorldToScreenPoint(transform.position);
            m_dragOffset = transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, m_screenPoint.z));
        }
    }

    /// <summary>
    /// Called when the mouse is being dragged.
    /// </summary>
    void OnMouseDrag()
    {
        if (enabled && !GameManager.Instance.HUD.IsInputOverGUI && GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None)
        {
            Vector3 mousePoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, m_screenPoint.z);

            // More than 10 pixels (squared 100) from the press point marks this as a drag, so the
            // release will not rotate. The piece still follows smaller movements.
            if ((Input.mousePosition - m_downMousePosition).sqrMagnitude > 100f)
            {
                m_bDragging = true;
            }

            Vector3 cursorPosition = Camera.main.ScreenToWorldPoint(mousePoint) + m_dragOffset;
            transform.position = cursorPosition;
            RestrictPosition();
        }
    }

    /// <summary>
    /// Called when the mouse is released.
    /// </summary>
    void OnMouseUpAsButton()
    {
        // No item check here, so a release with an item selected hands that item back instead of
        // being ignored.
        if (enabled && !GameManager.Instance.HUD.IsInputOverGUI)
        {
            if (GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None)
            {
                GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
                // m_rotation changes at once while the tween runs 0.5 s, so Update can detect the
                // solution before the turn finishes visually.
                if (!m_bDragging)
                {
                    // Rotate the puzzle piece.
                    m_rotation = (m_rotation - 90) % 360;

                    // Animate the rotation.
                    TweenParms parms = new TweenParms();
                    parms.Prop("localRotation", new Vector3(0, 0, m_rotation), false);
                    HOTween.To(transform, 0.5f, parms);
                }
            }
            else
            {
                GameManager.Instance.HUD.ReturnSelectedItem();
            }
        }
    }
}
