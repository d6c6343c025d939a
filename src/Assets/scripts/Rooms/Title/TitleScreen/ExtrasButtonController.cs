using UnityEngine;

/// <summary>
/// Title screen extras button. It opens the extras room and hides the title screen, and it ignores
/// input while the name-entry panel is active.
/// </summary>
public class ExtrasButtonController : MonoBehaviour
{
    // Private member data
    private tk2dSprite sprite;
    
	// Public member data
	public GameObject ExtrasRoom;
	public GameObject ProfilePanel;
	public GameObject NameEntryPanel;
	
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
		// Make sure that the practice friend name-entry panel isn't up
		if(!NameEntryPanel.activeInHierarchy)
		{
		    // Play an appropriate sound effect
		    GameObject.Find("SoundEffects").GetComponent<SoundEffectsController>().Play("TitleScreen_ButtonHover");
		
	        // Change the sprite
	        sprite.spriteId = sprite.GetSpriteIdByName("ExtrasButtonActive");
	        
	        // Move the sprite up
	        Holoville.HOTween.HOTween.Kill(gameObject.name);
	        // Same 10-unit raise as the other title buttons. The tween is keyed by object name, so
	        // this button's name must differ from the other buttons' names.
	        Holoville.HOTween.HOTween.To(gameObject.transform, 0.25f, new Holoville.HOTween.TweenParms().Prop("localPosition", new Vector3(-164.5f, -325.0f, 6.0f)).Id(gameObject.name));
		}
    }

    // Mouse leaves the area of the click target
    void OnMouseExit()
    {
		// Make sure that the practice friend name-entry panel isn't up
		if(!NameEntryPanel.activeInHierarchy)
		{
	        // Revert back to the default sprite
	        sprite.spriteId = sprite.GetSpriteIdByName("ExtrasButtonIdle");
	        
	        // Move the sprite down
	        Holoville.HOTween.HOTween.Kill(gameObject.name);
	        Holoville.HOTween.HOTween.To(gameObject.transform, 0.25f, new Holoville.HOTween.TweenParms().Prop("localPosition", new Vector3(-164.5f, -335.0f, 6.0f)).Id(gameObject.name));
		}
    }
    
    // Mouse clicked
    void OnMouseUpAsButton()
    {
		// Make sure that the practice friend name-entry panel isn't up
		if(!NameEntryPanel.activeInHierarchy)
		{
			// Get the extras room and start the animation sequence
			ExtrasRoom.transform.FindChild("Background").GetComponent<TitleScreenExtrasRoomController>().Navigate();
	        // Navigate is called on the room's Background before ExtrasRoom itself is activated.
	        ExtrasRoom.SetActive(true);
			// The title screen is hidden last, below. This button sits under it, so the button
			// goes inactive too.
			ProfilePanel.SetActive(false);
			
			// Turn off the title screen music
			GameObject.Find("SoundEffects").GetComponent<SoundEffectsController>().StopBackgroundMusic();
			
			// Hide the title screen
			gameObject.transform.parent.gameObject.SetActive(false);
		}
    }
}
