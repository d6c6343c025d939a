using UnityEngine;

/// <summary>
/// Title screen options button. It loads current settings into the options panel and toggles the
/// panel, and it ignores input while the name-entry panel is active.
/// </summary>
public class OptionsButtonController : MonoBehaviour
{
    // Private member data
    private tk2dSprite sprite;
	
	// Public member data
    public TitleScreenController titleScreen;
	/// <summary>
	/// The code looks up children of this panel by name. It needs CursorCheckbox,
	/// FullscreenCheckbox, DialogVolumeSlider, SoundFxVolumeSlider and MusicVolumeSlider.
	/// </summary>
	public UIPanel OptionsPanel;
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
	        sprite.spriteId = sprite.GetSpriteIdByName("OptionsButtonActive");
	        
	        // Move the sprite up
	        Holoville.HOTween.HOTween.Kill(gameObject.name);
	        // Raises the button 10 units, from y -335 to -325, after killing any tween keyed by
	        // this object's name.
	        Holoville.HOTween.HOTween.To(gameObject.transform, 0.25f, new Holoville.HOTween.TweenParms().Prop("localPosition", new Vector3(163.0f, -325.0f, 6.0f)).Id(gameObject.name));
		}
    }

    // Mouse leaves the area of the click target
    void OnMouseExit()
    {
		// Make sure that the practice friend name-entry panel isn't up
		if(!NameEntryPanel.activeInHierarchy)
		{
	        // Revert back to the default sprite
	        sprite.spriteId = sprite.GetSpriteIdByName("OptionsButtonIdle");
	        
	        // Move the sprite down
	        Holoville.HOTween.HOTween.Kill(gameObject.name);
	        Holoville.HOTween.HOTween.To(gameObject.transform, 0.25f, new Holoville.HOTween.TweenParms().Prop("localPosition", new Vector3(163.0f, -335.0f, 6.0f)).Id(gameObject.name));
		}
    }
    
    // Mouse clicked
    void OnMouseUpAsButton()
    {
		// Make sure that the practice friend name-entry panel isn't up
		if(!NameEntryPanel.activeInHierarchy)
		{
            // The controls are refreshed on every click, including the click that closes the
            // panel.
            OptionsPanel.transform.FindChild("CursorCheckbox").GetComponent<UIToggle>().value = GameManager.Instance.IsHardwareCursorEnabled();
            OptionsPanel.transform.FindChild("FullscreenCheckbox").GetComponent<UIToggle>().value = GameManager.Instance.IsFullScreen();
			
			// Set active toggle/slider values
            OptionsPanel.transform.FindChild("DialogVolumeSlider").GetComponent<UISlider>().value = GameManager.Instance.State.VolumeDialog;
            // The volume sliders are loaded from the saved state before CacheAudioValues runs, so
            // the cache sees the loaded values.
            OptionsPanel.transform.FindChild("SoundFxVolumeSlider").GetComponent<UISlider>().value = GameManager.Instance.State.VolumeSoundFx;
            OptionsPanel.transform.FindChild("MusicVolumeSlider").GetComponent<UISlider>().value = GameManager.Instance.State.VolumeMusic;
			
			// Cache the cancellation values.
			titleScreen.CacheAudioValues();
            
	        // Toggles the panel, so a second click hides it again. By then, the values have
	        // already been reloaded and cached a second time.
	        OptionsPanel.gameObject.SetActive(!OptionsPanel.gameObject.activeSelf);
		}
    }
}
