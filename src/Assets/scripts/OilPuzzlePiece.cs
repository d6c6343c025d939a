using UnityEngine;

public class OilPuzzlePiece : MonoBehaviour
{
	public bool isImportantPiece = true;
	
	public int rotation
	{
		get;
		private set;
	}
	
	void Update()
	{
		
	}
	
	/// <summary>
	/// If this is an important piece, it is correct if it is at 0 deg.
	/// Non-important pieces are thus always correct
	/// </summary>
	/// <returns> true for correct, false for not correct</returns>
	public bool IsCorrect()
	{
		// The check is an exact test for 0. That works because RotatePiece keeps rotation within
		// 0, -90, -180 and -270.
		return (!isImportantPiece || rotation == 0);
	}
	
	/// <summary>
	/// Rotates the piece instantly to an angle.
	/// This is only to be used by the button to set the new state
	/// </summary>
	/// <param name="rotate">angle to rotate to, must be multiple of 90 degrees </param>
	public void RotateTo(int rotate)
	{
		// The value is stored as given. Values saved by OilPuzzleController already come from
		// RotatePiece, so they are in range.
		rotation = rotate;
		transform.localRotation = Quaternion.Euler(new Vector3(0, 0, rotation));
	}
	
	/// <summary>
	/// Rotates the piece by 90 degrees clockwise
	/// </summary>
	/// <param name="tween">if true, rotates with tween, else rotates instantaneously</param>
	public void RotatePiece(bool tween)
	{
		// In C#, % keeps the sign of the dividend, so rotation steps 0, -90, -180, -270 and then
		// back to 0, since -360 % 360 is 0. It never becomes positive.
		rotation = (rotation - 90) % 360;
		if(tween == true)
		{
			Holoville.HOTween.TweenParms parms = new Holoville.HOTween.TweenParms();
			parms.Prop("localRotation", new Vector3(0, 0, rotation), false);
			Holoville.HOTween.HOTween.To(transform, 0.5f, parms);
		}
		else
		{
			transform.localRotation = Quaternion.Euler(new Vector3(0, 0, rotation));	
		}
	}
}
