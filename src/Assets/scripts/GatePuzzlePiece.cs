/*
 * One rotating dial of the gate puzzle. A click turns the dial 90 degrees with a 0.5 s tween,
 * plays a sound and asks the controller to recheck. This happens only while the controller reports
 * the puzzle as playable and the piece is not marked complete. A piece counts as correct when its
 * stored rotation is 0.
 */
using UnityEngine;
using Holoville.HOTween;

[RequireComponent (typeof(CircleCollider2D))]
public class GatePuzzlePiece : MonoBehaviour {
    public int dial = 1;
    public GatePuzzleController controller;
    private int m_rotation;
    private bool m_bComplete;
	
	public bool IsCorrect() {
		return m_rotation == 0;
	}
	
	public int GetRotation() {
		return m_rotation;
	}
	
	public void SetComplete() {
		m_bComplete = true;
	}
	
	/// <summary>
	/// Sets the rotation instantly, with no tween. IsCorrect compares the stored value, so only
	/// exactly 0 counts as correct.
	/// </summary>
	public void RotateTo(int rotation) {
		m_rotation = rotation;
		transform.localRotation = Quaternion.Euler(new Vector3(0, 0, m_rotation));
	}
	
	private void Rotate() {
		// The C# remainder keeps the sign, so the rotation runs 0, -90, -180, -270, then -360 %
		// 360 = 0, back at the correct value after four clicks.
		m_rotation = (m_rotation - 90) % 360;
		
        TweenParms tween = new TweenParms();
        tween.Prop("localRotation", new Vector3(0, 0, m_rotation));
        HOTween.To(this.transform, 0.5f, tween);
	}
	
	void OnMouseEnter() {
		if (controller.IsPlayable() && !m_bComplete) {
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Grip);
		}
	}
	
	/// <summary>
	/// Re-applies the grip cursor every frame while hovered, so it appears if the piece becomes
	/// playable during the hover.
	/// </summary>
	void OnMouseOver() {
		OnMouseEnter();	
	}
	
	void OnMouseExit() {
		if (controller.IsPlayable() && !m_bComplete) {
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
		}
	}
	
	void OnMouseUpAsButton() {
		if (controller.IsPlayable() && !m_bComplete) {
			GameManager.Instance.HUD.SoundEffects.Play("StoneTurn");
			Rotate();
			controller.Recheck();
		}
	}
}
