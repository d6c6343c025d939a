using Holoville.HOTween;
using UnityEngine;

/// <description>
/// Controls the city map navigation button station.
/// </description>
public class CityMapTrainStationNavigationController : MonoBehaviour
{
	/// <summary>A Reference To The Scene To Which This Object Navigates.</summary>
	public GameObject DestinationScene;
	
	/// <summary>The type of transition powering the scene change.</summary>
	public NavigationContext.NavigationTransition TransitionType;

	/// <summary>The cursor to use when passing over this object.</summary>
	public GameManager.CursorType NavigationCursor = GameManager.CursorType.Navigation;
	
	/// <summary>The bubble image below the destination.</summary>
	public tk2dSprite Bubble;

	/**
	 * @see MonoBehaviour#Start()
	 */
	private void Start ()
	{
	}
	
	/**
	 * @see MonoBehaviour#Update()
	 */
	private void Update ()
	{
	}
		
	/**
	 * @see MonoBehaviour#OnMouseEnter()
	 */
	private void OnMouseEnter()
	{
		// Hover is ignored while the pointer is over the HUD.
		if(!GameManager.Instance.HUD.IsInputOverGUI)
		{
			// Uses the same three flags as OnMouseUpAsButton and the glow in
			// CityMapSceneController. The navigation cursor and bubble appear only once the
			// station is unlocked.
			if(GameManager.Instance.State.IsRestaurantPuzzleCompleted
			   && GameManager.Instance.State.IsHenrysOfficeDeskMapTaken
			   && GameManager.Instance.State.IsHenrysOfficeBookcaseCellTaken)
			{
				GameManager.Instance.SetActiveCursor(this.NavigationCursor);
				this.Bubble.color = Color.white;
			}
			else
			{
				GameManager.Instance.SetActiveCursor(GameManager.CursorType.Magnifier);
			}
		}
	}
	
	/**
	 * @see MonoBehaviour#OnMouseExit()
	 */
	private void OnMouseExit()
	{
		if(!GameManager.Instance.HUD.IsInputOverGUI)
		{
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
			this.Bubble.color = Color.clear;
		}
	}
	
	/**
	 * @see MonoBehaviour#OnClick()
	 */
	private void OnMouseUpAsButton()
	{
		if(!GameManager.Instance.HUD.IsInputOverGUI)
		{
			if(GameManager.Instance.State.IsRestaurantPuzzleCompleted
			   && GameManager.Instance.State.IsHenrysOfficeDeskMapTaken
			   && GameManager.Instance.State.IsHenrysOfficeBookcaseCellTaken)
			{
				this.Bubble.color = Color.clear;
				HOScene hoScene = this.DestinationScene.GetComponent<HOScene>();
				NavigationContext navContext = new NavigationContext();
				navContext.DestinationScene = hoScene;
				navContext.TransitionType = this.TransitionType;
				GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
				
				// The demo navigates within the current level. The full game kills every HOTween
				// tween so none keep running across the level load, saves with ActiveLevel 5, then
				// loads that level.
				if(GameManager.Instance.State.IsDemoVersion)
				{
					GameManager.Instance.BeginNavigation(navContext);
				}
				else
				{
					HOTween.Kill();
					GameManager.Instance.State.ActiveLevel = 5;
					// Saving after ActiveLevel is set makes the saved game resume in the new
					// level.
					GameManager.Instance.SaveGame();
					GameManager.Instance.LoadLevel(GameManager.Instance.State.ActiveLevel);					
				}
			}
			else
			{
				GameManager.Instance.HUD.QueueDialog("Dad was supposed to take the train earlier today. I wonder if he made it?");
			}
		}
	}
}
