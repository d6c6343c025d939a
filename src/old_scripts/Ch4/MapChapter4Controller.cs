/*
 * Drives the chapter 4 map screen. Each of ten rooms shows one of three exploration sprites
 * (locked, unexplored, explored) and an optional activity sprite, and a player marker is placed
 * beside the room that holds the current scene. Awake caches the four child sprites of every room
 * once. UpdateMap calls ResetMapState, which hides every sprite and recomputes each room's
 * exploration state as -1, 0 or 1 from progress flags, writing the results back into
 * GameManager.Instance.State. UpdateMap then reads those states back to turn sprites on, moves the
 * marker by the active scene's name, and lights activity sprites for hidden-object scenes that
 * report available activity, so ResetMapState must run before anything else in it.
 */
using System.Collections.Generic;
using UnityEngine;

public class MapChapter4Controller : MapController
{
  /// <summary>
  /// Room root objects. Each needs children named exactly "Explored", "Locked", "Unexplored" and
  /// "Activity", each carrying a UISprite, because Awake looks them up by those names; if a child
  /// is missing, FindChild returns null and Awake throws. Their localPosition is also where the
  /// player marker is placed.
  /// </summary>
  public GameObject LocationAtrium;
  public GameObject LocationBalcony;
  public GameObject LocationGuardianSuite;
  public GameObject LocationLounge;
  public GameObject LocationLowerDeck;
  public GameObject LocationPoolRoom;
  public GameObject LocationLibrary;
  public GameObject LocationSmokingRoom;
  public GameObject LocationUpperDeck;
  public GameObject LocationUpperDeckHallway;

  /// <summary>
  /// Per-room sprites, four per room and forty in all. They are filled only in Awake, so calling
  /// UpdateMap on an instance that has not run Awake fails on the first SetActive in ResetMapState.
  /// </summary>
  private UISprite LocationAtriumExplored;
  private UISprite LocationAtriumLocked;
  private UISprite LocationAtriumUnexplored;
  private UISprite LocationAtriumActivity;

  private UISprite LocationBalconyExplored;
  private UISprite LocationBalconyLocked;
  private UISprite LocationBalconyUnexplored;
  private UISprite LocationBalconyActivity;

  private UISprite LocationGuardianSuiteExplored;
  private UISprite LocationGuardianSuiteLocked;
  private UISprite LocationGuardianSuiteUnexplored;
  private UISprite LocationGuardianSuiteActivity;

  private UISprite LocationLoungeExplored;
  private UISprite LocationLoungeLocked;
  private UISprite LocationLoungeUnexplored;
  private UISprite LocationLoungeActivity;

  private UISprite LocationLowerDeckExplored;
  private UISprite LocationLowerDeckLocked;
  private UISprite LocationLowerDeckUnexplored;
  private UISprite LocationLowerDeckActivity;

  private UISprite LocationPoolRoomExplored;
  private UISprite LocationPoolRoomLocked;
  private UISprite LocationPoolRoomUnexplored;
  private UISprite LocationPoolRoomActivity;

  private UISprite LocationLibraryExplored;
  private UISprite LocationLibraryLocked;
  private UISprite LocationLibraryUnexplored;
  private UISprite LocationLibraryActivity;

  private UISprite LocationSmokingRoomExplored;
  private UISprite LocationSmokingRoomLocked;
  private UISprite LocationSmokingRoomUnexplored;
  private UISprite LocationSmokingRoomActivity;

  private UISprite LocationUpperDeckExplored;
  private UISprite LocationUpperDeckLocked;
  private UISprite LocationUpperDeckUnexplored;
  private UISprite LocationUpperDeckActivity;

  private UISprite LocationUpperDeckHallwayExplored;
  private UISprite LocationUpperDeckHallwayLocked;
  private UISprite LocationUpperDeckHallwayUnexplored;
  private UISprite LocationUpperDeckHallwayActivity;

