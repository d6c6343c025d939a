/*
 * Drives a five-location map screen by toggling sprites and placing a player marker. Awake caches
 * four child sprites (Explored, Locked, Unexplored, Activity) under each location object.
 * UpdateMap, the MapController override, first calls ResetMapState, which hides all twenty sprites
 * and recomputes each location's exploration state from GameManager.Instance.State flags, writing
 * the results back into that shared state. It then shows one state sprite per location, moves the
 * marker according to the active scene's name, and lights Activity sprites for unlocked locations
 * whose scenes report an available activity. Awake must have run before UpdateMap, or the cached
 * sprite fields are still null.
 */
using UnityEngine;
using System.Collections.Generic;

public class MapChapter6Controller : MapController
{
    /// <summary>
    /// Location roots assigned in the inspector; each one must have children named Explored,
    /// Locked, Unexplored and Activity, and its localPosition anchors the player marker.
    /// </summary>
    public GameObject LocationAirship;
    public GameObject LocationDesert;
    public GameObject LocationEntry;
    public GameObject LocationWaterfront;
    public GameObject LocationWater;

    /// <summary>
    /// Cached in Awake. For each location the Locked, Unexplored and Explored sprites are mutually
    /// exclusive after UpdateMap, while Activity is an independent overlay.
    /// </summary>
    private UISprite LocationAirshipExplored;
    private UISprite LocationAirshipLocked;
    private UISprite LocationAirshipUnexplored;
    private UISprite LocationAirshipActivity;
    private UISprite LocationDesertExplored;
    private UISprite LocationDesertLocked;
    private UISprite LocationDesertUnexplored;
    private UISprite LocationDesertActivity;
    private UISprite LocationEntryExplored;
    private UISprite LocationEntryLocked;
    private UISprite LocationEntryUnexplored;
    private UISprite LocationEntryActivity;
    private UISprite LocationWaterfrontExplored;
    private UISprite LocationWaterfrontLocked;
    private UISprite LocationWaterfrontUnexplored;
    private UISprite LocationWaterfrontActivity;
    private UISprite LocationWaterExplored;
    private UISprite LocationWaterLocked;
    private UISprite LocationWaterUnexplored;
    private UISprite LocationWaterActivity;

    public UISprite PlayerMarker;

    /// <summary>
    /// Added to a location's localPosition, so a location at (10, 20, 0) puts the marker at (13,
    /// 20, 0), just to its right.
    /// </summary>
    private readonly Vector3 PLAYER_MARKER_OFFSET = new Vector3(3, 0, 0);

