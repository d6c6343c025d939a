/*
 * Draws the chapter 7 map: fourteen locations split over three sub-maps, each location with four
 * status sprites, plus a player marker. Awake caches each location's four child sprites. SetMap
 * stores the sub-map number, swaps the background sprite and shows only that sub-map's location
 * roots. UpdateMap calls ResetMapState, which hides every status sprite and rewrites each
 * location's exploration state in GameManager.Instance.State from puzzle and item flags. It then
 * shows one status sprite per location of the current sub-map, places the player marker by the
 * active scene's name, and turns on Activity sprites for HOScene objects that report an available
 * activity.
 */
using UnityEngine;

/// <summary>
/// No table or loop drives the locations: each one is written out in the fields, in Awake, in
/// SetMap, in ResetMapState and in both name switches of UpdateMap. Adding or renaming a location
/// means editing every one of those places consistently.
/// </summary>
public class MapChapter7Controller : MapController {
    /// <summary>
    /// Root object of each location. Nothing in this class assigns these fields, so they must be
    /// set on the component before Awake runs. Every root needs direct children named Explored,
    /// Locked, Unexplored and Activity carrying a UISprite. SetMap toggles the roots, and UpdateMap
    /// reads their localPosition to place the player marker.
    /// </summary>
    public GameObject LocationDiscussionHall;
    public GameObject LocationCourtyard;
    public GameObject LocationDoorway;
    public GameObject LocationArena;
    public GameObject LocationGarden;
    public GameObject LocationCorridor;
    public GameObject LocationCliff;
    /// <summary>
    /// The UndergroundRoomFront, UndergroundRoomBack and ProjectionRoom roots make up sub-map 2;
    /// the seven roots above make up sub-map 1.
    /// </summary>
    public GameObject LocationUndergroundRoomFront;
    public GameObject LocationUndergroundRoomBack;
    public GameObject LocationProjectionRoom;
    /// <summary>
    /// Cave through TownCenter, the last four roots, make up sub-map 3.
    /// </summary>
    public GameObject LocationCave;
    public GameObject LocationCaveEntrance;
    public GameObject LocationCenterIsland;
    public GameObject LocationTownCenter;

    /// <summary>
    /// Cached status sprites, four per location, filled once in Awake. On each UpdateMap call, at
    /// most one of Explored, Locked and Unexplored is switched on per location. Activity is
    /// switched on independently of those three, so it can appear together with any of them.
    /// </summary>
    private UISprite LocationDiscussionHallExplored;
    private UISprite LocationDiscussionHallLocked;
    private UISprite LocationDiscussionHallUnexplored;
    private UISprite LocationDiscussionHallActivity;
    private UISprite LocationCourtyardExplored;
    private UISprite LocationCourtyardLocked;
    private UISprite LocationCourtyardUnexplored;
    private UISprite LocationCourtyardActivity;
    private UISprite LocationDoorwayExplored;
    private UISprite LocationDoorwayLocked;
    private UISprite LocationDoorwayUnexplored;
    private UISprite LocationDoorwayActivity;
    private UISprite LocationArenaExplored;
    private UISprite LocationArenaLocked;
    private UISprite LocationArenaUnexplored;
    private UISprite LocationArenaActivity;
    private UISprite LocationGardenExplored;
    private UISprite LocationGardenLocked;
    private UISprite LocationGardenUnexplored;
    private UISprite LocationGardenActivity;
    private UISprite LocationCorridorExplored;
    private UISprite LocationCorridorLocked;
    private UISprite LocationCorridorUnexplored;
    private UISprite LocationCorridorActivity;
    private UISprite LocationCliffExplored;
    private UISprite LocationCliffLocked;
    private UISprite LocationCliffUnexplored;
    private UISprite LocationCliffActivity;
    private UISprite LocationUndergroundRoomFrontExplored;
    private UISprite LocationUndergroundRoomFrontLocked;
    private UISprite LocationUndergroundRoomFrontUnexplored;
    private UISprite LocationUndergroundRoomFrontActivity;
    private UISprite LocationUndergroundRoomBackExplored;
    private UISprite LocationUndergroundRoomBackLocked;
    private UISprite LocationUndergroundRoomBackUnexplored;
    private UISprite LocationUndergroundRoomBackActivity;
    private UISprite LocationProjectionRoomExplored;
    private UISprite LocationProjectionRoomLocked;
    private UISprite LocationProjectionRoomUnexplored;
    private UISprite LocationProjectionRoomActivity;
    private UISprite LocationCaveExplored;
    private UISprite LocationCaveLocked;
    private UISprite LocationCaveUnexplored;
    private UISprite LocationCaveActivity;
    private UISprite LocationCaveEntranceExplored;
    private UISprite LocationCaveEntranceLocked;
    private UISprite LocationCaveEntranceUnexplored;
    private UISprite LocationCaveEntranceActivity;
    private UISprite LocationCenterIslandExplored;
    private UISprite LocationCenterIslandLocked;
    private UISprite LocationCenterIslandUnexplored;
    private UISprite LocationCenterIslandActivity;
    private UISprite LocationTownCenterExplored;
    private UISprite LocationTownCenterLocked;
    private UISprite LocationTownCenterUnexplored;
    private UISprite LocationTownCenterActivity;
    /// <summary>
    /// Moved by UpdateMap to sit beside the location of the active scene. This class never hides
    /// it. When the active scene name matches no case, the marker keeps its previous position.
    /// </summary>
    public UISprite PlayerMarker;

    /// <summary>
    /// Added to a location's localPosition to place the player marker. A location at (120, -40, 0)
    /// puts the marker at (123, -40, 0), three units along local x with y and z unchanged.
    /// </summary>
    private readonly Vector3 PLAYER_MARKER_OFFSET = new Vector3(3, 0, 0);

