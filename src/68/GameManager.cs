/*
 * Keeps one persistent game-wide object that loads the player's state and settings, applies screen
 * and cursor modes, saves and loads profiles, and drives scene changes. StartManager must run
 * first, because it is the only place that creates the save manager and the first State. The
 * config file can override two profile settings, hardware cursor and fullscreen, for as long as it
 * holds a value. ApplyOptions clears that override when the player changes a mode. Scene loads and
 * navigation save the game before they leave. SetActiveCursor routes each cursor request either to
 * a hardware cursor texture or to a software cursor object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class GameManager : MonoBehaviour
{
    /// <summary>
    /// Checkmark has no case in either switch of SetActiveCursor, so requesting it leaves the
    /// current cursor unchanged.
    /// </summary>
    public enum CursorType { Default, Point, Magnifier, Grip, Hand, Speech,
        Navigation, NavigationUp, NavigationUpRight, NavigationRight, NavigationDownRight,
        NavigationDown, NavigationDownLeft, NavigationLeft, NavigationUpLeft, Checkmark };
    /// <summary>
    /// Backing field for Instance; it is null until the first access and again after the
    /// application quits.
    /// </summary>
    private static GameManager instance;
    /// <summary>
    /// Must be assigned before LoadLevelWithFade or BeginNavigation runs, since both call into it
    /// without a null check.
    /// </summary>
    public HUDController HUD;

    /// <summary>
    /// These textures are used only when the hardware cursor is enabled; each is applied with its
    /// hotspot at the top-left pixel (0,0).
    /// </summary>
    public Texture2D DefaultCursor;
    public Texture2D PointCursor;
    public Texture2D MagnifierCursor;
    public Texture2D GripCursor;
    public Texture2D HandCursor;
    public Texture2D SpeechCursor;

    // Navigation cursors
	public Texture2D NavigationCursor;
	public Texture2D NavigationUpCursor;
	public Texture2D NavigationUpRightCursor;
	public Texture2D NavigationRightCursor;
	public Texture2D NavigationDownRightCursor;
	public Texture2D NavigationDownCursor;
	public Texture2D NavigationDownLeftCursor;
	public Texture2D NavigationLeftCursor;
	public Texture2D NavigationUpLeftCursor;

	/// <summary>
	/// Holds the active profile's state; LoadGame replaces it wholesale, and SaveGame writes it
	/// out.
	/// </summary>
	public GameState State;
	private SaveGameManager SGM;

	/// <summary>
	/// The static field is assigned only here, so the first access creates a new object named
	/// "GameManager" and marks it to survive scene loads.
	/// </summary>
	public static GameManager Instance
	{
		get
		{
			if(instance == null) 
			{
				instance = new GameObject("GameManager").AddComponent<GameManager>();
				DontDestroyOnLoad(instance.gameObject);
			}
			return instance;
		}
	}

	/// <summary>
	/// After this, a later access to Instance would create a fresh object rather than reuse the old
	/// one.
	/// </summary>
	public void OnApplicationQuit()
	{
		instance = null;
	}
	
	/// <summary>
	/// Reads the state before the config checks, because IsHardwareCursorEnabled and IsFullScreen
	/// fall back to State when the config has no value.
	/// </summary>
	public void StartManager()
    {
        Debug.Log("GameManager: Creating a new game manager");
        SGM = new SaveGameManager();

        // Read the default profile; its state holds the profile's hardware cursor and fullscreen settings
        SaveGameManager.SavedGameContext defaultContext = SGM.GetDefaultContext();
        Debug.Log("GameManager: StartManager: Default SavedGameContext: " + (defaultContext != null ? defaultContext.ProfileName : "(none)"));
        
        // With no default profile, a new GameState with its own default values is used.
        if(defaultContext != null)
            State = SGM.ReadState(defaultContext.Filename);
        else
            State = new GameState();

        // Initialize screen resolution
        GameConfig config = SGM.GetConfig();

        bool useHardwareCursor = IsHardwareCursorEnabled();
        bool useFullscreen = IsFullScreen();
        Debug.Log("GameManager: StartManager: IsHardwareCursorEnabled: " + useHardwareCursor + " IsFullScreen: " + useFullscreen);

        Screen.showCursor = useHardwareCursor;

        bool requestedResolutionSucceeded = false;
        // Both width and height must be set in the config; otherwise the code goes straight to the
        // 1024x768 fallback.
        if (config.gameWidth.HasValue && config.gameHeight.HasValue)
        {
            if (useFullscreen)
            {
                Resolution[] resolutions = Screen.resolutions;
                // In fullscreen, only an exact width and height match from the display's list is
                // accepted. The list is scanned from the end, so among entries with the same size
                // the last one wins. For example, a config of 1280x720 that the display does not
                // list leaves the flag false, and 1024x768 fullscreen is used instead.
                for (int i = resolutions.Length - 1; i >= 0; i--)
                {
                    if (resolutions[i].width == config.gameWidth && resolutions[i].height == config.gameHeight)
                    {
                        requestedResolutionSucceeded = true;
                        Screen.SetResolution(resolutions[i].width, resolutions[i].height, true);
                        break;
                    }
                }
            }
            else
            {
                requestedResolutionSucceeded = true;
                // Windowed mode takes the configured size without checking it against the display;
                // the casts are valid because HasValue was checked above.
                Screen.SetResolution((int)config.gameWidth, (int)config.gameHeight, false);
            }
        }

        // Fall back to 1024x768
        if (!requestedResolutionSucceeded)
        {
            Screen.SetResolution(1024, 768, useFullscreen);
        }

	}

    /// <summary>
    /// Each mode is compared with its effective value (config override first, then profile). Only a
    /// real change clears the config override and touches the screen, while State is always
    /// updated. Example: config says hardware cursor true, the profile says false, and the player
    /// picks false. The override is cleared, the system cursor is hidden, the software cursor
    /// object is activated, and the profile's false holds from then on. Nothing here writes State
    /// to disk.
    /// </summary>
    public void ApplyOptions(bool isHardwareCursor, GameObject softwareCursor, bool isFullScreen, float dialogVolume, float sfxVolume, float musicVolume)
    {
    	if(isHardwareCursor != IsHardwareCursorEnabled())
    	{
    		ClearConfigHardwareCursor();	
			// If a config requires a mode change, the config setting takes precedence over the profile setting
			// Resetting the config setting to null automatically enforces the profile setting next time the game is launched
    		Screen.showCursor = isHardwareCursor;
    		softwareCursor.SetActive(!isHardwareCursor);
    	}
    	State.IsHardwareCursorEnabled = isHardwareCursor;
    	
    	if(isFullScreen != IsFullScreen())
    	{
			ClearConfigFullscreen();
    		Screen.fullScreen = isFullScreen;
    	}
    	State.IsFullScreen = isFullScreen;

        ApplyAudioOptions(dialogVolume, sfxVolume, musicVolume);
    }

    /// <summary>
    /// Only stores the three volumes in State; no audio source is changed here.
    /// </summary>
    public void ApplyAudioOptions(float dialogVolume, float sfxVolume, float musicVolume)
    {
        State.VolumeDialog = dialogVolume;
        State.VolumeSoundFx = sfxVolume;
        State.VolumeMusic = musicVolume;
    }
    
    public void UpdateAudioVolumes()
    {
    }
    
    /// <summary>
    /// A null value means "no override", so IsHardwareCursorEnabled then reads the profile; the
    /// config is saved at once.
    /// </summary>
    public void ClearConfigHardwareCursor()
    {
		SGM.GetConfig().hardwareCursor = null;
    	SGM.GetConfig().Save();
    }
    
    public void ClearConfigFullscreen()
    {
		SGM.GetConfig().fullscreen = null;
    	SGM.GetConfig().Save();
    }

	/// <summary>
	/// A config value, when present, wins over the profile value in State.
	/// </summary>
	public bool IsHardwareCursorEnabled()
	{
		return SGM.GetConfig().hardwareCursor.HasValue ? SGM.GetConfig().hardwareCursor.Value : State.IsHardwareCursorEnabled;
	}
	
	public bool IsFullScreen()
	{
		return SGM.GetConfig().fullscreen.HasValue ? SGM.GetConfig().fullscreen.Value : State.IsFullScreen;
	}
	
    public void LoadLevel(int level)
    {
        // Runs as a coroutine on this component, so it stops if this object is destroyed before
        // the one-second wait ends.
        StartCoroutine(LoadLevelWithFade(level));
    }
    
	IEnumerator LoadLevelWithFade(int level)
    {
	    // Input is blocked and the game saved before the fade starts. The one-second wait matches
	    // the fade duration, so the scene loads only once the screen is black.
	    Instance.HUD.BlockInput();
        Instance.SaveGame();
	    Instance.HUD.FadeToBlack(1f, true);
    	Instance.HUD.CenterPanel.Lower(true);
	    yield return new WaitForSeconds(1f);
		instance.HUD.SoundEffects.ChangeScene();
        Application.LoadLevel(level);
    }

    /// <summary>
    /// Loads a level by build index taken from State.ActiveLevel. In the demo, a level above 4
    /// resets ActiveLevel to 0 and clears the scene, which leads to level 1. Otherwise a level
    /// above 1 is decremented in State before loading. For example, ActiveLevel 3 becomes 2 and
    /// index 2 is loaded, while 0 or 1 loads index 1 and leaves State as it was.
    /// </summary>
    public void Play()
    {
        print("GameManager: Loading level: " + State.ActiveLevel);

        // Version
        if (State.IsDemoVersion && State.ActiveLevel > 4)
        {
            State.ActiveScene = null;
            State.ActiveLevel = 0;
        }

        // Load a new level
        if (State.ActiveLevel > 1)
        {
            State.ActiveLevel--;
            Application.LoadLevel(State.ActiveLevel);
        }
        else
        {
            Application.LoadLevel(1);
        }
        
    }

    /// <summary>
    /// The active scene object must carry an HOScene component; its hidden-object data is gathered
    /// into State before SaveGame writes it.
    /// </summary>
    public void BeginNavigation(NavigationContext nav)
    {
        // Save state before navigating to another scene
        if (Instance.State.ActiveScene != null)
        {
            Instance.State.ActiveScene.GetComponent<HOScene>().SaveHiddenObjectData();
            Instance.SaveGame();
        }

		HUD.NavHandler();
        nav.DestinationScene.Navigate(nav.TransitionType, nav.Origin, nav.TransitionTime);

        // Resets the cursor after navigation starts, so a directional navigation cursor does not
        // linger.
        SetActiveCursor(GameManager.CursorType.Default);
    }

    public void SaveGame()
    {
        Debug.Log("GameManager: SaveGame");
        // Inventory is copied into State first, so the written state includes it.
        State.SaveInventory();
        SGM.WriteState(State);
    }

    public int GetSaveGameDifficulty(SaveGameManager.SavedGameContext context)
    {
        // Difficulty -1 marks a value not yet read. The full save is read once, and its difficulty
        // is cached on the context for later calls.
        if (context.Difficulty == -1)
        {
            GameState fullSave = SGM.ReadState(context.Filename);
            context.Difficulty = fullSave.DifficultyLevel;
        }

        return context.Difficulty;
    }
    
    public void LoadGame(SaveGameManager.SavedGameContext context)
    {
        // Only replaces State; cursor, screen and volume settings are not reapplied here.
        State = SGM.ReadState(context.Filename);
    }

    public void DeleteProfile(SaveGameManager.SavedGameContext context)
    {
        SGM.DeleteProfile(context);
    }

    void Start()
    {
    
    }
    
    void Update()
    {
    
    }
    
    public void RefreshSavedGameContexts()
    {
        SGM.InitializeSavedGameContexts();
    }
    
    public List<SaveGameManager.SavedGameContext> GetAllSavedGameContexts()
    {
        // Returns the save manager's list as it stands; call RefreshSavedGameContexts first to
        // rebuild it.
        return SGM.SavedGameContextList;
    }

    public SaveGameManager.SavedGameContext GetMostRecentSavedGameContext()
    {
        return SGM.GetMostRecentSaveContext();
    }

    public void SetActiveCursor(CursorType cursorType)
    {
        // Uses the effective setting, config override included, to decide between a hardware
        // texture and the software cursor object.
        if (IsHardwareCursorEnabled())
        {
			switch (cursorType)
			{
				case CursorType.Default:
					// A null texture restores the system's default arrow.
					Cursor.SetCursor(null, Vector2.zero, CursorMode.Auto);
					break;

				case CursorType.Grip:
					Cursor.SetCursor(GripCursor, new Vector2(0, 0), CursorMode.Auto);
					break;

				case CursorType.Hand:
					Cursor.SetCursor(HandCursor, new Vector2(0, 0), CursorMode.Auto);
					break;

				case CursorType.Magnifier:
					Cursor.SetCursor(MagnifierCursor, new Vector2(0, 0), CursorMode.Auto);
					break;

				case CursorType.Point:
					Cursor.SetCursor(PointCursor, new Vector2(0, 0), CursorMode.Auto);
					break;
				case CursorType.Speech:
					Cursor.SetCursor(SpeechCursor, new Vector2(0, 0), CursorMode.Auto);
					break;
				case CursorType.Navigation:
					Cursor.SetCursor(NavigationCursor, new Vector2(0, 0), CursorMode.Auto);
					break;
				case CursorType.NavigationUp:
					Cursor.SetCursor(NavigationUpCursor, new Vector2(0, 0), CursorMode.Auto);
					break;
				case CursorType.NavigationUpRight:
					Cursor.SetCursor(NavigationUpRightCursor, new Vector2(0, 0), CursorMode.Auto);
					break;
				case CursorType.NavigationRight:
					Cursor.SetCursor(NavigationRightCursor, new Vector2(0, 0), CursorMode.Auto);
					break;
				case CursorType.NavigationDownRight:
					Cursor.SetCursor(NavigationDownRightCursor, new Vector2(0, 0), CursorMode.Auto);
					break;
				case CursorType.NavigationDown:
					Cursor.SetCursor(NavigationDownCursor, new Vector2(0, 0), CursorMode.Auto);
					break;
				case CursorType.NavigationDownLeft:
					Cursor.SetCursor(NavigationDownLeftCursor, new Vector2(0, 0), CursorMode.Auto);
					break;
				case CursorType.NavigationLeft:
					Cursor.SetCursor(NavigationLeftCursor, new Vector2(0, 0), CursorMode.Auto);
					break;
				case CursorType.NavigationUpLeft:
					Cursor.SetCursor(NavigationUpLeftCursor, new Vector2(0, 0), CursorMode.Auto);
					break;

				default:
					break;
			}
		}
        else
        {
            // The cursor object is looked up by path on every call rather than cached.
            SoftwareCursorController SCC = gameObject.transform.Find("/ForegroundCamera/Cursor").GetComponent<SoftwareCursorController>();
            switch (cursorType)
            {
                case CursorType.Default:
                    SCC.SetCursor(SoftwareCursorController.CursorType.Arrow);
                    break;

                case CursorType.Grip:
                    SCC.SetCursor(SoftwareCursorController.CursorType.Grip);
                    break;

                case CursorType.Hand:
                    SCC.SetCursor(SoftwareCursorController.CursorType.Hand);
                    break;

                case CursorType.Magnifier:
                    SCC.SetCursor(SoftwareCursorController.CursorType.Magnify);
                    break;

                case CursorType.Point:
                    SCC.SetCursor(SoftwareCursorController.CursorType.Point);
                    break;
                case CursorType.Speech:
                    SCC.SetCursor(SoftwareCursorController.CursorType.Speech);
                    break;
                case CursorType.Navigation:
                    // In software mode, plain Navigation shows the arrow, the same as Default,
                    // while hardware mode uses the dedicated NavigationCursor texture.
                    SCC.SetCursor(SoftwareCursorController.CursorType.Arrow);
                    break;
                case CursorType.NavigationUp:
                    SCC.SetCursor(SoftwareCursorController.CursorType.Up);
                    break;
                case CursorType.NavigationUpRight:
                    SCC.SetCursor(SoftwareCursorController.CursorType.UpRight);
                    break;
                case CursorType.NavigationRight:
                    SCC.SetCursor(SoftwareCursorController.CursorType.Right);
                    break;
                case CursorType.NavigationDownRight:
                    SCC.SetCursor(SoftwareCursorController.CursorType.DownRight);
                    break;
                case CursorType.NavigationDown:
                    SCC.SetCursor(SoftwareCursorController.CursorType.Down);
                    break;
                case CursorType.NavigationDownLeft:
                    SCC.SetCursor(SoftwareCursorController.CursorType.DownLeft);
                    break;
                case CursorType.NavigationLeft:
                    SCC.SetCursor(SoftwareCursorController.CursorType.Left);
                    break;
                case CursorType.NavigationUpLeft:
                    SCC.SetCursor(SoftwareCursorController.CursorType.UpLeft);
                    break;

                default:
                    break;
            }
        }
    }
}
