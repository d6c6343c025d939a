/*
 * Keeps the Chapter 3 map screen in step with the player's progress. Awake caches four child
 * sprites (Explored, Locked, Unexplored, Activity) for each of the ten location icons, so Awake
 * must run before UpdateMap is called. Each UpdateMap call first runs ResetMapState, which hides
 * every cached sprite and recomputes each location's exploration state (-1, 0 or 1) from progress
 * flags, storing the result in GameManager.Instance.State. UpdateMap then shows one state sprite
 * per location on the current map half, places the player marker by the active scene's name, and
 * turns on activity sprites for scenes that report available activity. SetSecondMap swaps the
 * background and the visible icons and sets isMapChanged, which picks the half that UpdateMap
 * draws from then on.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Specializes map view updating for Chapter3.
/// </summary>
public class MapChapter3Controller : MapController {
    #region Object References
    /// <summary>
    /// Location icon roots assigned in the Inspector. Awake looks up children named exactly
    /// "Explored", "Locked", "Unexplored" and "Activity" under each root, and each child needs a
    /// UISprite. Transform.FindChild returns null when no child has that name, so a missing or
    /// renamed child makes Awake throw a NullReferenceException. SetSecondMap toggles these roots
    /// directly, and their local positions anchor the player marker.
    /// </summary>
    public GameObject LocationMainStreet;
    public GameObject LocationSaloonAndHotelRoom;
    public GameObject LocationTrainStation;
    public GameObject LocationGeneralStore;
    public GameObject LocationStoreBack;
    public GameObject LocationShootingRange;
    public GameObject LocationCave;
    public GameObject LocationTent;
    public GameObject LocationWagon;
    public GameObject LocationCampsite;

    /// <summary>
    /// Cached child sprites, four per location, filled once in Awake and null until then.
    /// ResetMapState hides all of them, and UpdateMap turns on at most one state sprite per
    /// location plus its Activity sprite when a matching scene has something to do.
    /// </summary>
    private UISprite LocationMainStreetExplored;
    private UISprite LocationMainStreetLocked;
    private UISprite LocationMainStreetUnexplored;
    private UISprite LocationMainStreetActivity;

    private UISprite LocationSaloonAndHotelRoomExplored;
    private UISprite LocationSaloonAndHotelRoomLocked;
    private UISprite LocationSaloonAndHotelRoomUnexplored;
    private UISprite LocationSaloonAndHotelRoomActivity;

    private UISprite LocationTrainStationExplored;
    private UISprite LocationTrainStationLocked;
    private UISprite LocationTrainStationUnexplored;
    private UISprite LocationTrainStationActivity;

    private UISprite LocationGeneralStoreExplored;
    private UISprite LocationGeneralStoreLocked;
    private UISprite LocationGeneralStoreUnexplored;
    private UISprite LocationGeneralStoreActivity;

    private UISprite LocationStoreBackExplored;
    private UISprite LocationStoreBackLocked;
    private UISprite LocationStoreBackUnexplored;
    private UISprite LocationStoreBackActivity;

    private UISprite LocationShootingRangeExplored;
    private UISprite LocationShootingRangeLocked;
    private UISprite LocationShootingRangeUnexplored;
    private UISprite LocationShootingRangeActivity;

    private UISprite LocationCaveExplored;
    private UISprite LocationCaveLocked;
    private UISprite LocationCaveUnexplored;
    private UISprite LocationCaveActivity;

    private UISprite LocationTentExplored;
    private UISprite LocationTentLocked;
    private UISprite LocationTentUnexplored;
    private UISprite LocationTentActivity;

    private UISprite LocationWagonExplored;
    private UISprite LocationWagonLocked;
    private UISprite LocationWagonUnexplored;
    private UISprite LocationWagonActivity;

    private UISprite LocationCampsiteExplored;
    private UISprite LocationCampsiteLocked;
    private UISprite LocationCampsiteUnexplored;
    private UISprite LocationCampsiteActivity;

    /// <summary>
    /// UpdateMap moves this marker to a location icon's local position plus PLAYER_MARKER_OFFSET,
    /// or parks it off the map when the active scene is not in its list.
    /// </summary>
    public UISprite PlayerMarker;
    #endregion

    #region Variables
    /// <summary>
    /// Starts false, and only SetSecondMap sets it to true. Nothing in this class sets it back to
    /// false, so once the second map is chosen UpdateMap keeps drawing the second half for the life
    /// of this component.
    /// </summary>
    bool isMapChanged; // True when the second map should be displayed instead of the first.

    /// <summary>
    /// Added to a location icon's localPosition, so the marker sits 3 units to the right of the
    /// icon's origin. For example, an icon at (120, -40, 0) puts the marker at (123, -40, 0). The
    /// sum only lines up if the marker and the icons share the same parent space.
    /// </summary>
    private readonly Vector3 PLAYER_MARKER_OFFSET = new Vector3(3, 0, 0); // Should be enough to make the marker fit between the left edge of the location icon and the top, left corner of the background.
    #endregion

    #region Method hooks

    /// <summary>
    /// Initialize all the refernces.
    /// </summary>
    private void Awake() {
        // The lookups run here once so that ResetMapState and UpdateMap can toggle sprites through
        // cached fields instead of searching the hierarchy on every refresh. Awake runs before
        // Start, so the caches are filled before any later Start code calls UpdateMap. The same
        // four child names are required for every location below.
        LocationMainStreetExplored = LocationMainStreet.gameObject.transform.FindChild("Explored").gameObject.GetComponent<UISprite>();
        LocationMainStreetLocked = LocationMainStreet.gameObject.transform.FindChild("Locked").gameObject.GetComponent<UISprite>();
        LocationMainStreetUnexplored = LocationMainStreet.gameObject.transform.FindChild("Unexplored").gameObject.GetComponent<UISprite>();
        LocationMainStreetActivity = LocationMainStreet.gameObject.transform.FindChild("Activity").gameObject.GetComponent<UISprite>();

        LocationSaloonAndHotelRoomExplored = LocationSaloonAndHotelRoom.gameObject.transform.FindChild("Explored").gameObject.GetComponent<UISprite>();
        LocationSaloonAndHotelRoomLocked = LocationSaloonAndHotelRoom.gameObject.transform.FindChild("Locked").gameObject.GetComponent<UISprite>();
        LocationSaloonAndHotelRoomUnexplored = LocationSaloonAndHotelRoom.gameObject.transform.FindChild("Unexplored").gameObject.GetComponent<UISprite>();
        LocationSaloonAndHotelRoomActivity = LocationSaloonAndHotelRoom.gameObject.transform.FindChild("Activity").gameObject.GetComponent<UISprite>();

        LocationTrainStationExplored = LocationTrainStation.gameObject.transform.FindChild("Explored").gameObject.GetComponent<UISprite>();
        LocationTrainStationLocked = LocationTrainStation.gameObject.transform.FindChild("Locked").gameObject.GetComponent<UISprite>();
        LocationTrainStationUnexplored = LocationTrainStation.gameObject.transform.FindChild("Unexplored").gameObject.GetComponent<UISprite>();
        LocationTrainStationActivity = LocationTrainStation.gameObject.transform.FindChild("Activity").gameObject.GetComponent<UISprite>();

        LocationGeneralStoreExplored = LocationGeneralStore.gameObject.transform.FindChild("Explored").gameObject.GetComponent<UISprite>();
        LocationGeneralStoreLocked = LocationGeneralStore.gameObject.transform.FindChild("Locked").gameObject.GetComponent<UISprite>();
        LocationGeneralStoreUnexplored = LocationGeneralStore.gameObject.transform.FindChild("Unexplored").gameObject.GetComponent<UISprite>();
        LocationGeneralStoreActivity = LocationGeneralStore.gameObject.transform.FindChild("Activity").gameObject.GetComponent<UISprite>();

        LocationStoreBackExplored = LocationStoreBack.gameObject.transform.FindChild("Explored").gameObject.GetComponent<UISprite>();
        LocationStoreBackLocked = LocationStoreBack.gameObject.transform.FindChild("Locked").gameObject.GetComponent<UISprite>();
        LocationStoreBackUnexplored = LocationStoreBack.gameObject.transform.FindChild("Unexplored").gameObject.GetComponent<UISprite>();
        LocationStoreBackActivity = LocationStoreBack.gameObject.transform.FindChild("Activity").gameObject.GetComponent<UISprite>();

        LocationShootingRangeExplored = LocationShootingRange.gameObject.transform.FindChild("Explored").gameObject.GetComponent<UISprite>();
        LocationShootingRangeLocked = LocationShootingRange.gameObject.transform.FindChild("Locked").gameObject.GetComponent<UISprite>();
        LocationShootingRangeUnexplored = LocationShootingRange.gameObject.transform.FindChild("Unexplored").gameObject.GetComponent<UISprite>();
        LocationShootingRangeActivity = LocationShootingRange.gameObject.transform.FindChild("Activity").gameObject.GetComponent<UISprite>();

        LocationCaveExplored = LocationCave.gameObject.transform.FindChild("Explored").gameObject.GetComponent<UISprite>();
        LocationCaveLocked = LocationCave.gameObject.transform.FindChild("Locked").gameObject.GetComponent<UISprite>();
        LocationCaveUnexplored = LocationCave.gameObject.transform.FindChild("Unexplored").gameObject.GetComponent<UISprite>();
        LocationCaveActivity = LocationCave.gameObject.transform.FindChild("Activity").gameObject.GetComponent<UISprite>();

        LocationTentExplored = LocationTent.gameObject.transform.FindChild("Explored").gameObject.GetComponent<UISprite>();
        LocationTentLocked = LocationTent.gameObject.transform.FindChild("Locked").gameObject.GetComponent<UISprite>();
        LocationTentUnexplored = LocationTent.gameObject.transform.FindChild("Unexplored").gameObject.GetComponent<UISprite>();
        LocationTentActivity = LocationTent.gameObject.transform.FindChild("Activity").gameObject.GetComponent<UISprite>();

        LocationWagonExplored = LocationWagon.gameObject.transform.FindChild("Explored").gameObject.GetComponent<UISprite>();
        LocationWagonLocked = LocationWagon.gameObject.transform.FindChild("Locked").gameObject.GetComponent<UISprite>();
        LocationWagonUnexplored = LocationWagon.gameObject.transform.FindChild("Unexplored").gameObject.GetComponent<UISprite>();
        LocationWagonActivity = LocationWagon.gameObject.transform.FindChild("Activity").gameObject.GetComponent<UISprite>();

        LocationCampsiteExplored = LocationCampsite.gameObject.transform.FindChild("Explored").gameObject.GetComponent<UISprite>();
        LocationCampsiteLocked = LocationCampsite.gameObject.transform.FindChild("Locked").gameObject.GetComponent<UISprite>();
        LocationCampsiteUnexplored = LocationCampsite.gameObject.transform.FindChild("Unexplored").gameObject.GetComponent<UISprite>();
        LocationCampsiteActivity = LocationCampsite.gameObject.transform.FindChild("Activity").gameObject.GetComponent<UISprite>();
    }

    /// <summary>
    /// No per-frame or start-up work is done here. The map view changes only when UpdateMap or
    /// SetSecondMap is called.
    /// </summary>
    private void Start() {
    }

    private void Update() {
    }
    #endregion

	/// <summary>
    /// Changes the map to the second one.
    /// </summary>
    public void SetSecondMap(){
        // The flag is set before anything else, so the next UpdateMap call takes the second-map
        // branch and lets the second-map activity checks pass. This method does not refresh the
        // sprites itself, so call UpdateMap afterwards to show the new states.
        isMapChanged = true;
        // Changes the background art on this object's own UISprite. A UISprite component must be
        // on the same GameObject, or GetComponent returns null and this line throws.
        gameObject.GetComponent<UISprite>().spriteName = "Chapter3b";
        // Turning off a location root also hides all four of its child sprites. For this reason
        // the first-map Activity sprites that UpdateMap can still turn on stay invisible once the
        // second map is shown.
        LocationMainStreet.SetActive(false);
        LocationSaloonAndHotelRoom.SetActive(false);
        LocationTrainStation.SetActive(false);
        LocationGeneralStore.SetActive(false);
        LocationStoreBack.SetActive(false);
        LocationShootingRange.SetActive(false);

        // The four second-map roots are made active here, and their child sprites follow the state
        // that UpdateMap sets.
        LocationCave.SetActive(true);
        LocationTent.SetActive(true);
        LocationWagon.SetActive(true);
        LocationCampsite.SetActive(true);
    }

    /// <summary>
    /// Hides all map sprites and sets the map states of the locations to their current values.
    /// </summary>
    private void ResetMapState(){
        // Every sprite, Activity ones included, is hidden first so that only what the current
        // UpdateMap call turns on is visible. Without this, a sprite from an earlier call (for
        // example Unexplored) could stay on next to the new one (Explored).
        LocationMainStreetExplored.gameObject.SetActive(false);
        LocationMainStreetLocked.gameObject.SetActive(false);
        LocationMainStreetUnexplored.gameObject.SetActive(false);
        LocationMainStreetActivity.gameObject.SetActive(false);

        LocationSaloonAndHotelRoomExplored.gameObject.SetActive(false);
        LocationSaloonAndHotelRoomLocked.gameObject.SetActive(false);
        LocationSaloonAndHotelRoomUnexplored.gameObject.SetActive(false);
        LocationSaloonAndHotelRoomActivity.gameObject.SetActive(false);

        LocationTrainStationExplored.gameObject.SetActive(false);
        LocationTrainStationLocked.gameObject.SetActive(false);
        LocationTrainStationUnexplored.gameObject.SetActive(false);
        LocationTrainStationActivity.gameObject.SetActive(false);

        LocationGeneralStoreExplored.gameObject.SetActive(false);
        LocationGeneralStoreLocked.gameObject.SetActive(false);
        LocationGeneralStoreUnexplored.gameObject.SetActive(false);
        LocationGeneralStoreActivity.gameObject.SetActive(false);

        LocationStoreBackExplored.gameObject.SetActive(false);
        LocationStoreBackLocked.gameObject.SetActive(false);
        LocationStoreBackUnexplored.gameObject.SetActive(false);
        LocationStoreBackActivity.gameObject.SetActive(false);

        LocationShootingRangeExplored.gameObject.SetActive(false);
        LocationShootingRangeLocked.gameObject.SetActive(false);
        LocationShootingRangeUnexplored.gameObject.SetActive(false);
        LocationShootingRangeActivity.gameObject.SetActive(false);

        LocationCaveExplored.gameObject.SetActive(false);
        LocationCaveLocked.gameObject.SetActive(false);
        LocationCaveUnexplored.gameObject.SetActive(false);
        LocationCaveActivity.gameObject.SetActive(false);

        LocationTentExplored.gameObject.SetActive(false);
        LocationTentLocked.gameObject.SetActive(false);
        LocationTentUnexplored.gameObject.SetActive(false);
        LocationTentActivity.gameObject.SetActive(false);

        LocationWagonExplored.gameObject.SetActive(false);
        LocationWagonLocked.gameObject.SetActive(false);
        LocationWagonUnexplored.gameObject.SetActive(false);
        LocationWagonActivity.gameObject.SetActive(false);

        LocationCampsiteExplored.gameObject.SetActive(false);
        LocationCampsiteLocked.gameObject.SetActive(false);
        LocationCampsiteUnexplored.gameObject.SetActive(false);
        LocationCampsiteActivity.gameObject.SetActive(false);

        // MainStreet
        if (GameManager.Instance.State.PitchforkTaken && GameManager.Instance.State.SaloonHotelKeyTaken) {
            // The states below use -1 for locked, 0 for unexplored and 1 for explored, matching
            // the switches in UpdateMap. Each branch overwrites the stored value on every call, so
            // any state written elsewhere is replaced here. MainStreet is never locked: it is 1
            // only when both the pitchfork and the saloon hotel key are taken, and 0 otherwise.
            GameManager.Instance.State.Chapter3MainStreetExplorationState = 1;
        } else {
            GameManager.Instance.State.Chapter3MainStreetExplorationState = 0;
        }

        // SaloonAndHotelRoom
        if (GameManager.Instance.State.GeneralStoreKeyTaken
            && GameManager.Instance.State.GunTaken
            && GameManager.Instance.State.IsHotelRoomNightstandNotesRead
            && GameManager.Instance.State.EmptyBucketTaken
            && GameManager.Instance.State.MagnetUsedOnSaloonWall) {
            // All five conditions must hold for explored. If any one is false, for example every
            // item is taken but the magnet has not been used on the saloon wall, the state is 0.
            // This location is never set to -1.
            GameManager.Instance.State.Chapter3SaloonAndHotelRoomExplorationState = 1;
        } else {
            GameManager.Instance.State.Chapter3SaloonAndHotelRoomExplorationState = 0;
        }

        // TrainStation
        if (GameManager.Instance.State.BucketFilledWithWater
            && GameManager.Instance.State.WoodPlank3Taken
            && GameManager.Instance.State.LeftChestKeyTaken 
            && GameManager.Instance.State.MagnetTaken) {
            // Explored needs all four flags, and the state is 0 otherwise. Like MainStreet, the
            // train station is never locked here.
            GameManager.Instance.State.Chapter3TrainStationExplorationState = 1;
        } else {
            GameManager.Instance.State.Chapter3TrainStationExplorationState = 0;
        }

        // GeneralStore
        if (!GameManager.Instance.State.GeneralStoreUnlocked) {
            // GeneralStoreUnlocked gates three locations: GeneralStore, StoreBack and
            // ShootingRange. The lock test comes first, so while the store is locked each of them
            // is -1 even if its item flags are already true.
            GameManager.Instance.State.Chapter3GeneralStoreExplorationState = -1;
        } else if (GameManager.Instance.State.HuckleberrySackTaken 
            && GameManager.Instance.State.LogTaken 
            && GameManager.Instance.State.AxeTaken) {
            GameManager.Instance.State.Chapter3GeneralStoreExplorationState = 1;
        } else {
            GameManager.Instance.State.Chapter3GeneralStoreExplorationState = 0;
        }
        
        // StoreBack
        if (!GameManager.Instance.State.GeneralStoreUnlocked) {
            // Uses the same GeneralStoreUnlocked gate as the general store. Once the store is
            // unlocked, explored needs the register lever and both wood planks 1 and 2.
            GameManager.Instance.State.Chapter3StoreBackExplorationState = -1;
        } else if (GameManager.Instance.State.RegisterLeverTaken 
            && GameManager.Instance.State.WoodPlank1Taken 
            && GameManager.Instance.State.WoodPlank2Taken) {
            GameManager.Instance.State.Chapter3StoreBackExplorationState = 1;
        } else {
            GameManager.Instance.State.Chapter3StoreBackExplorationState = 0;
        }

        // ShootingRange
        if (!GameManager.Instance.State.GeneralStoreUnlocked) {
            // Also locked by GeneralStoreUnlocked. Once the store is unlocked, the glove and the
            // shot map are both needed for explored.
            GameManager.Instance.State.Chapter3ShootingRangeExplorationState = -1;
        } else if (GameManager.Instance.State.GloveTaken 
            && GameManager.Instance.State.ShotMapTaken) {
            GameManager.Instance.State.Chapter3ShootingRangeExplorationState = 1;
        } else {
            GameManager.Instance.State.Chapter3ShootingRangeExplorationState = 0;
        }

        // Cave
        if (!GameManager.Instance.State.SmallKnifeTaken) {
            // The small knife unlocks both Cave and Campsite. Without it, Cave is -1 no matter
            // whether the mirror is taken or the cave wall map is solved.
            GameManager.Instance.State.Chapter3CaveExplorationState = -1;
        } else if (GameManager.Instance.State.PyramidPuzzleMirrorTaken
            && GameManager.Instance.State.CaveWallMapSolved) {
            GameManager.Instance.State.Chapter3CaveExplorationState = 1;
        } else {
            GameManager.Instance.State.Chapter3CaveExplorationState = 0;
        }

        // Tent
        if (!GameManager.Instance.State.KnifeUsedOnTent) {
            // The tent stays locked until the knife has been used on it. After that it shows as
            // unexplored until both conditions in the next test hold.
            GameManager.Instance.State.Chapter3TentExplorationState = -1;
        } else if (GameManager.Instance.State.IsTentInteriorPuzzlePieceTaken 
            && GameManager.Instance.State.StartedChapter4) { // This is checked StartedChapter4 to make sure that BoardGameTablet is already obtained and the Jigsaw Puzzle Board stuff is done.
            GameManager.Instance.State.Chapter3TentExplorationState = 1;
        } else {
            GameManager.Instance.State.Chapter3TentExplorationState = 0;
        }

        // Wagon
        if (GameManager.Instance.State.FullLampTaken 
            && GameManager.Instance.State.SmallKnifeTaken) {
            // Wagon has no locked state: it is 1 with both the full lamp and the small knife, and
            // 0 otherwise. This means the Wagon activity check in UpdateMap can only fail because
            // of isMapChanged.
            GameManager.Instance.State.Chapter3WagonExplorationState = 1;
        } else {
            GameManager.Instance.State.Chapter3WagonExplorationState = 0;
        }

        // Campsite
        if (!GameManager.Instance.State.SmallKnifeTaken) {
            // Uses the same small-knife gate as Cave. Explored also needs KnifeUsedOnTent, the
            // same flag that unlocks the Tent, so Campsite cannot be explored while the Tent is
            // still locked.
            GameManager.Instance.State.Chapter3CampsiteExplorationState = -1;
        } else if (GameManager.Instance.State.ClawHammerTaken 
            && GameManager.Instance.State.KnifeUsedOnTent) {
            GameManager.Instance.State.Chapter3CampsiteExplorationState = 1;
        } else {
            GameManager.Instance.State.Chapter3CampsiteExplorationState = 0;
        }
    }

    /// <summary>
    /// Updates the map's displayed state to reflect the game's current progress.
    /// </summary>
    public override void UpdateMap(){
        // Must run before the switches below. It hides stale sprites and recomputes every
        // exploration state that the switches read.
        ResetMapState();

        // Map state
        if (!isMapChanged) { // First map
            // Show the current exploration state of each level.
            switch(GameManager.Instance.State.Chapter3MainStreetExplorationState){
                // The state chooses the sprite: -1 shows Locked, 0 shows Unexplored and 1 shows
                // Explored. Any other value leaves the location with no state sprite, because
                // ResetMapState has already hidden all four.
                case -1:
                    LocationMainStreetLocked.gameObject.SetActive(true);
                    break;
                case 0:
                    LocationMainStreetUnexplored.gameObject.SetActive(true);
                    break;
                case 1:
                    LocationMainStreetExplored.gameObject.SetActive(true);
                    break;
                default:
                    break;
            }

            // Each switch touches only its own location's sprites, so their order does not matter.
            // Activity sprites are handled separately after the marker is placed.
            switch(GameManager.Instance.State.Chapter3TrainStationExplorationState){
                case -1:
                    LocationTrainStationLocked.gameObject.SetActive(true);
                    break;
                case 0:
                    LocationTrainStationUnexplored.gameObject.SetActive(true);
                    break;
                case 1:
                    LocationTrainStationExplored.gameObject.SetActive(true);
                    break;
                default:
                    break;
            }

            switch(GameManager.Instance.State.Chapter3SaloonAndHotelRoomExplorationState){
                case -1:
                    LocationSaloonAndHotelRoomLocked.gameObject.SetActive(true);
                    break;
                case 0:
                    LocationSaloonAndHotelRoomUnexplored.gameObject.SetActive(true);
                    break;
                case 1:
                    LocationSaloonAndHotelRoomExplored.gameObject.SetActive(true);
                    break;
                default:
                    break;
            }

            switch(GameManager.Instance.State.Chapter3GeneralStoreExplorationState){
                case -1:
                    LocationGeneralStoreLocked.gameObject.SetActive(true);
                    break;
                case 0:
                    LocationGeneralStoreUnexplored.gameObject.SetActive(true);
                    break;
                case 1:
                    LocationGeneralStoreExplored.gameObject.SetActive(true);
                    break;
                default:
                    break;
            }

            switch(GameManager.Instance.State.Chapter3StoreBackExplorationState){
                case -1:
                    LocationStoreBackLocked.gameObject.SetActive(true);
                    break;
                case 0:
                    LocationStoreBackUnexplored.gameObject.SetActive(true);
                    break;
                case 1:
                    LocationStoreBackExplored.gameObject.SetActive(true);
                    break;
                default:
                    break;
            }

            switch(GameManager.Instance.State.Chapter3ShootingRangeExplorationState){
                case -1:
                    LocationShootingRangeLocked.gameObject.SetActive(true);
                    break;
                case 0:
                    LocationShootingRangeUnexplored.gameObject.SetActive(true);
                    break;
                case 1:
                    LocationShootingRangeExplored.gameObject.SetActive(true);
                    break;
                default:
                    break;
            }
        } else { // Second map
            // Show the current exploration state of each level.
            switch(GameManager.Instance.State.Chapter3CaveExplorationState){
                // Only the four second-map locations are drawn here. The first-map sprites stay
                // hidden from ResetMapState, and SetSecondMap has also turned off their parent
                // roots.
                case -1:
                    LocationCaveLocked.gameObject.SetActive(true);
                    break;
                case 0:
                    LocationCaveUnexplored.gameObject.SetActive(true);
                    break;
                case 1:
                    LocationCaveExplored.gameObject.SetActive(true);
                    break;
                default:
                    break;
            }

            switch(GameManager.Instance.State.Chapter3TentExplorationState){
                case -1:
                    LocationTentLocked.gameObject.SetActive(true);
                    break;
                case 0:
                    LocationTentUnexplored.gameObject.SetActive(true);
                    break;
                case 1:
                    LocationTentExplored.gameObject.SetActive(true);
                    break;
                default:
                    break;
            }

            switch(GameManager.Instance.State.Chapter3WagonExplorationState){
                case -1:
                    LocationWagonLocked.gameObject.SetActive(true);
                    break;
                case 0:
                    LocationWagonUnexplored.gameObject.SetActive(true);
                    break;
                case 1:
                    LocationWagonExplored.gameObject.SetActive(true);
                    break;
                default:
                    break;
            }

            switch(GameManager.Instance.State.Chapter3CampsiteExplorationState){
                case -1:
                    LocationCampsiteLocked.gameObject.SetActive(true);
                    break;
                case 0:
                    LocationCampsiteUnexplored.gameObject.SetActive(true);
                    break;
                case 1:
                    LocationCampsiteExplored.gameObject.SetActive(true);
                    break;
                default:
                    break;
            }
        }

        // Position the player's marker on the map.
        #region PlayerMarkerMapPosition
        switch(GameManager.Instance.State.ActiveScene.name){
            // The marker follows the active scene's name alone and does not check isMapChanged.
            // Every listed sub-scene name maps to its parent location, for example "Saloon_Wall"
            // and "HotelRoomChest" both place the marker at LocationSaloonAndHotelRoom. A new
            // scene must be added here by its exact name, or it falls through to the default case.
            case "MainStreet":
            case "MainStreet_PowerPole":
            case "MainStreet_HotelKey":
            case "MainStreet_PolePoster":
            case "MainStreet_BrokenRake":
                PlayerMarker.transform.localPosition = LocationMainStreet.transform.localPosition + PLAYER_MARKER_OFFSET;
                break;
            case "Saloon":
            case "Saloon_Bartender":
            case "Saloon_Storekeeper":
            case "Saloon_Wall":
            case "Saloon_HotelRoomDoor":
            case "HotelRoom":
            case "HotelRoomChest":
            case "HotelRoom_Nightstand":
                PlayerMarker.transform.localPosition = LocationSaloonAndHotelRoom.transform.localPosition + PLAYER_MARKER_OFFSET;
                break;
            case "GeneralStoreFront":
            case "GeneralStoreFront_Door":
            case "GeneralStore":
            case "GeneralStore_CashRegister":
            case "GeneralStore_AxeCase":
                PlayerMarker.transform.localPosition = LocationGeneralStore.transform.localPosition + PLAYER_MARKER_OFFSET;
                break;
            case "TrainStationFront":
            case "TrainStationFront_Poster":
            case "TrainStationInterior":
            case "TrainStationInterior_Furnace":
            case "TrainStationInterior_Poster":
                PlayerMarker.transform.localPosition = LocationTrainStation.transform.localPosition + PLAYER_MARKER_OFFSET;
                break;
            case "StoreBack":
            case "StoreBack_Stump":
                PlayerMarker.transform.localPosition = LocationStoreBack.transform.localPosition + PLAYER_MARKER_OFFSET;
                break;
            case "ShootingRange":
            case "ShootingRange_MapShootout":
            case "ShootingRange_TreeBranch":
                PlayerMarker.transform.localPosition = LocationShootingRange.transform.localPosition + PLAYER_MARKER_OFFSET;
                break;
            case "Wagon":
            case "Wagon_OilBarrel":
            case "Wagon_NailInWood":
                PlayerMarker.transform.localPosition = LocationWagon.transform.localPosition + PLAYER_MARKER_OFFSET;
                break;
            case "Campsite":
            case "Campsite_TentBack":
                PlayerMarker.transform.localPosition = LocationCampsite.transform.localPosition + PLAYER_MARKER_OFFSET;
                break;
            case "Cave":
            case "CaveWall":
            case "CavePyramidPuzzle":
                PlayerMarker.transform.localPosition = LocationCave.transform.localPosition + PLAYER_MARKER_OFFSET;
                break;
            case "TentInterior":
                PlayerMarker.transform.localPosition = LocationTent.transform.localPosition + PLAYER_MARKER_OFFSET;
                break;
            default:
                // Any name not listed, including a misspelled one, puts the marker at local
                // position (0, 100, 0) rather than next to an icon.
                PlayerMarker.transform.localPosition = new Vector3(0, 100, 0); // If there are no matches just hide the marker by moving it to a high position that isn't on the map at all.
                break;
        }
        #endregion

        // Display any available total activities on the map.
        List<HOScene> hoScenes = new List<HOScene>();
        // GameObject.Find only returns active objects, so both "FillScenes" and "EmbedScenes" must
        // exist and be active when UpdateMap runs, or the call returns null and this line throws.
        // Passing true to GetComponentsInChildren also collects HOScene components on inactive
        // children, so scenes that are not currently shown are still checked for activity.
        hoScenes.AddRange(GameObject.Find("FillScenes").GetComponentsInChildren<HOScene>(true));
        hoScenes.AddRange(GameObject.Find("EmbedScenes").GetComponentsInChildren<HOScene>(true));
        foreach (HOScene hoScene in hoScenes) {
            // Only scenes reporting available activity are considered. Several scenes in one group
            // just turn on the same Activity sprite again, so a location shows one indicator
            // however many of its scenes have activity. For example, if both MainStreet and
            // MainStreet_HotelKey have activity, one MainStreet sprite is shown.
            if (hoScene.HasAvailableActivity()) {
                switch (hoScene.name) {
                    case "MainStreet":
                    case "MainStreet_PowerPole":
                    case "MainStreet_HotelKey":
                    case "MainStreet_PolePoster":
                    case "MainStreet_BrokenRake":
                        // ResetMapState never writes -1 for MainStreet, SaloonAndHotelRoom or
                        // TrainStation, so for these three the lock check always passes. For
                        // GeneralStore, StoreBack and ShootingRange it hides activity while the
                        // store is locked.
                        if (GameManager.Instance.State.Chapter3MainStreetExplorationState != -1) { // Do not display if it is locked.
                            LocationMainStreetActivity.gameObject.SetActive(true);
                        }
                        break;
                    case "Saloon":
                    case "Saloon_Bartender":
                    case "Saloon_Storekeeper":
                    case "Saloon_Wall":
                    case "Saloon_HotelRoomDoor":
                    case "HotelRoom":
                    case "HotelRoomChest":
                    case "HotelRoom_Nightstand":
                        if (GameManager.Instance.State.Chapter3SaloonAndHotelRoomExplorationState != -1) { // Do not display if it is locked.
                            LocationSaloonAndHotelRoomActivity.gameObject.SetActive(true);
                        }
                        break;
                    case "GeneralStoreFront":
                    case "GeneralStoreFront_Door":
                    case "GeneralStore":
                    case "GeneralStore_CashRegister":
                    case "GeneralStore_AxeCase":
                        if (GameManager.Instance.State.Chapter3GeneralStoreExplorationState != -1) { // Do not display if it is locked.
                            LocationGeneralStoreActivity.gameObject.SetActive(true);
                        }
                        break;
                    case "TrainStationFront":
                    case "TrainStationFront_Poster":
                    case "TrainStationInterior":
                    case "TrainStationInterior_Furnace":
                    case "TrainStationInterior_Poster":
                        if (GameManager.Instance.State.Chapter3TrainStationExplorationState != -1) { // Do not display if it is locked.
                            LocationTrainStationActivity.gameObject.SetActive(true);
                        }
                        break;
                    case "StoreBack":
                    case "StoreBack_Stump":
                        if (GameManager.Instance.State.Chapter3StoreBackExplorationState != -1) { // Do not display if it is locked.
                            LocationStoreBackActivity.gameObject.SetActive(true);
                        }
                        break;
                    case "ShootingRange":
                    case "ShootingRange_MapShootout":
                    case "ShootingRange_TreeBranch":
                        if (GameManager.Instance.State.Chapter3ShootingRangeExplorationState != -1) { // Do not display if it is locked.
                            LocationShootingRangeActivity.gameObject.SetActive(true);
                        }
                        break;
                    case "Wagon":
                    case "Wagon_OilBarrel":
                    case "Wagon_NailInWood":
                        // The isMapChanged check keeps second-map activity hidden while the first
                        // map is shown. First-map cases have no such check, but after SetSecondMap
                        // their parent roots are inactive, so their Activity sprites cannot be
                        // seen.
                        if (isMapChanged && GameManager.Instance.State.Chapter3WagonExplorationState != -1) { // Do not display if it is locked.
                            LocationWagonActivity.gameObject.SetActive(true);
                        }
                        break;
                    case "Campsite":
                    case "Campsite_TentBack":
                        if (isMapChanged && GameManager.Instance.State.Chapter3CampsiteExplorationState != -1) { // Do not display if it is locked.
                            LocationCampsiteActivity.gameObject.SetActive(true);
                        }
                        break;
                    case "Cave":
                    case "CaveWall":
                    case "CavePyramidPuzzle":
                        // Cave activity shows only on the second map and only once the small knife
                        // has unlocked the cave. The same knife gate applies to Campsite.
                        if (isMapChanged && GameManager.Instance.State.Chapter3CaveExplorationState != -1) { // Do not display if it is locked.
                            LocationCaveActivity.gameObject.SetActive(true);
                        }
                        break;
                    case "TentInterior":
                        if (isMapChanged && GameManager.Instance.State.Chapter3TentExplorationState != -1) { // Do not display if it is locked.
                            LocationTentActivity.gameObject.SetActive(true);
                        }
                        break;
                    default:
                        // The scene names in this switch must match the marker switch above. A
                        // scene with available activity whose name is in neither group logs an
                        // error and turns on no sprite, and the loop then moves on to the next
                        // scene.
                        Debug.LogError("Unrecognized scene: \"" + hoScene.name + "\"");
                        break;
                }
            }
        }
    }
}
