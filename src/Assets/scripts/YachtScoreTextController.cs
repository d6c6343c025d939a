/*
 * Shows one digit by moving a clipped sprite strip and clipping it to a tenth of its height.
 */
using UnityEngine;

public class YachtScoreTextController : MonoBehaviour {

	/// <summary>
	/// Captured in Start; UpdateValue offsets from it, so it needs Start to have run first.
	/// </summary>
	private Vector3 defaultPosition;
	
	// Use this for initialization
	void Start () {
		defaultPosition = this.gameObject.transform.localPosition;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void UpdateValue(int value) {
		// Example: value 3 shifts the strip up 66 units and clips from 0.6 to 0.7 of its height.
		float start = 0.9f - ((float)value * 0.1f);
		Vector3 pos = defaultPosition + new Vector3(0,22f * (float)value,0);
		this.gameObject.transform.localPosition = pos;
		this.gameObject.GetComponent<tk2dClippedSprite>().ClipRect = new Rect(0,start,1,0.1f);
	}
}
