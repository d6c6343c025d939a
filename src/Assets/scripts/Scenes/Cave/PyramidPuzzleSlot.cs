using UnityEngine;
using Holoville.HOTween;

/// <summary>
/// Pyramid puzzle slot logic and puzzle interaction.
/// </summary>
public class PyramidPuzzleSlot : MonoBehaviour
{
    /// <summary>
    /// The controller for the puzzle, gets updated by the puzzle controller.
    /// </summary>
    public PyramidPuzzle puzzleController;

    /// <summary>
    /// The slot index for this slot.
    /// </summary>
    public int slot;

    /// <summary>
    /// Whether the slot is inverted (i.e. has the 0 index rotation be at its 180 index position).
    /// </summary>
    public bool isSlotInverted;

    /// <summary>
    /// Whether the user is currently dragging the piece.
    /// </summary>
    private bool m_bIsDragging;

    /// <summary>
    /// The screen position of the slot when the drag started.
    /// </summary>
    private Vector3 m_screenPoint;

    /// <summary>
    /// The offset between the slot and the cursor when the drag started.
    /// </summary>
    private Vector3 m_dragOffset;

    /// <summary>
    /// Update this instance.
    /// </summary>
    void Update()
    {
    }

    /// <summary>
    /// Determines whether the puzzle piece in the slot is being dragged.
    /// </summary>
    public bool IsDragging()
    {
        return m_bIsDragging;
    }

    /// <summary>
    /// Determines whether this puzzle piece is correct for the slot.
    /// </summary>
    public bool IsPieceCorrect()
    {
        // An empty slot always counts as correct. An occupied slot needs its own piece at rotation
        // 0.
        return !HasPiece() || (GetPiece().correctSlot == slot && GetPiece().IsRotatedCorrectly());
    }

    /// <summary>
    /// Determines whether this slot has a piece.
    /// </summary>
    public bool HasPiece()
    {
        return GetPiece() != null;
    }

    /// <summary>
    /// Sets the state of this slot's piece.
    /// </summary>
    public void SetPieceState(PyramidPuzzlePiece.State state)
    {
        if (HasPiece())
        {
            GetPiece().SetState(state);
        }
    }

    /// <summary>
    /// Gets this slot's puzzle piece.
    /// </summary>
    public PyramidPuzzlePiece GetPiece()
    {
        // Searches all children, including inactive ones, on every call. The first piece found is
        // treated as the slot's piece.
        PyramidPuzzlePiece[] pieces = GetComponentsInChildren<PyramidPuzzlePiece>(true);
        if (pieces.Length == 0)
        {
            return null;
        }
        return pieces[0];
    }

    /// <summary>
    /// Called when the user holds the mouse down.
    /// </summary>
    void OnMouseDown()
    {
        // There is no enabled or HUD check here. Input depends only on the puzzle enabling and
        // disabling the slot colliders.
        if (HasPiece())
        {
            m_screenPoint = Camera.main.WorldToScreenPoint(transform.position);
            m_dragOffset = transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, m_screenPoint.z));
        }
    }

    /// <summary>
    /// Called when the user is dragging the mouse.
    /// </summary>
    void OnMouseDrag()
    {
        // Set even when the slot is empty, which still locks the selection in SetCurrentSlot
        // during the drag.
        m_bIsDragging = true;
        if (HasPiece())
        {
            Vector3 mousePoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, m_screenPoint.z);
            Vector3 cursorPosition = Camera.main.ScreenToWorldPoint(mousePoint) + m_dragOffset;
            // Only the piece moves; the slot stays put, so the piece can tween back to local zero.
            GetPiece().transform.position = cursorPosition;
        }
    }

    /// <summary>
    /// Called when the user releases the mouse anywhere.
    /// </summary>
    void OnMouseUp()
    {
        m_bIsDragging = false;
        if (HasPiece())
        {
            PyramidPuzzlePiece piece = GetPiece();
            // Looks for a slot within 40 world units of where the piece was dropped.
            PyramidPuzzleSlot slot = puzzleController.GetNearbySlot(piece.transform.position, 40f);
            // A drop on this slot, an occupied slot, or no slot sends the piece back.
            if (slot != null && slot != this && !slot.HasPiece())
            {
                // Move the piece to the nearby slot.
				GameManager.Instance.HUD.SoundEffects.Play("CavePyramidPuzzle_PlacePiece", false);
                piece.transform.parent = slot.transform;
                piece.transform.localPosition = Vector3.zero;

                // Animate rotation if the slots have different orientations.
                if (isSlotInverted != slot.isSlotInverted)
                {
					// Moving between slots of different orientation turns the piece 180 degrees.
					// This changes its stored angle, so correctness accounts for the slot's
					// inversion.
					GameManager.Instance.HUD.SoundEffects.Play("CavePyramidPuzzle_RotatePiece", false);
                    piece.RotateHalfForSlot(true);
                }
            }
            else
            {
                // Animate back to original position.
                TweenParms parms = new TweenParms();
                parms.Prop("localPosition", new Vector3(0, 0, 0), false);
                HOTween.To(piece.transform, 0.5f, parms);
				GameManager.Instance.HUD.SoundEffects.Play("CavePyramidPuzzle_SlidePiece", false);
            }
        }
    }

    /// <summary>
    /// Called when the user mouse over starts on the slot.
    /// </summary>
    void OnMouseOver()
    {
        // Tried every hover frame. The raise applies only if SetCurrentSlot accepted this slot,
        // which it refuses while another slot's piece is being dragged.
        puzzleController.SetCurrentSlot(this);
        if (puzzleController.IsSlotSelected(this))
        {
            SetPieceState(PyramidPuzzlePiece.State.Raised);
        }
    }

    /// <summary>
    /// Called when the user mouse over exits on the slot.
    /// </summary>
    void OnMouseExit()
    {
        // The piece stays raised while it is being dragged out of the slot.
        if (HasPiece() && !m_bIsDragging)
        {
            GetPiece().SetState(PyramidPuzzlePiece.State.Level);
        }
    }

    /// <summary>
    /// Called when the user mouse-down-mouse-up (i.e. clicks) on the slot.
    /// </summary>
    void OnMouseUpAsButton()
    {
        // Rotate the puzzle piece.
        if (HasPiece())
        {
            // Each click turns the piece -120 degrees with a 0.5 s tween.
            GetPiece().Rotate(true);
			GameManager.Instance.HUD.SoundEffects.Play("CavePyramidPuzzle_RotatePiece", false);
        }
    }
}