    #region Unity lifecycle
    //=================================================================================================
    //-------------------------------------------------------------------------------------------------
    private void Awake()
    {
        // If a named child is missing, FindChild yields null and the following .gameObject access
        // throws, so the hierarchy names must match exactly.
        LocationAirshipExplored = LocationAirship.gameObject.transform.FindChild("Explored").gameObject.GetComponent<UISprite>();
        LocationAirshipLocked = LocationAirship.gameObject.transform.FindChild("Locked").gameObject.GetComponent<UISprite>();
        LocationAirshipUnexplored = LocationAirship.gameObject.transform.FindChild("Unexplored").gameObject.GetComponent<UISprite>();
        LocationAirshipActivity = LocationAirship.gameObject.transform.FindChild("Activity").gameObject.GetComponent<UISprite>();
        LocationDesertExplored = LocationDesert.gameObject.transform.FindChild("Explored").gameObject.GetComponent<UISprite>();
        LocationDesertLocked = LocationDesert.gameObject.transform.FindChild("Locked").gameObject.GetComponent<UISprite>();
        LocationDesertUnexplored = LocationDesert.gameObject.transform.FindChild("Unexplored").gameObject.GetComponent<UISprite>();
        LocationDesertActivity = LocationDesert.gameObject.transform.FindChild("Activity").gameObject.GetComponent<UISprite>();
        LocationEntryExplored = LocationEntry.gameObject.transform.FindChild("Explored").gameObject.GetComponent<UISprite>();
        LocationEntryLocked = LocationEntry.gameObject.transform.FindChild("Locked").gameObject.GetComponent<UISprite>();
        LocationEntryUnexplored = LocationEntry.gameObject.transform.FindChild("Unexplored").gameObject.GetComponent<UISprite>();
        LocationEntryActivity = LocationEntry.gameObject.transform.FindChild("Activity").gameObject.GetComponent<UISprite>();
        LocationWaterfrontExplored = LocationWaterfront.gameObject.transform.FindChild("Explored").gameObject.GetComponent<UISprite>();
        LocationWaterfrontLocked = LocationWaterfront.gameObject.transform.FindChild("Locked").gameObject.GetComponent<UISprite>();
        LocationWaterfrontUnexplored = LocationWaterfront.gameObject.transform.FindChild("Unexplored").gameObject.GetComponent<UISprite>();
        LocationWaterfrontActivity = LocationWaterfront.gameObject.transform.FindChild("Activity").gameObject.GetComponent<UISprite>();
        LocationWaterExplored = LocationWater.gameObject.transform.FindChild("Explored").gameObject.GetComponent<UISprite>();
        LocationWaterLocked = LocationWater.gameObject.transform.FindChild("Locked").gameObject.GetComponent<UISprite>();
        LocationWaterUnexplored = LocationWater.gameObject.transform.FindChild("Unexplored").gameObject.GetComponent<UISprite>();
        LocationWaterActivity = LocationWater.gameObject.transform.FindChild("Activity").gameObject.GetComponent<UISprite>();
    }
    #endregion

    #region MapController implementation
    //=================================================================================================
    //-------------------------------------------------------------------------------------------------
    private void ResetMapState()
    {
        // Everything is hidden first because SetMapState and the activity loop only ever switch
        // sprites on; without this, sprites from an earlier UpdateMap would stay visible alongside
        // the new ones.
        LocationAirshipExplored.gameObject.SetActive(false);
        LocationAirshipLocked.gameObject.SetActive(false);
        LocationAirshipUnexplored.gameObject.SetActive(false);
        LocationAirshipActivity.gameObject.SetActive(false);
        LocationDesertExplored.gameObject.SetActive(false);
        LocationDesertLocked.gameObject.SetActive(false);
        LocationDesertUnexplored.gameObject.SetActive(false);
        LocationDesertActivity.gameObject.SetActive(false);
        LocationEntryExplored.gameObject.SetActive(false);
        LocationEntryLocked.gameObject.SetActive(false);
        LocationEntryUnexplored.gameObject.SetActive(false);
        LocationEntryActivity.gameObject.SetActive(false);
        LocationWaterfrontExplored.gameObject.SetActive(false);
        LocationWaterfrontLocked.gameObject.SetActive(false);
        LocationWaterfrontUnexplored.gameObject.SetActive(false);
        LocationWaterfrontActivity.gameObject.SetActive(false);
        LocationWaterExplored.gameObject.SetActive(false);
        LocationWaterLocked.gameObject.SetActive(false);
        LocationWaterUnexplored.gameObject.SetActive(false);
        LocationWaterActivity.gameObject.SetActive(false);

        // The airship location is never given -1, so it is always shown as at least unexplored; it
        // becomes explored only when all four flags are set.
        if (GameManager.Instance.State.AirshipMiniGameCompleted &&
            GameManager.Instance.State.TalkedToKamala &&
            GameManager.Instance.State.BoardsTaken &&
            GameManager.Instance.State.BrushTaken
        )
        {
            // Every state is recomputed from flags on each call and stored back into
            // GameManager.Instance.State, overwriting whatever value was there, so other readers
            // of these fields see the map's latest result.
            GameManager.Instance.State.Chapter6AirshipExplorationState = 1;
        }
        else
        {
            GameManager.Instance.State.Chapter6AirshipExplorationState = 0;
        }

        // Desert, entry and waterfront share the same lock condition, the airship mini-game. For
        // example, with the mini-game completed and CactusPieceTaken set but PalmFrondTaken not,
        // the desert gets 0 (unexplored).
        if (!GameManager.Instance.State.AirshipMiniGameCompleted)
        {
            GameManager.Instance.State.Chapter6DesertExplorationState = -1;
        }
        else if (GameManager.Instance.State.CactusPieceTaken &&
                 GameManager.Instance.State.PalmFrondTaken
        )
        {
            GameManager.Instance.State.Chapter6DesertExplorationState = 1;
        }
        else
        {
            GameManager.Instance.State.Chapter6DesertExplorationState = 0;
        }

        if (!GameManager.Instance.State.AirshipMiniGameCompleted)
        {
            GameManager.Instance.State.Chapter6EntryExplorationState = -1;
        }
        else if (GameManager.Instance.State.KnifeTaken &&
                 GameManager.Instance.State.GogglesTaken
        )
        {
            GameManager.Instance.State.Chapter6EntryExplorationState = 1;
        }
        else
        {
            GameManager.Instance.State.Chapter6EntryExplorationState = 0;
        }

        if (!GameManager.Instance.State.AirshipMiniGameCompleted)
        {
            GameManager.Instance.State.Chapter6WaterfrontExplorationState = -1;
        }
        else if (GameManager.Instance.State.BoardsPlacedOnWater &&
                 GameManager.Instance.State.GatePiece2Taken
        )
        {
            GameManager.Instance.State.Chapter6WaterfrontExplorationState = 1;
        }
        else
        {
            GameManager.Instance.State.Chapter6WaterfrontExplorationState = 0;
        }

        // The water location is locked by BoardsPlacedOnWater rather than by the mini-game flag,
        // and becomes explored only once both GogglesWorn and GatePuzzleCompleted are set.
        if (!GameManager.Instance.State.BoardsPlacedOnWater)
        {
            GameManager.Instance.State.Chapter6WaterExplorationState = -1;
        }
        else if (GameManager.Instance.State.GogglesWorn &&
                 GameManager.Instance.State.GatePuzzleCompleted
        )
        {
            GameManager.Instance.State.Chapter6WaterExplorationState = 1;
        }
        else
        {
            GameManager.Instance.State.Chapter6WaterExplorationState = 0;
        }
    }

