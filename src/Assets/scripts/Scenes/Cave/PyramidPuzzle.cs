using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Holoville.HOTween;
using System;

/// <summary>
/// Pyramid puzzle controller.
/// </summary>
public class PyramidPuzzle : MonoBehaviour
{
    /// <summary>
    /// The list of puzzle slots.
    /// </summary>
    public List<PyramidPuzzleSlot> slots = new List<PyramidPuzzleSlot>();

    /// <summary>
    /// The end animation.
    /// </summary>
    public HOAnimation endAnimation;

    /// <summary>
    /// The currently selected puzzle slot.
    /// </summary>
    private PyramidPuzzleSlot m_selectedSlot;

    /// <summary>
    /// Whether the puzzle has completed.
    /// </summary>
    private bool m_bEnded;

    /// <summary>
    /// Called each time the puzzle is enabled
    /// </summary>
    void OnEnable()
    {
        // Nothing is restored, scrambled or enabled while no game state exists.
        if (GameManager.Instance.State != null)
        {
            // Scrambling happens only once per game state. After that, every enable reapplies the
            // saved layout.
            if (GameManager.Instance.State.PyramidPuzzleGenerated)
            {
                // On re-entering the puzzle scene, restore the user-saved state.
                RestoreState();
            }
            else
            {
                // On first-time entering the puzzle scene, scramble the puzzle pieces.
                ScramblePuzzle();
            }

            // Input opens only after the missing piece has been placed, and only until the puzzle
            // is completed.
            if (GameManager.Instance.State.PyramidPiecePlaced && !GameManager.Instance.State.PyramidPuzzleCompleted)
            {
                EnablePuzzle();
            }
        }
    }

    /// <summary>
    /// Called once per frame to handle the puzzle's ending conditions.
    /// </summary>
    void Update()
    {
        // EndPuzzle sets m_bEnded before its first yield, and StartCoroutine runs up to that yield
        // at once. The counter and sound therefore fire once. A skip also sets m_bEnded first, so
        // a skipped puzzle never reaches this increment.
        if (!m_bEnded && IsPuzzleCompleted())
        {
            GameManager.Instance.State.PuzzlesCompleted++;
            GameManager.Instance.HUD.SoundEffects.PlayUISound("MiniGameComplete");
            StartCoroutine(EndPuzzle());
        }
    }

    /// <summary>
    /// Completes the puzzle for the player, while disabling input.
    /// </summary>
    public void SkipPuzzle()
    {
        // Includes inactive children under the parent so every piece is found. A piece whose
        // correctSlot matches no slot keeps its current parent but is still centered.
        PyramidPuzzlePiece[] pieces = transform.parent.GetComponentsInChildren<PyramidPuzzlePiece>(true);
        for (int i = 0; i < pieces.Length; i++)
        {
            for (int j = 0; j < slots.Count; j++)
            {
                if (slots[j].slot == pieces[i].correctSlot)
                {
                    pieces[i].transform.parent = slots[j].transform;
                    break;
                }
            }
            pieces[i].transform.localPosition = Vector3.zero;
            pieces[i].transform.localRotation = Quaternion.identity;
        }
        StartCoroutine(EndPuzzle());
    }

    /// <summary>
    /// Animates the puzzle's ending sequence.
    /// </summary>
    private IEnumerator EndPuzzle()
    {
        // Set before any yield so Update cannot start a second ending in the same or a later
        // frame.
        m_bEnded = true;

        // Disable collisions.
        for (int i = 0; i < slots.Count; i++)
        {
            // Turning off the slot colliders stops further hover, drag and rotate input during the
            // ending. Every slot must carry a PolygonCollider2D.
            slots[i].GetComponent<PolygonCollider2D>().enabled = false;
        }

        // Wait for the last piece to flip back down.
        yield return new WaitForSeconds(1.0f);

        // Disable skipping once it starts rather than having the skip protection pause between animations.
		HOScene scene = GetComponentInParent<HOScene>();
		// Skip is turned off here, not at the start, so the first one-second wait can still be
		// skipped.
		scene.IsPuzzle = false;
		scene.IsSkippable = false;
        GameManager.Instance.HUD.DeactivateSkipButton();
        GameManager.Instance.HUD.HidePuzzleInstructions();
        GameManager.Instance.HUD.IsSkipFillPaused = true;

        // Flip all the pieces down.
        for (int i = 0; i < slots.Count; i++)
        {
            slots[i].SetPieceState(PyramidPuzzlePiece.State.Down);
        }

        // Reset the currently selected piece.
        m_selectedSlot = null;

        // Show the key in the vase.
        endAnimation.AnimationCompleted = OnAnimationCompleted;
        // Completion is written to the game state only from this animation's callback, not when
        // the pieces become correct.
        endAnimation.Animate();

		yield return new WaitForSeconds(1f);
		GameManager.Instance.HUD.SoundEffects.Play("CavePyramidPuzzle_Open", false);

        // Animate the journal puzzle piece.
        GameManager.Instance.HUD.BlockInput();
        // The button is found by the child name "JournalButton" under the bottom panel. Input
        // stays blocked for the 1.5 s its animation plays forward.
        Transform journalButton = GameManager.Instance.HUD.BottomPanel.transform.FindChild("JournalButton");
        UISpriteAnimationEx anim = journalButton.GetComponent<UISpriteAnimationEx>();
        anim.PlayForward();
		GameManager.Instance.HUD.SoundEffects.Play("JournalWriting", false);
        yield return new WaitForSeconds(1.5f);
        GameManager.Instance.HUD.BottomPanel.transform.FindChild("JournalButton").GetComponent<UISpriteAnimationEx>().PlayReverse();
        GameManager.Instance.HUD.AllowInput();
    }

