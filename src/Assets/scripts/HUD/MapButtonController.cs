/*
 * Drives the map HUD button: hover plays its sprite animation forward or back unless locked, and a
 * press toggles the map through the HUD.
 */
using UnityEngine;

public class MapButtonController : MonoBehaviour 
{
	private UISpriteAnimationEx MapAnimation;

	private bool isMouseOver = false;
	private bool isLocked = false;

	// Use this for initialization
	void Start () 
	{
		MapAnimation = gameObject.GetComponent<UISpriteAnimationEx>();
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	
	private void OnHover(bool isOver) 
	{
		if (isOver)
		{
			isMouseOver = true;
		}
		else if (UICamera.hoveredObject != gameObject)
		{
			isMouseOver = false;
		}
		
		if (!isLocked)
		{
			if (isMouseOver)
			{
				MapAnimation.PlayForward();
			}
			else
			{
				MapAnimation.PlayReverse();
			}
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
		// Unlike the journal button, unlocking always rewinds the animation instead of matching
		// the current hover state.
		if (isLocked)
		{
			MapAnimation.PlayReverse();
		}
	    isLocked = !isLocked;
	}
	
	private void OnPress(bool pressing) 
	{
		if (pressing)
		{
			GameManager.Instance.HUD.ToggleMap();
		}
	}
}