    //-------------------------------------------------------------------------------------------------
    private void SetMapState(int explorationValue, UISprite locked, UISprite unexplored, UISprite explored)
    {
        // Encoding is -1 locked, 0 unexplored, 1 explored. Any other value activates nothing,
        // leaving the location with no state sprite because ResetMapState already hid all three.
        if (explorationValue == -1)
        {
            locked.gameObject.SetActive(true);
        }
        else if (explorationValue == 0)
        {
            unexplored.gameObject.SetActive(true);
        }
        else if (explorationValue == 1)
        {
            explored.gameObject.SetActive(true);
        }
    }

    //-------------------------------------------------------------------------------------------------
    public override void UpdateMap()
    {
        // Must come first: it both clears the sprites and produces the state values read by the
        // SetMapState calls below.
        ResetMapState();

        SetMapState(GameManager.Instance.State.Chapter6AirshipExplorationState, LocationAirshipLocked, LocationAirshipUnexplored, LocationAirshipExplored);
        SetMapState(GameManager.Instance.State.Chapter6DesertExplorationState, LocationDesertLocked, LocationDesertUnexplored, LocationDesertExplored);
        SetMapState(GameManager.Instance.State.Chapter6EntryExplorationState, LocationEntryLocked, LocationEntryUnexplored, LocationEntryExplored);
        SetMapState(GameManager.Instance.State.Chapter6WaterfrontExplorationState, LocationWaterfrontLocked, LocationWaterfrontUnexplored, LocationWaterfrontExplored);
        SetMapState(GameManager.Instance.State.Chapter6WaterExplorationState, LocationWaterLocked, LocationWaterUnexplored, LocationWaterExplored);

        // Each group of scene names belongs to one location, and the marker is placed beside that
        // location. These groupings must stay in step with the ones in the activity loop further
        // down.
        switch (GameManager.Instance.State.ActiveScene.name)
        {
            case "Airship_MiniGame":
            case "Airship_Exit":
            case "Airship_Brush":
                PlayerMarker.transform.localPosition = LocationAirship.transform.localPosition + PLAYER_MARKER_OFFSET;
                break;

            case "DesertOasis":
            case "DesertOasis_Cactus":
            case "DesertOasis_PalmFrond":
                PlayerMarker.transform.localPosition = LocationDesert.transform.localPosition + PLAYER_MARKER_OFFSET;
                break;

            case "OasisEntrance":
            case "OasisEntrance_Goggle":
            case "OasisEntrance_Campsite":
                PlayerMarker.transform.localPosition = LocationEntry.transform.localPosition + PLAYER_MARKER_OFFSET;
                break;

            case "OasisWater":
            case "OasisWater_Wall":
                PlayerMarker.transform.localPosition = LocationWaterfront.transform.localPosition + PLAYER_MARKER_OFFSET;
                break;

            case "Gate":
            case "GatePuzzle":
                PlayerMarker.transform.localPosition = LocationWater.transform.localPosition + PLAYER_MARKER_OFFSET;
                break;

            default:
                Debug.LogError("Unrecognized scene: \"" + GameManager.Instance.State.ActiveScene.name + "\"");
                // For an unrecognized scene the error is logged and the marker is parked at a
                // fixed fallback position instead of beside a location.
                PlayerMarker.transform.localPosition = new Vector3(0.0f, 100.0f, 0.0f);
                break;
        }

        // The true argument includes HOScene components on inactive children. GameObject.Find,
        // however, only finds active objects by name, so FillScenes and EmbedScenes must both
        // exist and be active, otherwise the GetComponentsInChildren call fails.
        List<HOScene> scenes = new List<HOScene>();
        scenes.AddRange(GameObject.Find("FillScenes").GetComponentsInChildren<HOScene>(true));
        scenes.AddRange(GameObject.Find("EmbedScenes").GetComponentsInChildren<HOScene>(true));

        foreach (HOScene scene in scenes)
        {
            // A location's Activity sprite lights when any one of its scenes reports an available
            // activity. Several scenes of the same location simply set the same sprite active
            // again.
            if (scene.HasAvailableActivity())
            {
                switch (scene.name)
                {
                    case "Airship_MiniGame":
                    case "Airship_Exit":
                    case "Airship_Brush":
                        // Activity is suppressed for locked locations. Since ResetMapState never
                        // sets the airship to -1, this check always passes for the airship group.
                        if (GameManager.Instance.State.Chapter6AirshipExplorationState != -1)
                        {
                            LocationAirshipActivity.gameObject.SetActive(true);
                        }
                        break;

                    case "DesertOasis":
                    case "DesertOasis_Cactus":
                    case "DesertOasis_PalmFrond":
                        if (GameManager.Instance.State.Chapter6DesertExplorationState != -1)
                        {
                            LocationDesertActivity.gameObject.SetActive(true);
                        }
                        break;

                    case "OasisEntrance":
                    case "OasisEntrance_Goggle":
                    case "OasisEntrance_Campsite":
                        if (GameManager.Instance.State.Chapter6EntryExplorationState != -1)
                        {
                            LocationEntryActivity.gameObject.SetActive(true);
                        }
                        break;

                    case "OasisWater":
                    case "OasisWater_Wall":
                        if (GameManager.Instance.State.Chapter6WaterfrontExplorationState != -1)
                        {
                            LocationWaterfrontActivity.gameObject.SetActive(true);
                        }
                        break;

                    case "Gate":
                    case "GatePuzzle":
                        if (GameManager.Instance.State.Chapter6WaterExplorationState != -1)
                        {
                            LocationWaterActivity.gameObject.SetActive(true);
                        }
                        break;

                    default:
                        // A scene with an available activity but an unknown name is only logged,
                        // and no Activity sprite is shown for it.
                        Debug.LogError("Unrecognized scene: \"" + scene.name + "\"");
                        break;
                }
            }
        }
    }
    #endregion
}
