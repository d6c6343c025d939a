/*
 * Handles the left candle holder in the dark office. Without a placed candle, an empty-handed
 * click navigates to the DeskCandle scene. With one placed, a click with matches marks it lit,
 * blocks input and plays the lighting animation; on completion the flame shows, the dark mask
 * drops and input is allowed again. If the right candle is already lit by then, it navigates to
 * the lit office. Refresh rebuilds the visuals from the state flags.
 */
using UnityEngine;

public class HenrysOfficeDarkCandleLeftController : MonoBehaviour {
	
	public GameObject Candle;
	
	public GameObject DarkMask;
	public GameObject Flame;
	
	public GameObject LitOffice;
	
	public GameObject DeskCandle;
	public GameObject LightCandleAnimation;
	
	/// <summary>
	/// Looked up at Start. Navigation is skipped while it reports a transition in progress.
	/// </summary>
	private TransitionCameraController TransitionCamera;
	
	// Use this for initialization
	private void Start () 
	{
		// The leading slash makes Find start from the scene root and look for a top-level object
		// named TransitionCamera.
		TransitionCamera = this.gameObject.transform.Find("/TransitionCamera").GetComponent<TransitionCameraController>();
	}
	
	// Update is called once per frame
	private void Update ()	
	{
		
	}
	
	public void Refresh()
	{
		// The two checks are independent, so a lit flag shows the flame and drops the mask even
		// when the placed flag is false.
		if (GameManager.Instance.State.IsHenrysOfficeLeftCandlePlaced == true)
		{
			Candle.SetActive(true);
		}
		
		if (GameManager.Instance.State.IsHenrysOfficeLeftCandleLit == true)
		{
			Flame.SetActive(true);
			DarkMask.SetActive(false);
		}
	}
	
	private void NavToLitRoom()
	{
		if (!TransitionCamera.IsTransitioning)
		{
			HOScene scene = LitOffice.GetComponent<HOScene>();
					
			NavigationContext context = new NavigationContext();
			context.DestinationScene = scene;
			context.TransitionType = NavigationContext.NavigationTransition.None;
			
			GameManager.Instance.BeginNavigation(context);
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);	
		}
	}
	
	private void OnMouseEnter()
	{
		if (!GameManager.Instance.HUD.IsInputOverGUI)
		{
			// The magnifier appears while the candle is missing or unlit. Once both flags are
			// true, hovering leaves the cursor as it is.
			if(GameManager.Instance.State.IsHenrysOfficeLeftCandlePlaced == false || GameManager.Instance.State.IsHenrysOfficeLeftCandleLit == false)
				GameManager.Instance.SetActiveCursor(GameManager.CursorType.Magnifier);
		}
	}
	
	private void OnMouseExit()
	{
		if (!GameManager.Instance.HUD.IsInputOverGUI)
		{
			if(GameManager.Instance.State.IsHenrysOfficeLeftCandlePlaced == false || GameManager.Instance.State.IsHenrysOfficeLeftCandleLit == false)
				GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
		}
	}
	
	/// <summary>
	/// Completion callback for LightCandleAnimation. It re-enables the input that was blocked when
	/// the lighting click started the animation.
	/// </summary>
	private void OnAnimationComplete (tk2dSpriteAnimator caller, tk2dSpriteAnimationClip currentClip)
	{
		Flame.SetActive(true);
		DarkMask.SetActive(false);
		LightCandleAnimation.SetActive(false);
		GameManager.Instance.HUD.AllowInput();
		
		if(GameManager.Instance.State.IsHenrysOfficeRightCandleLit == true)
			NavToLitRoom();
			
	}
	
	private void OnMouseUpAsButton()
	{
		if (!GameManager.Instance.HUD.IsInputOverGUI)
		{	
			if (GameManager.Instance.State.IsHenrysOfficeLeftCandlePlaced == false)
			{
				if (GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None)
				{
					if (!TransitionCamera.IsTransitioning)
					{
						HOScene scene = DeskCandle.GetComponent<HOScene>();
						
						NavigationContext context = new NavigationContext();
						context.DestinationScene = scene;
						context.TransitionType = NavigationContext.NavigationTransition.None;
						// Origin carries the click point, in screen coordinates, into the
						// navigation.
						context.Origin = GameManager.Instance.HUD.GetMousePositionAsScreenPosition();
						
						GameManager.Instance.BeginNavigation(context);
						GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
					}
				}
				else
					GameManager.Instance.HUD.ReturnSelectedItem();
			}
			else
			{
				GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
				// Matches are consumed only when the right candle is already lit. Otherwise they
				// return to the inventory for the other candle.
				if (GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.Matches)
				{
					GameManager.Instance.State.IsHenrysOfficeLeftCandleLit = true;
					if(GameManager.Instance.State.IsHenrysOfficeRightCandleLit == true)
						GameManager.Instance.HUD.RemoveItemFromInventory(HUDController.InventoryItem.Matches);
					else
						GameManager.Instance.HUD.ReturnSelectedItem();
					LightCandleAnimation.SetActive(true);
					GameManager.Instance.HUD.BlockInput();
					LightCandleAnimation.GetComponent<tk2dSpriteAnimator>().AnimationCompleted += OnAnimationComplete;
					LightCandleAnimation.GetComponent<tk2dSpriteAnimator>().Play();
					
					GameManager.Instance.HUD.SoundEffects.Play("HenrysOffice_LightCandle", false, false, 2.3f);
				}	
				else if (GameManager.Instance.HUD.SelectedItem != HUDController.InventoryItem.None)
				{
					GameManager.Instance.HUD.QueueDialog("I don't think I can use that on this.");
					GameManager.Instance.HUD.ReturnSelectedItem();
				}
				else
				{
					GameManager.Instance.HUD.QueueDialog("It is too dark for me to see.  I should try to figure out a way to light up the room.");	
				}
			}
		}
	}
}
