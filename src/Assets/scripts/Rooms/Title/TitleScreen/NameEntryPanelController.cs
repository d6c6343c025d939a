using UnityEngine;

/// <summary>
/// Submission only closes the panel when the Input child holds text. An empty or null value leaves
/// the panel open, and the title buttons stay unresponsive while it is open.
/// </summary>
public class NameEntryPanelController : MonoBehaviour
{
    // Public member data
    public TitleScreenController TitleScreen;

    // Initialization
    void Start() {}
    
    // Update
    void Update() {}
	
	// OnSubmit catches the event fired via the 'Selection' Event Trigger.
	void OnSubmit()
	{
		// Make sure there is input
		if(!string.IsNullOrEmpty(gameObject.transform.FindChild("Input").GetComponent<UIInput>().value))
		{
            // Set the player name
            TitleScreen.SetPlayerName();
            
			// Hide the panel
			gameObject.SetActive(false);
		}
	}
}