  /// <summary>
  /// Marker moved by UpdateMap. Only its localPosition is changed and it is never hidden, so a
  /// scene with no room still leaves it visible at the fallback position.
  /// </summary>
  public UISprite PlayerMarker;
  /// <summary>
  /// Added to a room's localPosition to set the marker just beside the room: a room at local (120,
  /// -40, 0) puts the marker at (123, -40, 0). The marker and the room objects need to share the
  /// same parent space for this sum to land next to the room.
  /// </summary>
  private readonly Vector3 PLAYER_MARKER_OFFSET = new Vector3(3, 0, 0);

	/// <summary>
	/// Runs once when the component is loaded, before Start, so the child searches happen once and
	/// every later UpdateMap uses the cached references. All four children of all ten rooms are
	/// resolved here, so one bad hierarchy stops Awake partway and leaves the later fields null.
	/// </summary>
	void Awake ()
  {
    LocationAtriumExplored = LocationAtrium.gameObject.transform.FindChild("Explored").gameObject.GetComponent<UISprite>();
    LocationAtriumLocked = LocationAtrium.gameObject.transform.FindChild("Locked").gameObject.GetComponent<UISprite>();
    LocationAtriumUnexplored = LocationAtrium.gameObject.transform.FindChild("Unexplored").gameObject.GetComponent<UISprite>();
    LocationAtriumActivity = LocationAtrium.gameObject.transform.FindChild("Activity").gameObject.GetComponent<UISprite>();

    LocationBalconyExplored = LocationBalcony.gameObject.transform.FindChild("Explored").gameObject.GetComponent<UISprite>();
    LocationBalconyLocked = LocationBalcony.gameObject.transform.FindChild("Locked").gameObject.GetComponent<UISprite>();
    LocationBalconyUnexplored = LocationBalcony.gameObject.transform.FindChild("Unexplored").gameObject.GetComponent<UISprite>();
    LocationBalconyActivity = LocationBalcony.gameObject.transform.FindChild("Activity").gameObject.GetComponent<UISprite>();

    LocationGuardianSuiteExplored = LocationGuardianSuite.gameObject.transform.FindChild("Explored").gameObject.GetComponent<UISprite>();
    LocationGuardianSuiteLocked = LocationGuardianSuite.gameObject.transform.FindChild("Locked").gameObject.GetComponent<UISprite>();
    LocationGuardianSuiteUnexplored = LocationGuardianSuite.gameObject.transform.FindChild("Unexplored").gameObject.GetComponent<UISprite>();
    LocationGuardianSuiteActivity = LocationGuardianSuite.gameObject.transform.FindChild("Activity").gameObject.GetComponent<UISprite>();

    LocationLoungeExplored = LocationLounge.gameObject.transform.FindChild("Explored").gameObject.GetComponent<UISprite>();
    LocationLoungeLocked = LocationLounge.gameObject.transform.FindChild("Locked").gameObject.GetComponent<UISprite>();
    LocationLoungeUnexplored = LocationLounge.gameObject.transform.FindChild("Unexplored").gameObject.GetComponent<UISprite>();
    LocationLoungeActivity = LocationLounge.gameObject.transform.FindChild("Activity").gameObject.GetComponent<UISprite>();

    LocationLowerDeckExplored = LocationLowerDeck.gameObject.transform.FindChild("Explored").gameObject.GetComponent<UISprite>();
    LocationLowerDeckLocked = LocationLowerDeck.gameObject.transform.FindChild("Locked").gameObject.GetComponent<UISprite>();
    LocationLowerDeckUnexplored = LocationLowerDeck.gameObject.transform.FindChild("Unexplored").gameObject.GetComponent<UISprite>();
    LocationLowerDeckActivity = LocationLowerDeck.gameObject.transform.FindChild("Activity").gameObject.GetComponent<UISprite>();

    LocationPoolRoomExplored = LocationPoolRoom.gameObject.transform.FindChild("Explored").gameObject.GetComponent<UISprite>();
    LocationPoolRoomLocked = LocationPoolRoom.gameObject.transform.FindChild("Locked").gameObject.GetComponent<UISprite>();
    LocationPoolRoomUnexplored = LocationPoolRoom.gameObject.transform.FindChild("Unexplored").gameObject.GetComponent<UISprite>();
    LocationPoolRoomActivity = LocationPoolRoom.gameObject.transform.FindChild("Activity").gameObject.GetComponent<UISprite>();

    LocationLibraryExplored = LocationLibrary.gameObject.transform.FindChild("Explored").gameObject.GetComponent<UISprite>();
    LocationLibraryLocked = LocationLibrary.gameObject.transform.FindChild("Locked").gameObject.GetComponent<UISprite>();
    LocationLibraryUnexplored = LocationLibrary.gameObject.transform.FindChild("Unexplored").gameObject.GetComponent<UISprite>();
    LocationLibraryActivity = LocationLibrary.gameObject.transform.FindChild("Activity").gameObject.GetComponent<UISprite>();

    LocationSmokingRoomExplored = LocationSmokingRoom.gameObject.transform.FindChild("Explored").gameObject.GetComponent<UISprite>();
    LocationSmokingRoomLocked = LocationSmokingRoom.gameObject.transform.FindChild("Locked").gameObject.GetComponent<UISprite>();
    LocationSmokingRoomUnexplored = LocationSmokingRoom.gameObject.transform.FindChild("Unexplored").gameObject.GetComponent<UISprite>();
    LocationSmokingRoomActivity = LocationSmokingRoom.gameObject.transform.FindChild("Activity").gameObject.GetComponent<UISprite>();

    LocationUpperDeckExplored = LocationUpperDeck.gameObject.transform.FindChild("Explored").gameObject.GetComponent<UISprite>();
    LocationUpperDeckLocked = LocationUpperDeck.gameObject.transform.FindChild("Locked").gameObject.GetComponent<UISprite>();
    LocationUpperDeckUnexplored = LocationUpperDeck.gameObject.transform.FindChild("Unexplored").gameObject.GetComponent<UISprite>();
    LocationUpperDeckActivity = LocationUpperDeck.gameObject.transform.FindChild("Activity").gameObject.GetComponent<UISprite>();

    LocationUpperDeckHallwayExplored = LocationUpperDeckHallway.gameObject.transform.FindChild("Explored").gameObject.GetComponent<UISprite>();
    LocationUpperDeckHallwayLocked = LocationUpperDeckHallway.gameObject.transform.FindChild("Locked").gameObject.GetComponent<UISprite>();
    LocationUpperDeckHallwayUnexplored = LocationUpperDeckHallway.gameObject.transform.FindChild("Unexplored").gameObject.GetComponent<UISprite>();
    LocationUpperDeckHallwayActivity = LocationUpperDeckHallway.gameObject.transform.FindChild("Activity").gameObject.GetComponent<UISprite>();
  }
	