    /// <summary>
    /// Current sub-map. The values 1, 2 and 3 select the three location groups. It starts at 1, so
    /// UpdateMap draws sub-map 1 until SetMap stores another value. SetMap is the only writer and
    /// stores any int it is given, including values with no matching case.
    /// </summary>
    private int mapId = 1;

    /// <summary>
    /// Must run before ResetMapState or UpdateMap, since both dereference these cached sprites;
    /// calling UpdateMap first throws NullReferenceException. Each lookup uses Transform.FindChild,
    /// which searches only direct children by exact name and returns null when none matches. The
    /// chained .gameObject then throws, so a root missing any of the four children stops Awake at
    /// that line and leaves every later field unset.
    /// </summary>
    private void Awake() {
        // The lookup order has no effect; each location uses the same four child names, and those
        // names must match the child objects exactly.
        LocationDiscussionHallExplored = LocationDiscussionHall.gameObject.transform.FindChild("Explored").gameObject.GetComponent<UISprite>();
        LocationDiscussionHallLocked = LocationDiscussionHall.gameObject.transform.FindChild("Locked").gameObject.GetComponent<UISprite>();
        LocationDiscussionHallUnexplored = LocationDiscussionHall.gameObject.transform.FindChild("Unexplored").gameObject.GetComponent<UISprite>();
        LocationDiscussionHallActivity = LocationDiscussionHall.gameObject.transform.FindChild("Activity").gameObject.GetComponent<UISprite>();
        LocationCourtyardExplored = LocationCourtyard.gameObject.transform.FindChild("Explored").gameObject.GetComponent<UISprite>();
        LocationCourtyardLocked = LocationCourtyard.gameObject.transform.FindChild("Locked").gameObject.GetComponent<UISprite>();
        LocationCourtyardUnexplored = LocationCourtyard.gameObject.transform.FindChild("Unexplored").gameObject.GetComponent<UISprite>();
        LocationCourtyardActivity = LocationCourtyard.gameObject.transform.FindChild("Activity").gameObject.GetComponent<UISprite>();
        LocationDoorwayExplored = LocationDoorway.gameObject.transform.FindChild("Explored").gameObject.GetComponent<UISprite>();
        LocationDoorwayLocked = LocationDoorway.gameObject.transform.FindChild("Locked").gameObject.GetComponent<UISprite>();
        LocationDoorwayUnexplored = LocationDoorway.gameObject.transform.FindChild("Unexplored").gameObject.GetComponent<UISprite>();
        LocationDoorwayActivity = LocationDoorway.gameObject.transform.FindChild("Activity").gameObject.GetComponent<UISprite>();
        LocationArenaExplored = LocationArena.gameObject.transform.FindChild("Explored").gameObject.GetComponent<UISprite>();
        LocationArenaLocked = LocationArena.gameObject.transform.FindChild("Locked").gameObject.GetComponent<UISprite>();
        LocationArenaUnexplored = LocationArena.gameObject.transform.FindChild("Unexplored").gameObject.GetComponent<UISprite>();
        LocationArenaActivity = LocationArena.gameObject.transform.FindChild("Activity").gameObject.GetComponent<UISprite>();
        LocationGardenExplored = LocationGarden.gameObject.transform.FindChild("Explored").gameObject.GetComponent<UISprite>();
        LocationGardenLocked = LocationGarden.gameObject.transform.FindChild("Locked").gameObject.GetComponent<UISprite>();
        LocationGardenUnexplored = LocationGarden.gameObject.transform.FindChild("Unexplored").gameObject.GetComponent<UISprite>();
        LocationGardenActivity = LocationGarden.gameObject.transform.FindChild("Activity").gameObject.GetComponent<UISprite>();
        LocationCorridorExplored = LocationCorridor.gameObject.transform.FindChild("Explored").gameObject.GetComponent<UISprite>();
        LocationCorridorLocked = LocationCorridor.gameObject.transform.FindChild("Locked").gameObject.GetComponent<UISprite>();
        LocationCorridorUnexplored = LocationCorridor.gameObject.transform.FindChild("Unexplored").gameObject.GetComponent<UISprite>();
        LocationCorridorActivity = LocationCorridor.gameObject.transform.FindChild("Activity").gameObject.GetComponent<UISprite>();
        LocationCliffExplored = LocationCliff.gameObject.transform.FindChild("Explored").gameObject.GetComponent<UISprite>();
        LocationCliffLocked = LocationCliff.gameObject.transform.FindChild("Locked").gameObject.GetComponent<UISprite>();
        LocationCliffUnexplored = LocationCliff.gameObject.transform.FindChild("Unexplored").gameObject.GetComponent<UISprite>();
        LocationCliffActivity = LocationCliff.gameObject.transform.FindChild("Activity").gameObject.GetComponent<UISprite>();
        // FindChild also returns inactive children, so these lookups succeed whatever active state
        // the sub-map 2 and 3 roots have when Awake runs.
        LocationUndergroundRoomFrontExplored = LocationUndergroundRoomFront.gameObject.transform.FindChild("Explored").gameObject.GetComponent<UISprite>();
        LocationUndergroundRoomFrontLocked = LocationUndergroundRoomFront.gameObject.transform.FindChild("Locked").gameObject.GetComponent<UISprite>();
        LocationUndergroundRoomFrontUnexplored = LocationUndergroundRoomFront.gameObject.transform.FindChild("Unexplored").gameObject.GetComponent<UISprite>();
        LocationUndergroundRoomFrontActivity = LocationUndergroundRoomFront.gameObject.transform.FindChild("Activity").gameObject.GetComponent<UISprite>();
        LocationUndergroundRoomBackExplored = LocationUndergroundRoomBack.gameObject.transform.FindChild("Explored").gameObject.GetComponent<UISprite>();
        LocationUndergroundRoomBackLocked = LocationUndergroundRoomBack.gameObject.transform.FindChild("Locked").gameObject.GetComponent<UISprite>();
        LocationUndergroundRoomBackUnexplored = LocationUndergroundRoomBack.gameObject.transform.FindChild("Unexplored").gameObject.GetComponent<UISprite>();
        LocationUndergroundRoomBackActivity = LocationUndergroundRoomBack.gameObject.transform.FindChild("Activity").gameObject.GetComponent<UISprite>();
        LocationProjectionRoomExplored = LocationProjectionRoom.gameObject.transform.FindChild("Explored").gameObject.GetComponent<UISprite>();
        LocationProjectionRoomLocked = LocationProjectionRoom.gameObject.transform.FindChild("Locked").gameObject.GetComponent<UISprite>();
        LocationProjectionRoomUnexplored = LocationProjectionRoom.gameObject.transform.FindChild("Unexplored").gameObject.GetComponent<UISprite>();
        LocationProjectionRoomActivity = LocationProjectionRoom.gameObject.transform.FindChild("Activity").gameObject.GetComponent<UISprite>();
        LocationCaveExplored = LocationCave.gameObject.transform.FindChild("Explored").gameObject.GetComponent<UISprite>();
        LocationCaveLocked = LocationCave.gameObject.transform.FindChild("Locked").gameObject.GetComponent<UISprite>();
        LocationCaveUnexplored = LocationCave.gameObject.transform.FindChild("Unexplored").gameObject.GetComponent<UISprite>();
        LocationCaveActivity = LocationCave.gameObject.transform.FindChild("Activity").gameObject.GetComponent<UISprite>();
        LocationCaveEntranceExplored = LocationCaveEntrance.gameObject.transform.FindChild("Explored").gameObject.GetComponent<UISprite>();
        LocationCaveEntranceLocked = LocationCaveEntrance.gameObject.transform.FindChild("Locked").gameObject.GetComponent<UISprite>();
        LocationCaveEntranceUnexplored = LocationCaveEntrance.gameObject.transform.FindChild("Unexplored").gameObject.GetComponent<UISprite>();
        LocationCaveEntranceActivity = LocationCaveEntrance.gameObject.transform.FindChild("Activity").gameObject.GetComponent<UISprite>();
        LocationCenterIslandExplored = LocationCenterIsland.gameObject.transform.FindChild("Explored").gameObject.GetComponent<UISprite>();
        LocationCenterIslandLocked = LocationCenterIsland.gameObject.transform.FindChild("Locked").gameObject.GetComponent<UISprite>();
        LocationCenterIslandUnexplored = LocationCenterIsland.gameObject.transform.FindChild("Unexplored").gameObject.GetComponent<UISprite>();
        LocationCenterIslandActivity = LocationCenterIsland.gameObject.transform.FindChild("Activity").gameObject.GetComponent<UISprite>();
        LocationTownCenterExplored = LocationTownCenter.gameObject.transform.FindChild("Explored").gameObject.GetComponent<UISprite>();
        LocationTownCenterLocked = LocationTownCenter.gameObject.transform.FindChild("Locked").gameObject.GetComponent<UISprite>();
        LocationTownCenterUnexplored = LocationTownCenter.gameObject.transform.FindChild("Unexplored").gameObject.GetComponent<UISprite>();
        LocationTownCenterActivity = LocationTownCenter.gameObject.transform.FindChild("Activity").gameObject.GetComponent<UISprite>();
    }

