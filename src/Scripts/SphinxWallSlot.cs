/*
 * One slot of the sphinx wall puzzle. It holds a SphinxWallPiece as a child. Dragging the slot
 * moves its piece. Releasing near another slot swaps the two pieces, and releasing elsewhere
 * slides the piece back. A slot is correct when its piece accepts this slot's index.
 */
using Holoville.HOTween;
using UnityEngine;

public class SphinxWallSlot : MonoBehaviour
{

    [SerializeField]
    private SphinxWallPuzzleController controller = null;

    [SerializeField]
    private int slot = 0;

    private Vector3 m_screenPoint;
    private Vector3 m_dragOffset;
    private bool m_bIsDragging = false;

    public bool IsPieceCorrect()
    {
        // Expects the slot to hold a piece. GetPiece returns null when there is no child piece.
        return GetPiece().IsCorrectSlot(slot);
    }

    public SphinxWallPiece GetPiece()
    {
        SphinxWallPiece[] pieces;
        // The true flag includes inactive children, and only the first piece found is used.
        pieces = GetComponentsInChildren<SphinxWallPiece>(true);
        if (pieces.Length == 0)
        {
            return null;
        }
        return pieces[0];
    }

    private void OnMouseDown()
    {
        if (controller.IsPuzzleEnabled())
        {
            m_screenPoint = Camera.main.WorldToScreenPoint(transform.position);
            // Stores the slot's screen depth and the gap between the slot and the world point
            // under the cursor. The piece then keeps its grab offset instead of jumping to centre
            // on the cursor.
            m_dragOffset = transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, m_screenPoint.z));
        }
    }

    private void OnMouseDrag()
    {
        if (controller.IsPuzzleEnabled())
        {
            m_bIsDragging = true;
            Vector3 currentScreenPoint;
            Vector3 currentPosition;
            currentScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, m_screenPoint.z);
            // If the grab point was 10 units right of the slot centre, the piece centre stays 10
            // units left of the cursor while dragging.
            currentPosition = Camera.main.ScreenToWorldPoint(currentScreenPoint) + m_dragOffset;
            GetPiece().transform.position = currentPosition;
        }
    }

    private void OnMouseUp()
    {
        if (controller.IsPuzzleEnabled())
        {
            m_bIsDragging = false;
            SphinxWallPiece piece;
            piece = GetPiece();
            SphinxWallSlot other;
            // The controller is given the dropped piece's position and a 40-unit radius.
            other = controller.GetNearbySlot(piece.transform.position, 40f);
            if (other != null && other != this)
            {
                SphinxWallPiece otherPiece;
                otherPiece = other.GetPiece();
                // The dropped piece snaps into the other slot at once. That slot's piece is
                // reparented here, keeps its world position, and then tweens to this slot's centre
                // over 0.5 s.
                piece.transform.parent = other.transform;
                piece.transform.localPosition = Vector3.zero;
                otherPiece.transform.parent = transform;
                TweenParms parms;
                parms = new TweenParms();
                parms.Prop("localPosition", new Vector3(0f, 0f, 0f));
                HOTween.To(otherPiece.transform, 0.5f, parms);
            }
            else
            {
                TweenParms parms;
                parms = new TweenParms();
                parms.Prop("localPosition", new Vector3(0f, 0f, 0f));
                // When there is no nearby slot, or the nearest is this one, the piece slides back
                // to this slot's centre.
                HOTween.To(piece.transform, 0.5f, parms);
            }
        }
    }
}
