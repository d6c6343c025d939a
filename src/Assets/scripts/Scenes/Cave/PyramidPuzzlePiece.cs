using UnityEngine;
using Holoville.HOTween;

/// <summary>
/// Pyramid puzzle piece state and rotation.
/// </summary>
public class PyramidPuzzlePiece : MonoBehaviour
{
    /// <summary>
    /// A piece state.
    /// </summary>
    public enum State
    {
        /// <summary>
        /// Each state shows exactly one of the three sprites.
        /// </summary>
        Level,
        Raised,
        Down
    }

    /// <summary>
    /// The sprite used when the piece is level.
    /// </summary>
    public GameObject levelSprite;

    /// <summary>
    /// The sprite used when the piece is raised.
    /// </summary>
    public GameObject raisedSprite;

    /// <summary>
    /// The sprite used when the piece is down.
    /// </summary>
    public GameObject downSprite;

    /// <summary>
    /// The correct slot for the puzzle piece.
    /// </summary>
    public int correctSlot;

    /// <summary>
    /// Whether the sprites are inverted (i.e. have the 0 degree rotation look like a 180 degree rotation).
    /// </summary>
    public bool areSpritesInverted;

    /// <summary>
    /// The current rotation of the puzzle piece.
    /// </summary>
    private int m_rotation;

    /// <summary>
    /// Gets whether the puzzle piece is rotated correctly.
    /// </summary>
    public bool IsRotatedCorrectly()
    {
        // Correct only at exactly 0. Turns of -120 and -180 combine modulo 360: 0 → -180 → -300 →
        // -60 (-420 % 360), so half turns and thirds must cancel out.
        return m_rotation == 0;
    }

    /// <summary>
    /// Gets the current rotation of the puzzle piece.
    /// </summary>
    public int GetRotation()
    {
        return m_rotation;
    }

    /// <summary>
    /// Sets the current rotation of the puzzle piece.
    /// </summary>
    public void SetRotation(int rotation)
    {
        // Taken modulo 360 so saved values stay in the same range as values from Rotate.
        m_rotation = rotation % 360;
        transform.localRotation = Quaternion.Euler(new Vector3(0, 0, m_rotation));
    }

    /// <summary>
    /// Sets the state of the puzzle piece (which updates its visible sprite).
    /// </summary>
    public void SetState(State state)
    {
        levelSprite.SetActive(state == State.Level);
        raisedSprite.SetActive(state == State.Raised);
        downSprite.SetActive(state == State.Down);
    }

    /// <summary>
    /// Rotate the puzzle piece 180 degrees.
    /// </summary>
    public void RotateHalfForSlot(bool useTween)
    {
        // Two half turns cancel: 0 → -180 → 0 (-360 % 360 is 0).
        m_rotation = (m_rotation - 180) % 360;

        // Animate the rotation.
        if (useTween)
        {
            TweenParms parms = new TweenParms();
            // false makes the target absolute, so the tween ends at the stored angle whatever the
            // current rotation is.
            parms.Prop("localRotation", new Vector3(0, 0, m_rotation), false);
            HOTween.To(transform, 0.5f, parms);
        }
        else
        {
            transform.localRotation = Quaternion.Euler(new Vector3(0, 0, m_rotation));
        }
    }

    /// <summary>
    /// Rotate the puzzle piece 120 degrees.
    /// </summary>
    public void Rotate(bool useTween)
    {
        m_rotation = (m_rotation - 120) % 360;

        // Animate the rotation.
        if (useTween)
        {
            TweenParms parms = new TweenParms();
            parms.Prop("localRotation", new Vector3(0, 0, m_rotation), false);
            HOTween.To(transform, 0.5f, parms);
        }
        else
        {
            transform.localRotation = Quaternion.Euler(new Vector3(0, 0, m_rotation));
        }
    }
}