	/// <summary>
	/// Start and Update are empty. All work happens in Awake, SetMap and UpdateMap.
	/// </summary>
	void Start () {
	}

	void Update () {
	}

    /// <summary>
    /// Switches the visible sub-map. For 1, 2 or 3 it sets the spriteName of this object's own
    /// UISprite, so that component must be present, and it activates that sub-map's roots while
    /// deactivating all the others. Status sprites and the player marker are not touched here; they
    /// change only when UpdateMap next runs and reads the mapId stored below.
    /// </summary>
    public void SetMap(int id) {
        // Stored before the switch. An id outside 1 to 3 therefore still changes mapId even though
        // the default case leaves the roots and background as they were. UpdateMap then takes its
        // final branch and draws sub-map 3's status sprites, while its Activity checks, which
        // compare mapId with exactly 1, 2 or 3, match nothing.
        mapId = id;
        switch (mapId) {
            // Sub-map 1 uses background Chapter7a: DiscussionHall through Cliff on (seven roots),
            // the other seven off.
            case 1: {
                gameObject.GetComponent<UISprite>().spriteName = "Chapter7a";
                LocationDiscussionHall.SetActive(true);
                LocationCourtyard.SetActive(true);
                LocationDoorway.SetActive(true);
                LocationArena.SetActive(true);
                LocationGarden.SetActive(true);
                LocationCorridor.SetActive(true);
                LocationCliff.SetActive(true);
                LocationUndergroundRoomFront.SetActive(false);
                LocationUndergroundRoomBack.SetActive(false);
                LocationProjectionRoom.SetActive(false);
                LocationCave.SetActive(false);
                LocationCaveEntrance.SetActive(false);
                LocationCenterIsland.SetActive(false);
                LocationTownCenter.SetActive(false);
                break;
            } case 2: {
                gameObject.GetComponent<UISprite>().spriteName = "Chapter7b";
                LocationDiscussionHall.SetActive(false);
                LocationCourtyard.SetActive(false);
                LocationDoorway.SetActive(false);
                LocationArena.SetActive(false);
                LocationGarden.SetActive(false);
                LocationCorridor.SetActive(false);
                LocationCliff.SetActive(false);
                LocationUndergroundRoomFront.SetActive(true);
                LocationUndergroundRoomBack.SetActive(true);
                LocationProjectionRoom.SetActive(true);
                LocationCave.SetActive(false);
                LocationCaveEntrance.SetActive(false);
                LocationCenterIsland.SetActive(false);
                LocationTownCenter.SetActive(false);
                break;
            } case 3: {
                gameObject.GetComponent<UISprite>().spriteName = "Chapter7c";
                LocationDiscussionHall.SetActive(false);
                LocationCourtyard.SetActive(false);
                LocationDoorway.SetActive(false);
                LocationArena.SetActive(false);
                LocationGarden.SetActive(false);
                LocationCorridor.SetActive(false);
                LocationCliff.SetActive(false);
                LocationUndergroundRoomFront.SetActive(false);
                LocationUndergroundRoomBack.SetActive(false);
                LocationProjectionRoom.SetActive(false);
                LocationCave.SetActive(true);
                LocationCaveEntrance.SetActive(true);
                LocationCenterIsland.SetActive(true);
                LocationTownCenter.SetActive(true);
                break;
            } default: {
                 break;
            }
        }
    }