  /// <summary>
  /// Start and Update are empty: nothing is refreshed per frame, and the map changes only when
  /// UpdateMap is called.
  /// </summary>
  void Start ()
  {
	}
	
  void Update ()
  {
	}
	
  /// <summary>
  /// Hides every cached sprite, then derives each room's exploration state: -1 means locked, 0
  /// unexplored and 1 explored. The states are stored in the shared game state rather than
  /// returned, so any other code reading these Chapter4...ExplorationState values sees the result
  /// of the most recent map refresh.
  /// </summary>
  private void ResetMapState()
  {
    // All four sprites of every room go inactive first, so after UpdateMap at most one exploration
    // sprite per room is visible and the activity sprites are on only where the activity pass
    // switches them on.
    LocationAtriumExplored.gameObject.SetActive(false);
    LocationAtriumLocked.gameObject.SetActive(false);
    LocationAtriumUnexplored.gameObject.SetActive(false);
    LocationAtriumActivity.gameObject.SetActive(false);

    LocationBalconyExplored.gameObject.SetActive(false);
    LocationBalconyLocked.gameObject.SetActive(false);
    LocationBalconyUnexplored.gameObject.SetActive(false);
    LocationBalconyActivity.gameObject.SetActive(false);

    LocationGuardianSuiteExplored.gameObject.SetActive(false);
    LocationGuardianSuiteLocked.gameObject.SetActive(false);
    LocationGuardianSuiteUnexplored.gameObject.SetActive(false);
    LocationGuardianSuiteActivity.gameObject.SetActive(false);

    LocationLoungeExplored.gameObject.SetActive(false);
    LocationLoungeLocked.gameObject.SetActive(false);
    LocationLoungeUnexplored.gameObject.SetActive(false);
    LocationLoungeActivity.gameObject.SetActive(false);

    LocationLowerDeckExplored.gameObject.SetActive(false);
    LocationLowerDeckLocked.gameObject.SetActive(false);
    LocationLowerDeckUnexplored.gameObject.SetActive(false);
    LocationLowerDeckActivity.gameObject.SetActive(false);

    LocationPoolRoomExplored.gameObject.SetActive(false);
    LocationPoolRoomLocked.gameObject.SetActive(false);
    LocationPoolRoomUnexplored.gameObject.SetActive(false);
    LocationPoolRoomActivity.gameObject.SetActive(false);

    LocationLibraryExplored.gameObject.SetActive(false);
    LocationLibraryLocked.gameObject.SetActive(false);
    LocationLibraryUnexplored.gameObject.SetActive(false);
    LocationLibraryActivity.gameObject.SetActive(false);

    LocationSmokingRoomExplored.gameObject.SetActive(false);
    LocationSmokingRoomLocked.gameObject.SetActive(false);
    LocationSmokingRoomUnexplored.gameObject.SetActive(false);
    LocationSmokingRoomActivity.gameObject.SetActive(false);

    LocationUpperDeckExplored.gameObject.SetActive(false);
    LocationUpperDeckLocked.gameObject.SetActive(false);
    LocationUpperDeckUnexplored.gameObject.SetActive(false);
    LocationUpperDeckActivity.gameObject.SetActive(false);

    LocationUpperDeckHallwayExplored.gameObject.SetActive(false);
    LocationUpperDeckHallwayLocked.gameObject.SetActive(false);
    LocationUpperDeckHallwayUnexplored.gameObject.SetActive(false);
    LocationUpperDeckHallwayActivity.gameObject.SetActive(false);

    {
      // Atrium counts as explored only when all four flags hold; if any one is false it drops back
      // to 0. It is never given -1, so the Atrium's Locked sprite never shows.
      if (GameManager.Instance.State.IsAtriumBowlBowlTaken &&
          GameManager.Instance.State.IsAtriumHenryCutsceneComplete &&
          GameManager.Instance.State.IsAtriumTableClockKeyTaken &&
          GameManager.Instance.State.IsAtriumTableNailFileTaken)
      {
        GameManager.Instance.State.Chapter4AtriumExplorationState = 1;
      }
      else
      {
        GameManager.Instance.State.Chapter4AtriumExplorationState = 0;
      }
    }
    {
      // The Balcony stays locked (-1) until the suite door flag is set. After that its completion
      // flag picks between 1 and 0. Example: door unlocked but balcony not completed gives 0, so
      // UpdateMap shows Balcony's Unexplored sprite.
      if (!GameManager.Instance.State.IsUpperDeckHallwaySuiteDoorDoorUnlocked)
      {
        GameManager.Instance.State.Chapter4BalconyExplorationState = -1;
      }
      else
      {
        if (GameManager.Instance.State.IsBalconyCompleted)
        {
          GameManager.Instance.State.Chapter4BalconyExplorationState = 1;
        }
        else
        {
          GameManager.Instance.State.Chapter4BalconyExplorationState = 0;
        }
      }
    }
    {
      // Uses the same door gate as the Balcony, so both rooms leave the locked state together;
      // once unlocked, the suite counts as explored only after the cell flag from the opened safe
      // is set.
      if (!GameManager.Instance.State.IsUpperDeckHallwaySuiteDoorDoorUnlocked)
      {
        GameManager.Instance.State.Chapter4GuardianSuiteExplorationState = -1;
      }
      else
      {
        if (GameManager.Instance.State.IsHiddenCompartmentSafeOpenCellTaken)
        {
          GameManager.Instance.State.Chapter4GuardianSuiteExplorationState = 1;
        }
        else
        {
          GameManager.Instance.State.Chapter4GuardianSuiteExplorationState = 0;
        }
      }
    }
    {
      // Both the game-beaten flag and the vinegar flag are required; either one missing keeps the
      // Lounge at 0.
      if (GameManager.Instance.State.IsYachtGameBeaten &&
          GameManager.Instance.State.IsLoungeTableVinegarTaken)
      {
        GameManager.Instance.State.Chapter4LoungeExplorationState = 1;
      }
      else
      {
        GameManager.Instance.State.Chapter4LoungeExplorationState = 0;
      }
    }
    {
      // Lower deck needs both the camera cell and the trowel flags; like the other non-gated rooms
      // it is only ever 0 or 1.
      if (GameManager.Instance.State.IsLowerDeckFallenCameraCellTaken &&
          GameManager.Instance.State.IsLowerDeckTrowelTaken)
      {
        GameManager.Instance.State.Chapter4LowerDeckExplorationState = 1;
      }
      else
      {
        GameManager.Instance.State.Chapter4LowerDeckExplorationState = 0;
      }
    }
    {
      // A single flag decides the pool room, so taking that one item marks it explored.
      if (GameManager.Instance.State.IsPoolRoomWaterFloatingPaperTaken)
      {
        GameManager.Instance.State.Chapter4PoolRoomExplorationState = 1;
      }
      else
      {
        GameManager.Instance.State.Chapter4PoolRoomExplorationState = 0;
      }
    }
    {
      // Library requires both the crank and the palette knife flags.
      if (GameManager.Instance.State.IsLibraryBookcaseCrankTaken &&
          GameManager.Instance.State.IsLibraryPaletteKnifeTaken)
      {
        GameManager.Instance.State.Chapter4LibraryExplorationState = 1;
      }
      else
      {
        GameManager.Instance.State.Chapter4LibraryExplorationState = 0;
      }
    }
    {
      // Smoking room requires both the die and the cigar cutter flags.
      if (GameManager.Instance.State.IsSmokingRoomClockDieTaken &&
          GameManager.Instance.State.IsSmokingRoomTableCigarCutterTaken)
      {
        GameManager.Instance.State.Chapter4SmokingRoomExplorationState = 1;
      }
      else
      {
        GameManager.Instance.State.Chapter4SmokingRoomExplorationState = 0;
      }
    }
    {
      // Upper deck turns explored on the one skimmer-top flag alone.
      if (GameManager.Instance.State.IsUpperDeckLifeBoatSkimmerTopTaken)
      {
        GameManager.Instance.State.Chapter4UpperDeckExplorationState = 1;
      }
      else
      {
        GameManager.Instance.State.Chapter4UpperDeckExplorationState = 0;
      }
    }
    {
      // The hallway is keyed to the same door flag that unlocks the Balcony and the suite, so
      // setting that flag flips the hallway to explored and unlocks those two rooms in the same
      // refresh. The hallway itself is never locked.
      if (GameManager.Instance.State.IsUpperDeckHallwaySuiteDoorDoorUnlocked)
      {
        GameManager.Instance.State.Chapter4UpperDeckHallwayExplorationState = 1;
      }
      else
      {
        GameManager.Instance.State.Chapter4UpperDeckHallwayExplorationState = 0;
      }
    }
  }
	
