using UnityEngine;

/// <summary>
/// Prepares a loaded or new game: it picks the starting scene, rebuilds the inventory, hands the
/// cursors to GameManager, then navigates once.
/// </summary>
public class TestGameLoader : MonoBehaviour {
	
	/// Cursors used for the mouse
	public Texture2D DefaultCursor, 
					 PointCursor, 
					 MagnifierCursor, 
					 GripCursor, 
					 HandCursor, 
					 SpeechCursor, 
					 NavigationCursor,
					 NavigationUpCursor,
					 NavigationUpRightCursor,
					 NavigationRightCursor,
					 NavigationDownRightCursor,
					 NavigationDownCursor,
					 NavigationDownLeftCursor,
					 NavigationLeftCursor,
					 NavigationUpLeftCursor;

	public GameObject InitialScene;

	// Use this for initialization
	void Awake () {
		GameManager.Instance.State.CreateActiveSceneReference ();
		// A null scene means nothing was saved, so the game starts at InitialScene.
		if(GameManager.Instance.State.ActiveScene == null)
		{
			GameManager.Instance.State.ActiveScene = this.InitialScene;
		}
		else if((GameManager.Instance.State.ActiveScene.name == "EndDemo") || 
		        (GameManager.Instance.State.ActiveScene.name == "DemoEnding"))
		{
			// The demo-ending scenes and Yacht are not resumed. The game is redirected and saved,
			// so later loads start there. The leading "/" searches from the hierarchy root.
			GameObject cityMapScene = this.gameObject.transform.Find("/FillScenes/" + "CityMap").gameObject;
			GameManager.Instance.State.ActiveScene = cityMapScene;
			GameManager.Instance.SaveGame();
		}
		else if(GameManager.Instance.State.ActiveScene.name == "Yacht")
		{
			GameObject hughScene = this.gameObject.transform.FindChild("/FillScenes/" + "Hugh").gameObject;
			GameManager.Instance.State.ActiveScene = hughScene;
			GameManager.Instance.SaveGame();
		}

		GameManager.Instance.HUD = GameObject.Find ("GameHUD").GetComponent<HUDController> ();

		// ItemsInInventory is cleared and rebuilt from ItemsInInventoryArray. None entries are
		// gaps and are skipped.
		GameManager.Instance.State.ItemsInInventory.Clear();
		for(int i = 0; i < GameManager.Instance.State.ItemsInInventoryArray.Length; i++)
		{
			if(GameManager.Instance.State.ItemsInInventoryArray[i] != HUDController.InventoryItem.None)
			{
				Debug.Log ("Loading inventory item: " + GameManager.Instance.State.ItemsInInventoryArray[i]);
				GameManager.Instance.HUD.AddItemToInventoryNoDialog(GameManager.Instance.State.ItemsInInventoryArray[i]);
			}
		}

		// Either the hardware cursor or the in-scene Cursor object is shown, never both.
		Screen.showCursor = GameManager.Instance.IsHardwareCursorEnabled();
		this.gameObject.transform.Find ("/ForegroundCamera/Cursor").gameObject.SetActive (!GameManager.Instance.IsHardwareCursorEnabled());
	}
	
	void Start () {
		GameManager.Instance.DefaultCursor = DefaultCursor;
		GameManager.Instance.PointCursor = PointCursor;
		GameManager.Instance.MagnifierCursor = MagnifierCursor;
		GameManager.Instance.GripCursor = GripCursor;
		GameManager.Instance.HandCursor = HandCursor;
		GameManager.Instance.SpeechCursor = SpeechCursor;
		GameManager.Instance.NavigationCursor = NavigationCursor;
		GameManager.Instance.NavigationDownCursor = NavigationDownCursor;
		GameManager.Instance.NavigationDownLeftCursor = NavigationDownLeftCursor;
		GameManager.Instance.NavigationDownRightCursor = NavigationDownRightCursor;
		GameManager.Instance.NavigationLeftCursor = NavigationLeftCursor;
		GameManager.Instance.NavigationRightCursor = NavigationRightCursor;
		GameManager.Instance.NavigationUpCursor = NavigationUpCursor;
		GameManager.Instance.NavigationUpLeftCursor = NavigationUpLeftCursor;
		GameManager.Instance.NavigationUpRightCursor = NavigationUpRightCursor;

		GameManager.Instance.HUD.HideBottomPanel ();
		GameManager.Instance.HUD.FadeFromBlack(1f, 0.5f);
	}

	private bool didNavigate;

	private void Update ()
	{
		// Navigation runs once, and only while the target scene is still inactive.
		if(!this.didNavigate && !GameManager.Instance.State.ActiveScene.activeSelf)
		{
			// Captured before ActiveScene is set to null below.
			HOScene destination = GameManager.Instance.State.ActiveScene.GetComponent<HOScene>();
			
			// Since we're navigating now, this needs to be cleared
			GameManager.Instance.State.ActiveScene = null;
			
			NavigationContext context = new NavigationContext();
			context.DestinationScene = destination;
			context.TransitionType = NavigationContext.NavigationTransition.FadeFromBlack;
			GameManager.Instance.BeginNavigation(context);
			
			this.didNavigate = true;
		}
	}
}
