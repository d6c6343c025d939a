using UnityEngine;

/// <summary>
/// Tarp in the dock scene that fades out when clicked and then deactivates itself.
/// </summary>
public class DockTarpController : MonoBehaviour
{
	// Initialization
	void Start() {}
	
	// Update
	void Update() {}

	// Mouse enters the area of the click target
	void OnMouseEnter()
	{
		if(!GameManager.Instance.HUD.IsInputOverGUI)
		{
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Hand);
		}
	}

	// Mouse leaves the area of the click target
	void OnMouseExit()
	{
		if(!GameManager.Instance.HUD.IsInputOverGUI)
		{
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
		}
	}
	
	// Mouse clicked
	void OnMouseUpAsButton()
	{
		if(!GameManager.Instance.HUD.IsInputOverGUI)
		{
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
			
			// Turn off the click target
			gameObject.collider.enabled = false;
			
			// Create a specification for the tween
			Holoville.HOTween.TweenParms parms = new Holoville.HOTween.TweenParms();
			// Fades to clear over 1 s. The collider was already switched off above, so repeated
			// clicks can't start a second fade.
			parms.Prop("color", Color.clear);
			parms.OnComplete(TarpFadeComplete);
			
			// Run the animation
			Holoville.HOTween.HOTween.To(gameObject.GetComponent<tk2dAnimatedSprite>(), 1.0f, parms);
			
			// Play the tarp sound effect
			GameManager.Instance.HUD.SoundEffects.Play("Dock_Tarp");
		}
	}
	
	void TarpFadeComplete()
	{
		// The tarp is only deactivated if input isn't over the GUI when the fade ends. Otherwise
		// it stays active, but it is invisible and cannot be clicked.
		if(!GameManager.Instance.HUD.IsInputOverGUI)
		{
			gameObject.GetComponent<tk2dAnimatedSprite>().Stop();
			gameObject.SetActive(false);
		}
	}
}