  /// <summary>
  /// Full refresh of the map visuals in three passes: exploration sprites, player marker, then
  /// activity sprites. Each pass depends on ResetMapState having already hidden everything and
  /// written the current states.
  /// </summary>
  public override void UpdateMap()
  {
    // Must come first. Without it, sprites turned on by an earlier refresh would stay visible next
    // to new ones, and the switches below would read states left over from the last call.
    this.ResetMapState();

    // Update states
    switch (GameManager.Instance.State.Chapter4AtriumExplorationState)
    {
      // Turns on exactly the sprite matching the state. A value other than -1, 0 or 1 would leave
      // all three hidden, but ResetMapState only writes those three values.
      case -1:
        LocationAtriumLocked.gameObject.SetActive(true);
        break;

      case 0:
        LocationAtriumUnexplored.gameObject.SetActive(true);
        break;

      case 1:
        LocationAtriumExplored.gameObject.SetActive(true);
        break;
    }
    // Each room's switch reads only its own state, so the order of these blocks has no effect on
    // the result.
    switch (GameManager.Instance.State.Chapter4GuardianSuiteExplorationState)
    {
      case -1:
        LocationGuardianSuiteLocked.gameObject.SetActive(true);
        break;

      case 0:
        LocationGuardianSuiteUnexplored.gameObject.SetActive(true);
        break;

      case 1:
        LocationGuardianSuiteExplored.gameObject.SetActive(true);
        break;
    }
    // Balcony is one of two rooms where the -1 branch is reachable, because ResetMapState gives it
    // -1 while the suite door is still locked.
    switch (GameManager.Instance.State.Chapter4BalconyExplorationState)
    {
      case -1:
        LocationBalconyLocked.gameObject.SetActive(true);
        break;

      case 0:
        LocationBalconyUnexplored.gameObject.SetActive(true);
        break;

      case 1:
        LocationBalconyExplored.gameObject.SetActive(true);
        break;
    }
    switch (GameManager.Instance.State.Chapter4LoungeExplorationState)
    {
      case -1:
        LocationLoungeLocked.gameObject.SetActive(true);
        break;

      case 0:
        LocationLoungeUnexplored.gameObject.SetActive(true);
        break;

      case 1:
        LocationLoungeExplored.gameObject.SetActive(true);
        break;
    }
    switch (GameManager.Instance.State.Chapter4LowerDeckExplorationState)
    {
      case -1:
        LocationLowerDeckLocked.gameObject.SetActive(true);
        break;

      case 0:
        LocationLowerDeckUnexplored.gameObject.SetActive(true);
        break;

      case 1:
        LocationLowerDeckExplored.gameObject.SetActive(true);
        break;
    }
    switch (GameManager.Instance.State.Chapter4PoolRoomExplorationState)
    {
      case -1:
        LocationPoolRoomLocked.gameObject.SetActive(true);
        break;

      case 0:
        LocationPoolRoomUnexplored.gameObject.SetActive(true);
        break;

      case 1:
        LocationPoolRoomExplored.gameObject.SetActive(true);
        break;
    }
    switch (GameManager.Instance.State.Chapter4LibraryExplorationState)
    {
      case -1:
        LocationLibraryLocked.gameObject.SetActive(true);
        break;

      case 0:
        LocationLibraryUnexplored.gameObject.SetActive(true);
        break;

      case 1:
        LocationLibraryExplored.gameObject.SetActive(true);
        break;
    }
    switch (GameManager.Instance.State.Chapter4SmokingRoomExplorationState)
    {
      case -1:
        LocationSmokingRoomLocked.gameObject.SetActive(true);
        break;

      case 0:
        LocationSmokingRoomUnexplored.gameObject.SetActive(true);
        break;

      case 1:
        LocationSmokingRoomExplored.gameObject.SetActive(true);
        break;
    }
    switch (GameManager.Instance.State.Chapter4UpperDeckExplorationState)
    {
      case -1:
        LocationUpperDeckLocked.gameObject.SetActive(true);
        break;

      case 0:
        LocationUpperDeckUnexplored.gameObject.SetActive(true);
        break;

      case 1:
        LocationUpperDeckExplored.gameObject.SetActive(true);
        break;
    }
    // For the hallway, the -1 branch can never be taken after ResetMapState, which gives it only 0
    // or 1.
    switch (GameManager.Instance.State.Chapter4UpperDeckHallwayExplorationState)
    {
      case -1:
        LocationUpperDeckHallwayLocked.gameObject.SetActive(true);
        break;

      case 0:
        LocationUpperDeckHallwayUnexplored.gameObject.SetActive(true);
        break;

      case 1:
        LocationUpperDeckHallwayExplored.gameObject.SetActive(true);
        break;
    }

    // Update player marker
    string sceneName = GameManager.Instance.State.ActiveScene.name;
    // Several scene names map to one room, so close-up or puzzle scenes place the marker on the
    // room they belong to. A scene added to the game needs a case here or the marker falls through
    // to the default position.
    switch (sceneName)
    {
      case("Atrium"):
      case("AtriumBowl"):
      case("AtriumTable"):
        // Example: in "AtriumTable" the marker goes to the Atrium's localPosition plus (3, 0, 0).
        PlayerMarker.transform.localPosition = LocationAtrium.transform.localPosition + PLAYER_MARKER_OFFSET;
        break;

      case ("Balcony"):
        PlayerMarker.transform.localPosition = LocationBalcony.transform.localPosition + PLAYER_MARKER_OFFSET;
        break;

      case ("GuardianSuite"):
      case ("HiddenCompartment"):
      case ("GuardianSuiteMirror"):
      case ("HiddenCompartmentSafeOpen"):
      case ("HiddenCompartmentSafePuzzle"):
        PlayerMarker.transform.localPosition = LocationGuardianSuite.transform.localPosition + PLAYER_MARKER_OFFSET;
        break;

      case ("Lounge"):
      case ("Hugh"):
      case ("Yacht"):
      case ("LoungeTable"):
        PlayerMarker.transform.localPosition = LocationLounge.transform.localPosition + PLAYER_MARKER_OFFSET;
        break;

      case ("LowerDeck"):
      case ("LowerDeckCamera"):
      case ("LowerDeckFallenCamera"):
      case ("LowerDeckCameraView"):
        PlayerMarker.transform.localPosition = LocationLowerDeck.transform.localPosition + PLAYER_MARKER_OFFSET;
        break;

      case ("PoolRoom"):
      case ("PoolRoomSkimmer"):
      case ("PoolRoomWater"):
        PlayerMarker.transform.localPosition = LocationPoolRoom.transform.localPosition + PLAYER_MARKER_OFFSET;
        break;

      case ("Library"):
      case ("LibraryBookcase"):
        PlayerMarker.transform.localPosition = LocationLibrary.transform.localPosition + PLAYER_MARKER_OFFSET;
        break;

      case ("SmokingRoom"):
      case ("SmokingRoomClock"):
      case ("SmokingRoomTable"):
        PlayerMarker.transform.localPosition = LocationSmokingRoom.transform.localPosition + PLAYER_MARKER_OFFSET;
        break;

      case ("UpperDeck"):
      case ("UpperDeckBoatLever"):
      case ("UpperDeckChair"):
      case ("UpperDeckLifeBoat"):
        PlayerMarker.transform.localPosition = LocationUpperDeck.transform.localPosition + PLAYER_MARKER_OFFSET;
        break;

      case ("UpperDeckHallway"):
      case ("UpperDeckHallwaySuiteDoor"):
      case ("UpperDeckHallwayFlowerPot"):
        PlayerMarker.transform.localPosition = LocationUpperDeckHallway.transform.localPosition + PLAYER_MARKER_OFFSET;
        break;

      default:
        // Unmatched scene names put the marker at the fixed local point (0, 100, 0) instead of
        // next to any room.
        PlayerMarker.transform.localPosition = new Vector3(0, 100, 0);
        break;
    }

    // Collects hidden-object scenes from the two container objects, including inactive children
    // because of the true argument, so scenes that are not currently shown still count.
    // GameObject.Find only finds active objects, so both containers must be active and present or
    // the call on its result throws.
    List<HOScene> scenes = new List<HOScene>();
    scenes.AddRange(GameObject.Find("FillScenes").GetComponentsInChildren<HOScene>(true));
    scenes.AddRange(GameObject.Find("EmbedScenes").GetComponentsInChildren<HOScene>(true));
    foreach (HOScene scene in scenes)
    {
      // Scenes whose HasAvailableActivity returns false are skipped, so a room's activity sprite
      // stays hidden unless at least one of its scenes reports activity.
      if (scene.HasAvailableActivity())
      {
        // Matches on the HOScene object's own name. These name groups repeat the marker switch
        // above, so adding or renaming a scene means updating both lists.
        switch (scene.name)
        {
          case ("Atrium"):
          case ("AtriumBowl"):
          case ("AtriumTable"):
            // A room's activity sprite is shown only if the room is not locked. Given
            // ResetMapState, only the Balcony and the Guardian Suite can actually be -1, so for
            // the other rooms this check always passes.
            if (GameManager.Instance.State.Chapter4AtriumExplorationState != -1)
            {
              // Several scenes of one room can each reach this line; activating an already active
              // sprite changes nothing, so one visible sprite results.
              LocationAtriumActivity.gameObject.SetActive(true);
            }
            break;

          case ("Balcony"):
            if (GameManager.Instance.State.Chapter4BalconyExplorationState != -1)
            {
              LocationBalconyActivity.gameObject.SetActive(true);
            }
            break;

          case ("GuardianSuite"):
          case ("HiddenCompartment"):
          case ("GuardianSuiteMirror"):
          case ("HiddenCompartmentSafeOpen"):
          case ("HiddenCompartmentSafePuzzle"):
            if (GameManager.Instance.State.Chapter4GuardianSuiteExplorationState != -1)
            {
              LocationGuardianSuiteActivity.gameObject.SetActive(true);
            }
            break;

          case ("Lounge"):
          case ("Hugh"):
          case ("Yacht"):
          case ("LoungeTable"):
            if (GameManager.Instance.State.Chapter4LoungeExplorationState != -1)
            {
              LocationLoungeActivity.gameObject.SetActive(true);
            }
            break;

          case ("LowerDeck"):
          case ("LowerDeckCamera"):
          case ("LowerDeckFallenCamera"):
          case ("LowerDeckCameraView"):
            if (GameManager.Instance.State.Chapter4LowerDeckExplorationState != -1)
            {
              LocationLowerDeckActivity.gameObject.SetActive(true);
            }
            break;

          case ("PoolRoom"):
          case ("PoolRoomSkimmer"):
          case ("PoolRoomWater"):
            if (GameManager.Instance.State.Chapter4PoolRoomExplorationState != -1)
            {
              LocationPoolRoomActivity.gameObject.SetActive(true);
            }
            break;

          case ("Library"):
          case ("LibraryBookcase"):
            if (GameManager.Instance.State.Chapter4LibraryExplorationState != -1)
            {
              LocationLibraryActivity.gameObject.SetActive(true);
            }
            break;

          case ("SmokingRoom"):
          case ("SmokingRoomClock"):
          case ("SmokingRoomTable"):
            if (GameManager.Instance.State.Chapter4SmokingRoomExplorationState != -1)
            {
              LocationSmokingRoomActivity.gameObject.SetActive(true);
            }
            break;

          case ("UpperDeck"):
          case ("UpperDeckBoatLever"):
          case ("UpperDeckChair"):
          case ("UpperDeckLifeBoat"):
            if (GameManager.Instance.State.Chapter4UpperDeckExplorationState != -1)
            {
              LocationUpperDeckActivity.gameObject.SetActive(true);
            }
            break;

          case ("UpperDeckHallway"):
          case ("UpperDeckHallwaySuiteDoor"):
          case ("UpperDeckHallwayFlowerPot"):
            if (GameManager.Instance.State.Chapter4UpperDeckHallwayExplorationState != -1)
            {
              LocationUpperDeckHallwayActivity.gameObject.SetActive(true);
            }
            break;

          default:
            // Unknown names are logged and the loop continues with the next scene, so a new scene
            // with available activity shows no map indicator until it is given a case here.
            Debug.LogError("Unrecognized scene: \"" + scene.name + "\"");
            break;
        }
      }
      else
      {
        // Do nothing
      }
    }
  }
}
