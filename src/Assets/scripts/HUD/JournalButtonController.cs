/*
 * Drives the journal HUD button. NGUI hover events open or close its sprite animation and play a
 * click sound, and a press toggles the journal through the HUD. While locked, the animation
 * ignores hover; ToggleLock releases it and replays it to match the current hover state.
 */
using UnityEngine;

public class JournalButtonController : MonoBehaviour 
{
	private UISpriteAnimationEx JournalAnimation;
	
	private bool isLocked = false;
	private bool isMouseOver = false;

	// Use this for initialization
	void Start ()
	{
		// Cached once here; OnHover and ToggleLock call it without re-fetching.
		JournalAnimation = gameObject.GetComponent<UISpriteAnimationEx>();
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	private void OnHover(bool isOver) 
	{
		Debug.Log("OnHover: " + isOver);
		if (isOver)
		{
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
			isMouseOver = true;
		}
		else if (UICamera.hoveredObject != gameObject)
		{
			// Reached only on a hover-out when the UI camera no longer reports this object as
			// hovered. A hover-out that arrives while it is still hovered leaves the flag set.
			isMouseOver = false;
		}
		
		if (!isLocked)
		{
			if (isMouseOver)
			{
				GameManager.Instance.HUD.SoundEffects.Play("JournalClick");
				JournalAnimation.PlayForward();
			}
			else
			{
				JournalAnimation.PlayReverse();
			}
		}
	}
	
	public bool IsMouseOver
	{
		get
		{
			return isMouseOver;
		}
		set
		{
			isMouseOver = value;
		}
	}
	
	public bool IsLocked
	{
		get
		{
			return isLocked;
		}
		set
		{
			isLocked = value;
		}
	}
	
	public void ToggleLock()
	{
	    isLocked = !isLocked;
		
		// On unlock, the animation catches up with any hover change that happened while locked.
		if (!isLocked)
		{
			if (isMouseOver)
			{
				JournalAnimation.PlayForward();
			}
			else
			{
				JournalAnimation.PlayReverse();
			}
		}
	}
	
	private void OnPress(bool pressing) 
	{
		if (pressing)
		{
			GameManager.Instance.HUD.ToggleJournal();
		}
	}
}