    /// <summary>
    /// Runs at the start of every UpdateMap. It first hides all 56 status sprites, so nothing from
    /// an earlier call or from another sub-map stays visible. It then recomputes all fourteen
    /// Chapter7 exploration states, whatever the current mapId. Each state is set to 1 when its
    /// flags hold and 0 otherwise, overwriting the stored value. After this call, any other code
    /// reading these fields sees values derived only from the current flags.
    /// </summary>
    private void ResetMapState() {
        LocationDiscussionHallExplored.gameObject.SetActive(false);
        LocationDiscussionHallLocked.gameObject.SetActive(false);
        LocationDiscussionHallUnexplored.gameObject.SetActive(false);
        LocationDiscussionHallActivity.gameObject.SetActive(false);
        LocationCourtyardExplored.gameObject.SetActive(false);
        LocationCourtyardLocked.gameObject.SetActive(false);
        LocationCourtyardUnexplored.gameObject.SetActive(false);
        LocationCourtyardActivity.gameObject.SetActive(false);
        LocationDoorwayExplored.gameObject.SetActive(false);
        LocationDoorwayLocked.gameObject.SetActive(false);
        LocationDoorwayUnexplored.gameObject.SetActive(false);
        LocationDoorwayActivity.gameObject.SetActive(false);
        LocationArenaExplored.gameObject.SetActive(false);
        LocationArenaLocked.gameObject.SetActive(false);
        LocationArenaUnexplored.gameObject.SetActive(false);
        LocationArenaActivity.gameObject.SetActive(false);
        LocationGardenExplored.gameObject.SetActive(false);
        LocationGardenLocked.gameObject.SetActive(false);
        LocationGardenUnexplored.gameObject.SetActive(false);
        LocationGardenActivity.gameObject.SetActive(false);
        LocationCorridorExplored.gameObject.SetActive(false);
        LocationCorridorLocked.gameObject.SetActive(false);
        LocationCorridorUnexplored.gameObject.SetActive(false);
        LocationCorridorActivity.gameObject.SetActive(false);
        LocationCliffExplored.gameObject.SetActive(false);
        LocationCliffLocked.gameObject.SetActive(false);
        LocationCliffUnexplored.gameObject.SetActive(false);
        LocationCliffActivity.gameObject.SetActive(false);
        LocationUndergroundRoomFrontExplored.gameObject.SetActive(false);
        LocationUndergroundRoomFrontLocked.gameObject.SetActive(false);
        LocationUndergroundRoomFrontUnexplored.gameObject.SetActive(false);
        LocationUndergroundRoomFrontActivity.gameObject.SetActive(false);
        LocationUndergroundRoomBackExplored.gameObject.SetActive(false);
        LocationUndergroundRoomBackLocked.gameObject.SetActive(false);
        LocationUndergroundRoomBackUnexplored.gameObject.SetActive(false);
        LocationUndergroundRoomBackActivity.gameObject.SetActive(false);
        LocationProjectionRoomExplored.gameObject.SetActive(false);
        LocationProjectionRoomLocked.gameObject.SetActive(false);
        LocationProjectionRoomUnexplored.gameObject.SetActive(false);
        LocationProjectionRoomActivity.gameObject.SetActive(false);
        LocationCaveExplored.gameObject.SetActive(false);
        LocationCaveLocked.gameObject.SetActive(false);
        LocationCaveUnexplored.gameObject.SetActive(false);
        LocationCaveActivity.gameObject.SetActive(false);
        LocationCaveEntranceExplored.gameObject.SetActive(false);
        LocationCaveEntranceLocked.gameObject.SetActive(false);
        LocationCaveEntranceUnexplored.gameObject.SetActive(false);
        LocationCaveEntranceActivity.gameObject.SetActive(false);
        LocationCenterIslandExplored.gameObject.SetActive(false);
        LocationCenterIslandLocked.gameObject.SetActive(false);
        LocationCenterIslandUnexplored.gameObject.SetActive(false);
        LocationCenterIslandActivity.gameObject.SetActive(false);
        LocationTownCenterExplored.gameObject.SetActive(false);
        LocationTownCenterLocked.gameObject.SetActive(false);
        LocationTownCenterUnexplored.gameObject.SetActive(false);
        LocationTownCenterActivity.gameObject.SetActive(false);

        // A location counts as explored (1) only when every flag in its condition is true.
        // DiscussionHall needs both IsDiscussionHallCrystalCrystalTaken and
        // IsDiscussionHallKeyKeyPlaced; if either one is false the state is 0.
        if (GameManager.Instance.State.IsDiscussionHallCrystalCrystalTaken && GameManager.Instance.State.IsDiscussionHallKeyKeyPlaced) {
            GameManager.Instance.State.Chapter7DiscussionHallExplorationState = 1;
        } else {
            GameManager.Instance.State.Chapter7DiscussionHallExplorationState = 0;
        }
        // Courtyard depends on the single flag IsCourtyardKeyKeyTaken.
        if (GameManager.Instance.State.IsCourtyardKeyKeyTaken) {
            GameManager.Instance.State.Chapter7CourtyardExplorationState = 1;
        } else {
            GameManager.Instance.State.Chapter7CourtyardExplorationState = 0;
        }
        // Doorway needs both IsDoorwayPuzzleSolved and IsDoorwayEngravingJupiterTaken. With the
        // puzzle solved but the engraving flag still false, the state stays 0.
        if (GameManager.Instance.State.IsDoorwayPuzzleSolved && GameManager.Instance.State.IsDoorwayEngravingJupiterTaken) {
            GameManager.Instance.State.Chapter7DoorwayExplorationState = 1;
        } else {
            GameManager.Instance.State.Chapter7DoorwayExplorationState = 0;
        }
        // Arena is the only location with a three-flag condition: IsArenaBoulderBoulderMoved,
        // IsArenaSwordCrystalTaken and IsArenaWeightMarsTaken must all be true. With two of the
        // three true the state is still 0, and the map keeps showing the Unexplored sprite.
        if (GameManager.Instance.State.IsArenaBoulderBoulderMoved && GameManager.Instance.State.IsArenaSwordCrystalTaken && GameManager.Instance.State.IsArenaWeightMarsTaken) {
            GameManager.Instance.State.Chapter7ArenaExplorationState = 1;
        } else {
            GameManager.Instance.State.Chapter7ArenaExplorationState = 0;
        }
        // Garden, Corridor and Cliff each depend on a single flag.
        if (GameManager.Instance.State.IsGardenContainerFilled) {
            GameManager.Instance.State.Chapter7GardenExplorationState = 1;
        } else {
            GameManager.Instance.State.Chapter7GardenExplorationState = 0;
        }
        if (GameManager.Instance.State.IsCorridorStatueWeightTaken) {
            GameManager.Instance.State.Chapter7CorridorExplorationState = 1;
        } else {
            GameManager.Instance.State.Chapter7CorridorExplorationState = 0;
        }
        if (GameManager.Instance.State.IsCliffRockRopePlaced) {
            GameManager.Instance.State.Chapter7CliffExplorationState = 1;
        } else {
            GameManager.Instance.State.Chapter7CliffExplorationState = 0;
        }
        // The three sub-map 2 locations also each depend on a single flag.
        if (GameManager.Instance.State.IsUndergroundRoomFrontSecretDoorPuzzleSolved) {
            GameManager.Instance.State.Chapter7UndergroundRoomFrontExplorationState = 1;
        } else {
            GameManager.Instance.State.Chapter7UndergroundRoomFrontExplorationState = 0;
        }
        if (GameManager.Instance.State.IsUndergroundRoomBackHenrySpokenTo) {
            GameManager.Instance.State.Chapter7UndergroundRoomBackExplorationState = 1;
        } else {
            GameManager.Instance.State.Chapter7UndergroundRoomBackExplorationState = 0;
        }
        if (GameManager.Instance.State.IsProjectionRoomAllCrystalsPlaced) {
            GameManager.Instance.State.Chapter7ProjectionRoomExplorationState = 1;
        } else {
            GameManager.Instance.State.Chapter7ProjectionRoomExplorationState = 0;
        }
        // Cave and CenterIsland each depend on one puzzle flag.
        if (GameManager.Instance.State.IsCavePuzzleComplete) {
            GameManager.Instance.State.Chapter7CaveExplorationState = 1;
        } else {
            GameManager.Instance.State.Chapter7CaveExplorationState = 0;
        }
        // CaveEntrance is the only location using OR. Either of its two spoken-to flags alone
        // gives 1, and only both false gives 0.
        if (GameManager.Instance.State.IsCaveEntranceAdenaSpokentTo || GameManager.Instance.State.IsCaveEntranceThomasSpokenTo) {
            GameManager.Instance.State.Chapter7CaveEntranceExplorationState = 1;
        } else {
            GameManager.Instance.State.Chapter7CaveEntranceExplorationState = 0;
        }
        if (GameManager.Instance.State.IsCenterIslandPuzzleCompleted) {
            GameManager.Instance.State.Chapter7CenterIslandExplorationState = 1;
        } else {
            GameManager.Instance.State.Chapter7CenterIslandExplorationState = 0;
        }
        // TownCenter needs both IsTownCenterRootCut and IsTownCenterTinderTinderTaken.
        if (GameManager.Instance.State.IsTownCenterRootCut && GameManager.Instance.State.IsTownCenterTinderTinderTaken) {
            GameManager.Instance.State.Chapter7TownCenterExplorationState = 1;
        } else {
            GameManager.Instance.State.Chapter7TownCenterExplorationState = 0;
        }
    }

