using UnityEngine;

/// <summary>
/// Clicking the dock worker fades to black and moves to DestinationScene.
/// </summary>
public class DockWorkerController : MonoBehaviour
{
	// Public member data
	public GameObject Shadow;
	public GameObject Letter;
	public GameObject DestinationScene;
			
	// Initialization
	void Start() {}
	
	// Update
	void Update() {}

	// Mouse enters the area of the click target
	void OnMouseEnter()
	{
		if(!GameManager.Instance.HUD.IsInputOverGUI)
		{
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Speech);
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
			// Get the scene controller of the destination gameobject
			HOScene scene = DestinationScene.GetComponent<HOScene>();
			
			// Create a transition context
			NavigationContext navContext = new NavigationContext();
			// DestinationScene must carry an HOScene component, since it is fetched above without
			// a null check.
			navContext.DestinationScene = scene;
			navContext.TransitionType = NavigationContext.NavigationTransition.FadeToBlack;
			
			// Begin the transition
			GameManager.Instance.BeginNavigation(navContext);
			
			// Reset the cursor
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
		}
	}
}
