/*
 * Fades the alpha of child widgets to zero over duration, then removes this component.
 */
using UnityEngine;

public class FadePanel : MonoBehaviour
{
	public float duration = 1.0f;
	
	float mStart;
	UIWidget[] mWidgets;
	
	void Start ()
	{
		mStart = Time.realtimeSinceStartup;
		mWidgets = GetComponentsInChildren<UIWidget>();
	}
	
	void Update()
	{
		// Uses real time, unaffected by timeScale. Duration 1 gives alpha 0.75 after 0.25 seconds;
		// a duration of 0 or less gives 0 at once.
		float alpha = duration > 0f ? 1f - Mathf.Clamp01((Time.realtimeSinceStartup - mStart) / duration) : 0f;
		
		foreach (UIWidget w in mWidgets)
		{
			Color c = w.color;
			c.a = alpha;
			w.color = c;
		}
		
		if (alpha == 0f) Destroy(this);
	}
}