    /// <summary>
    /// Handles the last key in vase animation completion.
    /// </summary>
    private void OnAnimationCompleted()
    {
        GameManager.Instance.State.PyramidPuzzleCompleted = true;
    }

    /// <summary>
    /// Returns whether the puzzle pieces are in the correct positions and rotations.
    /// </summary>
    private bool IsPuzzleCompleted()
    {
        // Empty slots count as correct, so the blank slot never blocks completion.
        for (int i = 0; i < slots.Count; i++)
        {
            if (!slots[i].IsPieceCorrect())
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Saves the current state of the puzzle pieces positions and rotations.
    /// </summary>
    private void SaveState()
    {
        for (int i = 0; i < slots.Count; i++)
        {
            // Per slot index, stores the piece's correctSlot as its identity, or -1 for an empty
            // slot with rotation 0. The state arrays must be at least slots.Count long.
            GameManager.Instance.State.PyramidPuzzleSlots[i] = slots[i].HasPiece() ? slots[i].GetPiece().correctSlot : -1;
            GameManager.Instance.State.PyramidPuzzleRotations[i] = slots[i].HasPiece() ? slots[i].GetPiece().GetRotation() : 0;
        }
    }

    /// <summary>
    /// Restores the saved state of the puzzle pieces positions and rotations.
    /// </summary>
    private void RestoreState()
    {
        // Temporarily reparent all the pieces to determine their correctr slot.
        Dictionary<int, PyramidPuzzlePiece> pieceMap = new Dictionary<int, PyramidPuzzlePiece>();
        for (int i = 0; i < slots.Count; i++)
        {
            if (slots[i].HasPiece())
            {
                // correctSlot is the key, so two pieces with the same correctSlot make Add throw.
                pieceMap.Add(slots[i].GetPiece().correctSlot, slots[i].GetPiece());
                // Detaching moves the piece out of the slot so later HasPiece checks ignore it.
                // This relies on the piece being the slot's first child.
                slots[i].transform.GetChild(0).parent = null;
            }
        }

        // Restore the pieces back to their slot making sure to account for rotation.
        for (int i = 0; i < slots.Count; i++)
        {
            if (GameManager.Instance.State.PyramidPuzzleSlots[i] != -1)
            {
                // The saved id must match a piece found above, or the lookup throws.
                PyramidPuzzlePiece piece = pieceMap[GameManager.Instance.State.PyramidPuzzleSlots[i]];
                piece.transform.parent = slots[i].transform;
                piece.transform.localPosition = Vector3.zero;
                // The saved angle already includes any half turns made for inverted slots, so no
                // FixRotations is needed here.
                piece.SetRotation(GameManager.Instance.State.PyramidPuzzleRotations[i]);
            }
        }
    }

    /// <summary>
    /// Makes sure all puzzle pieces have their sprites oriented correctly for their slot.
    /// </summary>
    private void FixRotations()
    {
        for (int i = 0; i < slots.Count; i++)
        {
            // A mismatch gets an instant 180-degree turn, which also changes the piece's stored
            // angle.
            if (slots[i].HasPiece() && (slots[i].isSlotInverted != slots[i].GetPiece().areSpritesInverted))
            {
                slots[i].GetPiece().RotateHalfForSlot(false);
            }
        }
    }

    /// <summary>
    /// Scrambles the puzzle pieces while making sure it remains solvable.
    /// </summary>
    private void ScramblePuzzle()
    {
        // Start by scrambling the pieces around (which also scrambles their correctness).
        int iterations = 3 + GameManager.Instance.State.DifficultyLevel * 4;
        // Difficulty sets the work: 0 gives 3 slides and 4 turns, 1 gives 7 and 8, 2 gives 11 and
        // 12.
        int r = (GameManager.Instance.State.DifficultyLevel + 1) * 4;
        // Slot 0 must start empty because it is the first blank. Otherwise this only logs an error
        // and carries on.
        PyramidPuzzleSlot blankSlot = slots[0];
        if (blankSlot.HasPiece())
        {
            Debug.LogError("Pyramid Puzzle: Unexpected initial state");
        }
        // Seeded from milliseconds since startup, so each new game gets a different scramble.
        System.Random rand = new System.Random(Mathf.RoundToInt(Time.realtimeSinceStartup * 1000f));
        while (iterations > 0)
        {
            // Any occupied slot may be picked, not only neighbours of the blank. Picks of the
            // empty slot are retried without counting, so at least one slot must hold a piece or
            // this loop never exits.
            int np = rand.Next(slots.Count);
            if (slots[np].HasPiece())
            {
                // Slide selected piece to the blank slot.
                PyramidPuzzlePiece p = slots[np].GetPiece();
                // Reparenting alone moves the piece, because GetPiece reads a slot's children. The
                // old slot becomes the new blank.
                p.transform.parent = blankSlot.transform;
                p.transform.localPosition = Vector3.zero;

                // Swap blank piece.
                blankSlot = slots[np];
                iterations--;
            }
        }

        // Then rotate randomly selected puzzle pieces several times each.
        while (r > 0)
        {
            int np = rand.Next(slots.Count);
            if (slots[np].HasPiece())
            {
                // Each turn is -120 degrees, so three turns on one piece bring it back to 0. A
                // piece can end up already correct.
                slots[np].GetPiece().Rotate(false);
                r--;
            }
        }

        // Flip the sprites of any pieces that ended up in slots that need it.
        FixRotations();

        // The flag and the layout are saved together so re-entering restores this scramble instead
        // of making a new one.
        GameManager.Instance.State.PyramidPuzzleGenerated = true;
        SaveState();
    }

    /// <summary>
    /// Determines if the slot is the currently selected slot.
    /// </summary>
    public bool IsSlotSelected(PyramidPuzzleSlot slot)
    {
        return m_selectedSlot == slot;
    }

    /// <summary>
    /// Sets the currently selected slot and reverts the state of the previous one.
    /// </summary>
    public void SetCurrentSlot(PyramidPuzzleSlot slot)
    {
        if (m_selectedSlot != slot)
        {
            // While the selected slot's piece is being dragged, hovering other slots does not
            // change the selection or lower the dragged piece.
            if (m_selectedSlot == null || !m_selectedSlot.IsDragging())
            {
                // Revert all pieces to state level so we don't have 2 slots up at once.
                for (int i = 0; i < slots.Count; i++)
                {
                    slots[i].SetPieceState(PyramidPuzzlePiece.State.Level);
                }

                // Raise current slot piece (if any).
                slot.SetPieceState(PyramidPuzzlePiece.State.Raised);

                // Set current selection to current slot.
                m_selectedSlot = slot;
            }
        }
    }

    /// <summary>
    /// Gets the first slot within the radius of the given position.
    /// </summary>
    public PyramidPuzzleSlot GetNearbySlot(Vector3 point, float radius)
    {
        // Find a nearby slot and return it.
        for (int i = 0; i < slots.Count; i++)
        {
            // Distance is in XY only. The first slot in list order within the radius wins, not the
            // closest.
            if (Vector2.Distance(slots[i].transform.position, point) < radius)
            {
                return slots[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Enables the puzzle for the user.
    /// </summary>
    private void EnablePuzzle()
    {
		HOScene scene = GetComponentInParent<HOScene>();
		scene.IsPuzzle = true;
		scene.IsSkippable = true;
        GameManager.Instance.HUD.ActivateSkipButton();
        GameManager.Instance.HUD.ShowPuzzleInstructions();
        GameManager.Instance.HUD.IsSkipFillPaused = false;
        // The dialog and the whole-puzzle collider are turned off so clicks reach the individual
        // slot colliders.
        GetComponent<SimpleDialogController>().enabled = false;
        collider.enabled = false;
        for (int i = 0; i < slots.Count; i++)
        {
            slots[i].collider2D.enabled = true;
            if (slots[i].HasPiece())
            {
                slots[i].GetPiece().SetState(PyramidPuzzlePiece.State.Level);
            }
        }
    }

    /// <summary>
    /// Called when the mouse user clicks on the puzzle.
    /// </summary>
    private void OnMouseUpAsButton()
    {
        // Reacts only when the pyramid piece is the selected item. Placing it consumes the item
        // and opens the puzzle.
        if (enabled && !GameManager.Instance.HUD.IsInputOverGUI && GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.PyramidPuzzlePiece)
        {
            GameManager.Instance.HUD.RemoveItemFromInventory(HUDController.InventoryItem.PyramidPuzzlePiece);
            GameManager.Instance.HUD.SoundEffects.Play("CavePyramidPuzzle_PlacePiece", false);
            GameManager.Instance.State.PyramidPiecePlaced = true;
            EnablePuzzle();
        }
    }
}