    /// <summary>
    /// Redraws the map for the current mapId. ResetMapState must run first, because it clears every
    /// status sprite and refreshes the states the switches below read. Without it, sprites from an
    /// earlier call would stay lit next to new ones, and the choice would rest on stored states.
    /// The method then shows one status sprite per location of the current sub-map, places the
    /// player marker, and turns on Activity sprites.
    /// </summary>
    public override void UpdateMap() {
        ResetMapState();

        // Each switch maps a state to one sprite: -1 shows Locked, 0 shows Unexplored, 1 shows
        // Explored, and any other value shows none of the three. For example,
        // Chapter7ArenaExplorationState equal to 1 turns on only LocationArenaExplored.
        if (mapId == 1) {
            switch (GameManager.Instance.State.Chapter7ArenaExplorationState) {
                case -1: {
                    LocationArenaLocked.gameObject.SetActive(true);
                    break;
                } case 0: {
                    LocationArenaUnexplored.gameObject.SetActive(true);
                    break;
                } case 1: {
                    LocationArenaExplored.gameObject.SetActive(true);
                    break;
                } default: {
                    break;
                }
            }
            // The same mapping is repeated for each of the seven sub-map 1 locations. The order of
            // the switches has no effect, since each one touches only its own location's sprites.
            switch (GameManager.Instance.State.Chapter7CliffExplorationState) {
                case -1: {
                    LocationCliffLocked.gameObject.SetActive(true);
                    break;
                } case 0: {
                    LocationCliffUnexplored.gameObject.SetActive(true);
                    break;
                } case 1: {
                    LocationCliffExplored.gameObject.SetActive(true);
                    break;
                } default: {
                    break;
                }
            }
            switch (GameManager.Instance.State.Chapter7CorridorExplorationState) {
                case -1: {
                    LocationCorridorLocked.gameObject.SetActive(true);
                    break;
                } case 0: {
                    LocationCorridorUnexplored.gameObject.SetActive(true);
                    break;
                } case 1: {
                    LocationCorridorExplored.gameObject.SetActive(true);
                    break;
                } default: {
                    break;
                }
            }
            switch (GameManager.Instance.State.Chapter7CourtyardExplorationState) {
                case -1: {
                    LocationCourtyardLocked.gameObject.SetActive(true);
                    break;
                } case 0: {
                    LocationCourtyardUnexplored.gameObject.SetActive(true);
                    break;
                } case 1: {
                    LocationCourtyardExplored.gameObject.SetActive(true);
                    break;
                } default: {
                    break;
                }
            }
            switch (GameManager.Instance.State.Chapter7DiscussionHallExplorationState) {
                case -1: {
                    LocationDiscussionHallLocked.gameObject.SetActive(true);
                    break;
                } case 0: {
                    LocationDiscussionHallUnexplored.gameObject.SetActive(true);
                    break;
                } case 1: {
                    LocationDiscussionHallExplored.gameObject.SetActive(true);
                    break;
                } default: {
                    break;
                }
            }
            switch (GameManager.Instance.State.Chapter7DoorwayExplorationState) {
                case -1: {
                    LocationDoorwayLocked.gameObject.SetActive(true);
                    break;
                } case 0: {
                    LocationDoorwayUnexplored.gameObject.SetActive(true);
                    break;
                } case 1: {
                    LocationDoorwayExplored.gameObject.SetActive(true);
                    break;
                } default: {
                    break;
                }
            }
            switch (GameManager.Instance.State.Chapter7GardenExplorationState) {
                case -1: {
                    LocationGardenLocked.gameObject.SetActive(true);
                    break;
                } case 0: {
                    LocationGardenUnexplored.gameObject.SetActive(true);
                    break;
                } case 1: {
                    LocationGardenExplored.gameObject.SetActive(true);
                    break;
                } default: {
                    break;
                }
            }
        } else if (mapId == 2) {
            // The sub-map 2 branch handles only its three locations. Sprites of the other eleven
            // locations stay hidden from ResetMapState.
            switch (GameManager.Instance.State.Chapter7ProjectionRoomExplorationState) {
                case -1: {
                    LocationProjectionRoomLocked.gameObject.SetActive(true);
                    break;
                } case 0: {
                    LocationProjectionRoomUnexplored.gameObject.SetActive(true);
                    break;
                } case 1: {
                    LocationProjectionRoomExplored.gameObject.SetActive(true);
                    break;
                } default: {
                    break;
                }
            }
            switch (GameManager.Instance.State.Chapter7UndergroundRoomBackExplorationState) {
                case -1: {
                    LocationUndergroundRoomBackLocked.gameObject.SetActive(true);
                    break;
                } case 0: {
                    LocationUndergroundRoomBackUnexplored.gameObject.SetActive(true);
                    break;
                } case 1: {
                    LocationUndergroundRoomBackExplored.gameObject.SetActive(true);
                    break;
                } default: {
                    break;
                }
            }
            switch (GameManager.Instance.State.Chapter7UndergroundRoomFrontExplorationState) {
                case -1: {
                    LocationUndergroundRoomFrontLocked.gameObject.SetActive(true);
                    break;
                } case 0: {
                    LocationUndergroundRoomFrontUnexplored.gameObject.SetActive(true);
                    break;
                } case 1: {
                    LocationUndergroundRoomFrontExplored.gameObject.SetActive(true);
                    break;
                } default: {
                    break;
                }
            }
        } else {
            // This final branch is reached for mapId 3 and for any value other than 1 or 2. It
            // draws the four sub-map 3 locations.
            switch (GameManager.Instance.State.Chapter7CaveEntranceExplorationState) {
                case -1: {
                    LocationCaveEntranceLocked.gameObject.SetActive(true);
                    break;
                } case 0: {
                    LocationCaveEntranceUnexplored.gameObject.SetActive(true);
                    break;
                } case 1: {
                    LocationCaveEntranceExplored.gameObject.SetActive(true);
                    break;
                } default: {
                    break;
                }
            }
            switch (GameManager.Instance.State.Chapter7CaveExplorationState) {
                case -1: {
                    LocationCaveLocked.gameObject.SetActive(true);
                    break;
                } case 0: {
                    LocationCaveUnexplored.gameObject.SetActive(true);
                    break;
                } case 1: {
                    LocationCaveExplored.gameObject.SetActive(true);
                    break;
                } default: {
                    break;
                }
            }
            switch (GameManager.Instance.State.Chapter7CenterIslandExplorationState) {
                case -1: {
                    LocationCenterIslandLocked.gameObject.SetActive(true);
                    break;
                } case 0: {
                    LocationCenterIslandUnexplored.gameObject.SetActive(true);
                    break;
                } case 1: {
                    LocationCenterIslandExplored.gameObject.SetActive(true);
                    break;
                } default: {
                    break;
                }
            }
            switch (GameManager.Instance.State.Chapter7TownCenterExplorationState) {
                case -1: {
                    LocationTownCenterLocked.gameObject.SetActive(true);
                    break;
                } case 0: {
                    LocationTownCenterUnexplored.gameObject.SetActive(true);
                    break;
                } case 1: {
                    LocationTownCenterExplored.gameObject.SetActive(true);
                    break;
                } default: {
                    break;
                }
            }
        }

        // Places the player marker from the active scene's name, independently of mapId. Several
        // scene names can map to one location. The marker goes to that location's localPosition
        // plus PLAYER_MARKER_OFFSET even when the location's root is inactive on the current
        // sub-map. There is no default case, so an unlisted name leaves the marker unmoved.
        switch (GameManager.Instance.State.ActiveScene.name) {
            case "Arena":
            case "ArenaBoulder":
            case "ArenaSword":
            case "ArenaWater":
            case "ArenaWeight":
            case "CircularStatue":
            case "CircularStatueCrystal":
            case "CircularStatueWater":
                // The three CircularStatue scene names are grouped with the Arena names, so all
                // eight place the marker at LocationArena.
                PlayerMarker.transform.localPosition = LocationArena.transform.localPosition + PLAYER_MARKER_OFFSET;
                break;
            // Cave and UndergroundRoomBack are the only locations reached through a single scene
            // name.
            case "Cave":
                PlayerMarker.transform.localPosition = LocationCave.transform.localPosition + PLAYER_MARKER_OFFSET;
                break;
            case "CaveEntrance":
            case "CaveEntranceMarkings":
                PlayerMarker.transform.localPosition = LocationCaveEntrance.transform.localPosition + PLAYER_MARKER_OFFSET;
                break;
            case "CenterIsland":
            case "CenterIslandPuzzle":
            case "CenterIslandThomas":
                PlayerMarker.transform.localPosition = LocationCenterIsland.transform.localPosition + PLAYER_MARKER_OFFSET;
                break;
            case "Cliff":
            case "CliffRock":
            case "CliffView":
                PlayerMarker.transform.localPosition = LocationCliff.transform.localPosition + PLAYER_MARKER_OFFSET;
                break;
            case "Corridor":
            case "CorridorStatue":
            case "CorridorThomas":
                PlayerMarker.transform.localPosition = LocationCorridor.transform.localPosition + PLAYER_MARKER_OFFSET;
                break;
            case "Courtyard":
            case "CourtyardKey":
            case "CourtyardStatue":
            case "CourtyardPillars":
                PlayerMarker.transform.localPosition = LocationCourtyard.transform.localPosition + PLAYER_MARKER_OFFSET;
                break;
            case "DiscussionHall":
            case "DiscussionHallCrystal":
            case "DiscussionHallKey":
            case "DiscussionHallWater":
                PlayerMarker.transform.localPosition = LocationDiscussionHall.transform.localPosition + PLAYER_MARKER_OFFSET;
                break;
            case "Doorway":
            case "DoorwayEngraving":
            case "DoorwayPillar":
            case "DoorwayPuzzle":
                PlayerMarker.transform.localPosition = LocationDoorway.transform.localPosition + PLAYER_MARKER_OFFSET;
                break;
            case "Garden":
            case "GardenBranch":
            case "GardenWater":
                PlayerMarker.transform.localPosition = LocationGarden.transform.localPosition + PLAYER_MARKER_OFFSET;
                break;
            case "ProjectionRoom":
            case "ProjectionRoomCrystalInserts":
                PlayerMarker.transform.localPosition = LocationProjectionRoom.transform.localPosition + PLAYER_MARKER_OFFSET;
                break;
            case "TownCenter":
            case "TownCenterTinder":
                PlayerMarker.transform.localPosition = LocationTownCenter.transform.localPosition + PLAYER_MARKER_OFFSET;
                break;
            case "UndergroundRoomBack":
                PlayerMarker.transform.localPosition = LocationUndergroundRoomBack.transform.localPosition + PLAYER_MARKER_OFFSET;
                break;
            case "UndergroundRoomFront":
            case "UndergroundRoomFrontPuzzlePiece":
            case "UndergroundRoomFrontSecretDoor":
                PlayerMarker.transform.localPosition = LocationUndergroundRoomFront.transform.localPosition + PLAYER_MARKER_OFFSET;
                break;
        }
        // Collects HOScene components from two containers. Passing true to GetComponentsInChildren
        // also returns components on inactive objects, so scenes that are switched off are checked
        // as well. GameObject.Find returns only active objects and gives null when none matches,
        // so FillScenes and EmbedScenes must both exist and be active when UpdateMap runs, or the
        // chained call throws.
        var hoScenes = new System.Collections.Generic.List<HOScene>();
        hoScenes.AddRange(GameObject.Find("FillScenes").GetComponentsInChildren<HOScene>(true));
        hoScenes.AddRange(GameObject.Find("EmbedScenes").GetComponentsInChildren<HOScene>(true));
        // Both lists are handled the same way. Several scenes of one location may report an
        // activity; each one just sets the same Activity sprite active again with no further
        // effect.
        foreach (var hoScene in hoScenes) {
            // Only scenes that report an available activity are matched by name. Others are
            // skipped entirely, including scenes whose names are not listed below.
            if (hoScene.HasAvailableActivity()) {
                // Names are matched as exact strings. These groups must stay in step with the
                // marker switch above and with the scene objects' names, or a scene's activity
                // lands on no location.
                switch (hoScene.name) {
                    case "Arena":
                    case "ArenaBoulder":
                    case "ArenaSword":
                    case "ArenaWater":
                    case "ArenaWeight":
                    case "CircularStatue":
                    case "CircularStatueCrystal":
                    case "CircularStatueWater":
                        // An Activity sprite is shown only when its location belongs to the
                        // sub-map in mapId and its state is not -1. With mapId 2, for example, an
                        // Arena scene with an activity shows nothing, because SetMap(2) left the
                        // Arena root inactive.
                        if (mapId == 1 && GameManager.Instance.State.Chapter7ArenaExplorationState != -1) {
                            LocationArenaActivity.gameObject.SetActive(true);
                        }
                        break;
                    case "Cave":
                        // Sub-map 3 locations compare mapId with exactly 3. For an out-of-range
                        // mapId their Activity sprites stay hidden even though the status branch
                        // above drew their status sprites.
                        if (mapId == 3 && GameManager.Instance.State.Chapter7CaveExplorationState != -1) {
                            LocationCaveActivity.gameObject.SetActive(true);
                        }
                        break;
                    case "CaveEntrance":
                    case "CaveEntranceMarkings":
                        if (mapId == 3 && GameManager.Instance.State.Chapter7CaveEntranceExplorationState != -1) {
                            LocationCaveEntranceActivity.gameObject.SetActive(true);
                        }
                        break;
                    case "CenterIsland":
                    case "CenterIslandPuzzle":
                    case "CenterIslandThomas":
                        if (mapId == 3 && GameManager.Instance.State.Chapter7CenterIslandExplorationState != -1) {
                            LocationCenterIslandActivity.gameObject.SetActive(true);
                        }
                        break;
                    case "Cliff":
                    case "CliffRock":
                    case "CliffView":
                        if (mapId == 1 && GameManager.Instance.State.Chapter7CliffExplorationState != -1) {
                            LocationCliffActivity.gameObject.SetActive(true);
                        }
                        break;
                    case "Corridor":
                    case "CorridorStatue":
                    case "CorridorThomas":
                        if (mapId == 1 && GameManager.Instance.State.Chapter7CorridorExplorationState != -1) {
                            LocationCorridorActivity.gameObject.SetActive(true);
                        }
                        break;
                    case "Courtyard":
                    case "CourtyardKey":
                    case "CourtyardStatue":
                    case "CourtyardPillars":
                        if (mapId == 1 && GameManager.Instance.State.Chapter7CourtyardExplorationState != -1) {
                            LocationCourtyardActivity.gameObject.SetActive(true);
                        }
                        break;
                    case "DiscussionHall":
                    case "DiscussionHallCrystal":
                    case "DiscussionHallKey":
                    case "DiscussionHallWater":
                        if (mapId == 1 && GameManager.Instance.State.Chapter7DiscussionHallExplorationState != -1) {
                            LocationDiscussionHallActivity.gameObject.SetActive(true);
                        }
                        break;
                    case "Doorway":
                    case "DoorwayEngraving":
                    case "DoorwayPillar":
                    case "DoorwayPuzzle":
                        if (mapId == 1 && GameManager.Instance.State.Chapter7DoorwayExplorationState != -1) {
                            LocationDoorwayActivity.gameObject.SetActive(true);
                        }
                        break;
                    case "Garden":
                    case "GardenBranch":
                    case "GardenWater":
                        if (mapId == 1 && GameManager.Instance.State.Chapter7GardenExplorationState != -1) {
                            LocationGardenActivity.gameObject.SetActive(true);
                        }
                        break;
                    case "ProjectionRoom":
                    case "ProjectionRoomCrystalInserts":
                        // Sub-map 2 locations compare mapId with 2, in the same way as the sub-map
                        // 1 and 3 groups use their own numbers.
                        if (mapId == 2 && GameManager.Instance.State.Chapter7ProjectionRoomExplorationState != -1) {
                            LocationProjectionRoomActivity.gameObject.SetActive(true);
                        }
                        break;
                    case "TownCenter":
                    case "TownCenterTinder":
                        if (mapId == 3 && GameManager.Instance.State.Chapter7TownCenterExplorationState != -1) {
                            LocationTownCenterActivity.gameObject.SetActive(true);
                        }
                        break;
                    case "UndergroundRoomBack":
                        if (mapId == 2 && GameManager.Instance.State.Chapter7UndergroundRoomBackExplorationState != -1) {
                            LocationUndergroundRoomBackActivity.gameObject.SetActive(true);
                        }
                        break;
                    case "UndergroundRoomFront":
                    case "UndergroundRoomFrontPuzzlePiece":
                    case "UndergroundRoomFrontSecretDoor":
                        if (mapId == 2 && GameManager.Instance.State.Chapter7UndergroundRoomFrontExplorationState != -1) {
                            LocationUndergroundRoomFrontActivity.gameObject.SetActive(true);
                        }
                        break;
                    // A scene with an available activity but an unlisted name logs an error and
                    // changes no sprite; the loop then continues with the next scene.
                    default:
                        Debug.LogError("Unrecognized scene: \"" + hoScene.name + "\"");
                        break;
                }
            }
        }
    }
}
