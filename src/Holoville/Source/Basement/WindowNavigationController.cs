using UnityEngine;

/// <summary>
/// Window hotspot with three states read from saved flags. Once the lock is opened it goes to
/// FinalScene. Once the crate is pushed it goes to DestinationScene with a fade. Otherwise it
/// cycles through hint lines.
/// </summary>
public class WindowNavigationController : MonoBehaviour
{
	// Variables..
	private int dialogCycle = 0;
	public GameObject DestinationScene;
	public GameObject FinalScene;

	// Use this for initialization
	void Start()
	{
	}

	// Update is called once per frame..
	void Update()
	{
	}

	// Unity3D methods..
	void OnMouseEnter()
	{
		// First, check to see if the user is over the inventory bar..
		if (GameManager.Instance.HUD.IsInputOverGUI == false)
		{
			// Check to see if the user already completed the two branching tasks..
			if (GameManager.Instance.State.IsIntroductionBasementLockOpened == true)
			{
				// Update cursor..
				GameManager.Instance.SetActiveCursor(GameManager.CursorType.NavigationUpRight);
				
				// Show the tooltip..
				Vector3 pos = Input.mousePosition;
				// Turns the mouse position into coordinates centred on the screen, moved 20 px up.
				// On a 1024x768 screen, mouse (600, 400) gives (88, 36).
				Vector3 pos2 = new Vector3((pos.x - (Screen.width/2)), pos.y - (Screen.height/2) + 20, gameObject.transform.position.z);
				GameManager.Instance.HUD.NavTooltipPanel.GetComponent <NavTooltipPanelController>().ShowTooltip("Alley", pos2);				
			}
			else
			{
				GameManager.Instance.SetActiveCursor(GameManager.CursorType.Magnifier);
			}

		}
	}
	
	void OnMouseExit()
	{
		if (GameManager.Instance.HUD.IsInputOverGUI == false)
		{
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
			
			// Check to see if the user already completed the two branching tasks..
			if (GameManager.Instance.State.IsIntroductionBasementLockOpened == true)
			{
				// Hide the tooltip..
				GameManager.Instance.HUD.NavTooltipPanel.GetComponent <NavTooltipPanelController>().HideTooltip();				
			}
		}
	}

	void OnMouseUpAsButton()
	{
		// First, check to see if the user is over the inventory bar..
		if (GameManager.Instance.HUD.IsInputOverGUI == false)
		{
			// Check to see if the user already completed the two branching tasks..
			if (GameManager.Instance.State.IsIntroductionBasementLockOpened == true)
			{
				// Cancel the tooltip..
				GameManager.Instance.HUD.NavTooltipPanel.GetComponent <NavTooltipPanelController>().Cancel();

				// Load the final scene..
				HOScene destinationObject = FinalScene.GetComponent <HOScene>();
				// No transition type or origin is set on this path, so NavigationContext keeps its
				// defaults.
				NavigationContext context = new NavigationContext();
				context.DestinationScene = destinationObject;
				GameManager.Instance.BeginNavigation(context);
				
				// Finally, reset cursor..
				GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
			}
			else if (GameManager.Instance.State.IsIntroductionBasementPushCrateComplete == true)
			{
				// cancel the tooltip..
				GameManager.Instance.HUD.NavTooltipPanel.GetComponent <NavTooltipPanelController>().Cancel();
				
				// Load the first scene..
				HOScene destinationObject = DestinationScene.GetComponent <HOScene>();
				NavigationContext context = new NavigationContext();
				context.DestinationScene = destinationObject;
				// The fade to black starts from the click position.
				context.TransitionType = NavigationContext.NavigationTransition.FadeToBlack;
				context.Origin = GameManager.Instance.HUD.GetMousePositionAsScreenPosition();
				GameManager.Instance.BeginNavigation(context);
				
				// Finally, reset cursor..
				GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
			}
			else
			{
				// Determine which text to show..
				switch (dialogCycle)
				{
					// A..
					case 0:
						// dialogCycle steps 0, 1, 2 and then wraps back to 0, so repeated clicks
						// rotate through the three hints.
						GameManager.Instance.HUD.QueueDialog("I may be able to get out through there, but it is a bit high.");
						break;
					// B..
					case 1:
						GameManager.Instance.HUD.QueueDialog("I can't seem to reach that window from here.");
						break;
					// C..
					case 2:
						GameManager.Instance.HUD.QueueDialog("Maybe I could reach it if i could find something to prop me up.");
						break;
					default:
						break;
				}
			
				// Increment cycle..
				dialogCycle++;
			
				// Reset as needed..
				if (dialogCycle > 2)
				{
					// Reset int..
					dialogCycle = 0;
				}
			}
		}
	}
}
