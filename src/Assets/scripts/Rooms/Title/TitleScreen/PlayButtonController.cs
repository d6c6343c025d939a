using UnityEngine;

/// <summary>
/// Title screen play button. It ignores hover and click while the name-entry panel is active.
/// </summary>
public class PlayButtonController : MonoBehaviour
{
    // Private member data
    private tk2dSprite sprite;
	
	// Public member data
	public GameObject DifficultyPanel;
	/// <summary>
	/// Must be assigned, because every mouse handler reads its active state.
	/// </summary>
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
	        sprite.spriteId = sprite.GetSpriteIdByName("PlayButtonActive");
	        
	        // Move the sprite up
	        Holoville.HOTween.HOTween.Kill(gameObject.name);
	        // Raises the button 10 units, from y -331 to -321, after killing any tween keyed by
	        // this object's name.
	        Holoville.HOTween.HOTween.To(gameObject.transform, 0.25f, new Holoville.HOTween.TweenParms().Prop("localPosition", new Vector3(-300.0f, -321.0f, 5.0f)).Id(gameObject.name));
		}
    }

    // Mouse leaves the area of the click target
    void OnMouseExit()
    {
		// Make sure that the practice friend name-entry panel isn't up
		if(!NameEntryPanel.activeInHierarchy)
		{
	        // Revert back to the default sprite
	        sprite.spriteId = sprite.GetSpriteIdByName("PlayButtonIdle");
	        
	        // Move the sprite down
	        Holoville.HOTween.HOTween.Kill(gameObject.name);
	        Holoville.HOTween.HOTween.To(gameObject.transform, 0.25f, new Holoville.HOTween.TweenParms().Prop("localPosition", new Vector3(-300.0f, -331.0f, 5.0f)).Id(gameObject.name));
	    }
	}
    
    // Mouse clicked
    void OnMouseUpAsButton()
    {
		// Make sure that the practice friend name-entry panel isn't up
		if(!NameEntryPanel.activeInHierarchy)
		{
	    	// An ActiveLevel of 1 or less opens the difficulty panel first. Any higher level
	    	// starts play directly.
	    	if(GameManager.Instance.State.ActiveLevel <= 1)
	    	{
                DifficultyPanel.SetActive(true);
	    	}
	    	else
	    	{
                GameManager.Instance.Play();
	    	}
		}
	}
}
