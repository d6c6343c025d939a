using UnityEngine;

/// <summary>
/// Scrolls the profile list. Each 0.2 of scrollbar value equals one row of 32 units, with positions
/// 0 to 5.
/// </summary>
public class ScrollButtonController : MonoBehaviour
{
	public UIScrollBar ScrollBar;
	public UIPanel ScrollViewPanel;
	
	/// <summary>
	/// Thumb y runs from 50 at value 0 down to -50 at value 1.
	/// </summary>
	public Transform Thumb;
	
	// Initialization
	void Start() {}
	
	// Update
	void Update() {}

	// Panel is made active
	void OnEnable()
	{
		// Adjust the scroll initial position so the active profile is visible
		for(int x=0; x<ScrollViewPanel.transform.childCount; x++)
		{
			// Try to get the toggle from the child
			UIToggle child = ScrollViewPanel.transform.GetChild(x).GetComponent<UIToggle>();
			
			// Check that the child was the toggle controller and that the child is active
			if(child != null && child.gameObject.activeInHierarchy)
			{
				// Get the profile number from the toggle
				int profileId;
		
				// Check to see if we are looking at the current game and that we were able to parse the profile id
				if(child.transform.FindChild("Check").GetComponent<UISprite>().color.a != 0.0f && int.TryParse(child.gameObject.name.Substring(4), out profileId))
				{
					// Adjust the slider so that the active profile appears at the bottom of the visible list.  Since the
					// scrollbar is moved at intervals of 20% we use a max function to save at least the first two profiles
					// from going out of bounds.
					int temp = Mathf.Max(0, (profileId - 3));

					// Set the scroll bar.
					ScrollBar.value = Mathf.Lerp(0.0f, 1.0f, Mathf.Min(1.0f, ((float)temp/5.0f)));
					
					// Don't check the remaining toggles
					break;
				}
			}
		}
		
		// Update the profiles shown
		UpdateProfilesShown();
	}
	
	// Up button pressed
	void ScrollUp()
	{
		// One step up is 0.2. Values of 0.2 or less snap to 0, so the value never goes negative.
		if(ScrollBar.value > 0.2f)
		{
			ScrollBar.value -= 0.2f;
		}
		else
		{
			ScrollBar.value = 0.0f;
		}
		
		// Update the profiles shown
		UpdateProfilesShown();
	}
	
	// Down button pressed
	void ScrollDown()
	{
		// One step down is 0.2. Values of 0.8 or more snap to 1.
		if(ScrollBar.value < 0.8f)
		{
			ScrollBar.value += 0.2f;
		}
		else
		{
			ScrollBar.value = 1.0f;
		}
		
		// Update the profiles shown
		UpdateProfilesShown();
	}
	
	// Update the profiles shown
	public void UpdateProfilesShown()
	{
		// Get the current closest scrollbar value
		int scrollPosition = Mathf.RoundToInt(Mathf.Lerp(0.0f, 5.0f, ScrollBar.value));
		
		// Clamp to valid numbers
		scrollPosition = Mathf.Clamp(scrollPosition, 0, Mathf.Max(0, (GameManager.Instance.GetAllSavedGameContexts().Count - 5)));
		
		// Move the displayed profiles to the botton
		ScrollViewPanel.clipOffset = new Vector2(0.0f, (-32.0f * (float)(scrollPosition)));
		
		// Move the panel accordingly, this is because UIPanel clipping doesn't always seem to
		// refresh itself.
		Vector3 temp = ScrollViewPanel.transform.localPosition;
		// This uses the same 32 units per row as clipOffset with the opposite sign, so content and
		// clip region stay aligned. For example, value 0.6 gives row 3, a clipOffset of -96 and y
		// = 96.
		temp.y = (32.0f * (float)(scrollPosition));
		ScrollViewPanel.transform.localPosition = temp;
		
		// Update the relative position of the thumbnail
		Thumb.transform.localPosition = new Vector3(-1.0f, Mathf.Lerp(50.0f, -50.0f, ScrollBar.value), 0.0f);
	}
}
