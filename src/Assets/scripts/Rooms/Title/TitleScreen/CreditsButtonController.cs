using UnityEngine;

/// <summary>
/// On hover, swaps the sprite and raises the button 10 units, from y -335 to -325. This class
/// handles no click.
/// </summary>
public class CreditsButtonController : MonoBehaviour
{
	// Private member data
	private tk2dSprite sprite;

	// Initialization
	void Start() 
	{	
		// Initialize the sprite we are going to be modifying
		sprite = GetComponent<tk2dSprite>();
	}
	
	// Update
	void Update() {}
	
	// Mouse enters the area of the click target
	void OnMouseEnter()
	{
		// Change the sprite
		sprite.spriteId = sprite.GetSpriteIdByName("CreditButtonActive");
		
		// Move the sprite up
		Holoville.HOTween.HOTween.Kill(gameObject.name);
		// The tween id is the object's name. Killing by that id first stops an unfinished hover
		// tween from fighting this one, so buttons need unique names.
		Holoville.HOTween.HOTween.To(gameObject.transform, 0.25f, new Holoville.HOTween.TweenParms().Prop("localPosition", new Vector3(-164.5f, -325.0f, 14.0f)).Id(gameObject.name));
	}

	// Mouse leaves the area of the click target
	void OnMouseExit()
	{
		// Revert back to the default sprite
		sprite.spriteId = sprite.GetSpriteIdByName("CreditButtonIdle");
		
		// Move the sprite down
		Holoville.HOTween.HOTween.Kill(gameObject.name);
		Holoville.HOTween.HOTween.To(gameObject.transform, 0.25f, new Holoville.HOTween.TweenParms().Prop("localPosition", new Vector3(-164.5f, -335.0f, 14.0f)).Id(gameObject.name));
	}
}
