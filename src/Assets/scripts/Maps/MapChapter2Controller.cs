/*
 * Drives the chapter 2 map overlay, which has ten location markers, each with four child status
 * sprites, plus a player marker. Awake caches the child sprites once. Each UpdateMap call first
 * runs ResetMapState, which hides every status sprite and recomputes each location's exploration
 * state from progress flags in GameManager.Instance.State, writing the result back there.
 * UpdateMap then shows one status sprite per location for the current layout, moves the player
 * marker beside the active scene's location, and turns on Activity sprites for scenes that report
 * available activity. SetSecondMap switches from the station layout to the train layout, and
 * UpdateMap must run after it for the sprites to match.
 */
using System.Collections.Generic;

using UnityEngine;

/// <summary>
/// Overrides MapController.UpdateMap. The ten public location objects are dereferenced in Awake, so
/// all of them must be assigned before Awake runs, for example in the Unity inspector, or Awake
/// throws.
/// </summary>
public class MapChapter2Controller : MapController {

	/// <summary>
	/// Location root objects. Each must have direct children named Explored, Locked, Unexplored and
	/// Activity that carry a UISprite. Front, ticket booth and platform form the station layout,
	/// and the other seven form the train layout that SetSecondMap shows.
	/// </summary>
	public GameObject LocationTrainStationFront;
	public GameObject LocationStorageCart;
	public GameObject LocationTicketBooth;
	public GameObject LocationTrainStationPlatform;
	public GameObject LocationDiningCart;
	public GameObject LocationKitchenCart;
	public GameObject LocationGuardianSuite;
	public GameObject LocationTrainHallway;
	public GameObject LocationTrainWindows;
	public GameObject LocationEllysSuite;

	/// <summary>
	/// Cached status sprites, four per location, filled in Awake. ResetMapState hides all forty.
	/// UpdateMap then re-enables at most one of Explored, Locked or Unexplored per location, plus
	/// Activity when a matching scene has work left.
	/// </summary>
	private UISprite LocationTicketBoothExplored;
	private UISprite LocationTicketBoothLocked;
	private UISprite LocationTicketBoothUnexplored;
	private UISprite LocationTicketBoothActivity;

	private UISprite LocationTrainStationPlatformExplored;
	private UISprite LocationTrainStationPlatformLocked;
	private UISprite LocationTrainStationPlatformUnexplored;
	private UISprite LocationTrainStationPlatformActivity;

	private UISprite LocationTrainStationFrontExplored;
	private UISprite LocationTrainStationFrontLocked;
	private UISprite LocationTrainStationFrontUnexplored;
	private UISprite LocationTrainStationFrontActivity;

	private UISprite LocationStorageCartExplored;
	private UISprite LocationStorageCartLocked;
	private UISprite LocationStorageCartUnexplored;
	private UISprite LocationStorageCartActivity;

	private UISprite LocationDiningCartExplored;
	private UISprite LocationDiningCartLocked;
	private UISprite LocationDiningCartUnexplored;
	private UISprite LocationDiningCartActivity;

	private UISprite LocationKitchenCartExplored;
	private UISprite LocationKitchenCartLocked;
	private UISprite LocationKitchenCartUnexplored;
	private UISprite LocationKitchenCartActivity;

	private UISprite LocationGuardianSuiteExplored;
	private UISprite LocationGuardianSuiteLocked;
	private UISprite LocationGuardianSuiteUnexplored;
	private UISprite LocationGuardianSuiteActivity;

	private UISprite LocationTrainHallwayExplored;
	private UISprite LocationTrainHallwayLocked;
	private UISprite LocationTrainHallwayUnexplored;
	private UISprite LocationTrainHallwayActivity;

	private UISprite LocationTrainWindowsExplored;
	private UISprite LocationTrainWindowsLocked;
	private UISprite LocationTrainWindowsUnexplored;
	private UISprite LocationTrainWindowsActivity;

	private UISprite LocationEllysSuiteExplored;
	private UISprite LocationEllysSuiteLocked;
	private UISprite LocationEllysSuiteUnexplored;
	private UISprite LocationEllysSuiteActivity;

	/// <summary>
	/// Its localPosition is set from a location's localPosition plus an offset, so the marker only
	/// lands beside the location when both share the same parent space.
	/// </summary>
	public UISprite PlayerMarker;

	/// <summary>
	/// Shifts the player marker 3 units along x from the location it marks. A location at (10, 20,
	/// 0) puts the marker at (13, 20, 0).
	/// </summary>
	private readonly Vector3 PLAYER_MARKER_OFFSET = new Vector3(3.0f, 0.0f, 0.0f);

	/// <summary>
	/// False until SetSecondMap sets it, and nothing in this class clears it. It picks which
	/// locations UpdateMap gives a status sprite, and it gates the Activity sprites of the seven
	/// train locations.
	/// </summary>
	private bool isMapChanged;

	/// <summary>
	/// Runs once before UpdateMap can use the cached sprites, so the hierarchy is not searched on
	/// every refresh. FindChild looks only at direct children. If a child is missing, FindChild
	/// yields null, and the .gameObject access on that line throws a NullReferenceException.
	/// </summary>
	void Awake() {

		// Each location gets the same four lookups in the same order: Explored, Locked,
		// Unexplored, Activity.
		LocationTicketBoothExplored = this.LocationTicketBooth.gameObject.transform.FindChild("Explored").gameObject.GetComponent<UISprite>();
		LocationTicketBoothLocked = this.LocationTicketBooth.gameObject.transform.FindChild("Locked").gameObject.GetComponent<UISprite>();
		LocationTicketBoothUnexplored = this.LocationTicketBooth.gameObject.transform.FindChild("Unexplored").gameObject.GetComponent<UISprite>();
		LocationTicketBoothActivity = this.LocationTicketBooth.gameObject.transform.FindChild("Activity").gameObject.GetComponent<UISprite>();

		LocationTrainStationPlatformExplored = this.LocationTrainStationPlatform.gameObject.transform.FindChild("Explored").gameObject.GetComponent<UISprite>();
		LocationTrainStationPlatformLocked = this.LocationTrainStationPlatform.gameObject.transform.FindChild("Locked").gameObject.GetComponent<UISprite>();
		LocationTrainStationPlatformUnexplored = this.LocationTrainStationPlatform.gameObject.transform.FindChild("Unexplored").gameObject.GetComponent<UISprite>();
		LocationTrainStationPlatformActivity = this.LocationTrainStationPlatform.gameObject.transform.FindChild("Activity").gameObject.GetComponent<UISprite>();

		LocationTrainStationFrontExplored = this.LocationTrainStationFront.gameObject.transform.FindChild("Explored").gameObject.GetComponent<UISprite>();
		LocationTrainStationFrontLocked = this.LocationTrainStationFront.gameObject.transform.FindChild("Locked").gameObject.GetComponent<UISprite>();
		LocationTrainStationFrontUnexplored = this.LocationTrainStationFront.gameObject.transform.FindChild("Unexplored").gameObject.GetComponent<UISprite>();
		LocationTrainStationFrontActivity = this.LocationTrainStationFront.gameObject.transform.FindChild("Activity").gameObject.GetComponent<UISprite>();

		LocationStorageCartExplored = this.LocationStorageCart.gameObject.transform.FindChild("Explored").gameObject.GetComponent<UISprite>();
		LocationStorageCartLocked = this.LocationStorageCart.gameObject.transform.FindChild("Locked").gameObject.GetComponent<UISprite>();
		LocationStorageCartUnexplored = this.LocationStorageCart.gameObject.transform.FindChild("Unexplored").gameObject.GetComponent<UISprite>();
		LocationStorageCartActivity = this.LocationStorageCart.gameObject.transform.FindChild("Activity").gameObject.GetComponent<UISprite>();

		LocationDiningCartExplored = this.LocationDiningCart.gameObject.transform.FindChild("Explored").gameObject.GetComponent<UISprite>();
		LocationDiningCartLocked = this.LocationDiningCart.gameObject.transform.FindChild("Locked").gameObject.GetComponent<UISprite>();
		LocationDiningCartUnexplored = this.LocationDiningCart.gameObject.transform.FindChild("Unexplored").gameObject.GetComponent<UISprite>();
		LocationDiningCartActivity = this.LocationDiningCart.gameObject.transform.FindChild("Activity").gameObject.GetComponent<UISprite>();

		LocationKitchenCartExplored = this.LocationKitchenCart.gameObject.transform.FindChild("Explored").gameObject.GetComponent<UISprite>();
		LocationKitchenCartLocked = this.LocationKitchenCart.gameObject.transform.FindChild("Locked").gameObject.GetComponent<UISprite>();
		LocationKitchenCartUnexplored = this.LocationKitchenCart.gameObject.transform.FindChild("Unexplored").gameObject.GetComponent<UISprite>();
		LocationKitchenCartActivity = this.LocationKitchenCart.gameObject.transform.FindChild("Activity").gameObject.GetComponent<UISprite>();

		LocationGuardianSuiteExplored = this.LocationGuardianSuite.gameObject.transform.FindChild("Explored").gameObject.GetComponent<UISprite>();
		LocationGuardianSuiteLocked = this.LocationGuardianSuite.gameObject.transform.FindChild("Locked").gameObject.GetComponent<UISprite>();
		LocationGuardianSuiteUnexplored = this.LocationGuardianSuite.gameObject.transform.FindChild("Unexplored").gameObject.GetComponent<UISprite>();
		LocationGuardianSuiteActivity = this.LocationGuardianSuite.gameObject.transform.FindChild("Activity").gameObject.GetComponent<UISprite>();

		LocationTrainHallwayExplored = this.LocationTrainHallway.gameObject.transform.FindChild("Explored").gameObject.GetComponent<UISprite>();
		LocationTrainHallwayLocked = this.LocationTrainHallway.gameObject.transform.FindChild("Locked").gameObject.GetComponent<UISprite>();
		LocationTrainHallwayUnexplored = this.LocationTrainHallway.gameObject.transform.FindChild("Unexplored").gameObject.GetComponent<UISprite>();
		LocationTrainHallwayActivity = this.LocationTrainHallway.gameObject.transform.FindChild("Activity").gameObject.GetComponent<UISprite>();

		LocationTrainWindowsExplored = this.LocationTrainWindows.gameObject.transform.FindChild("Explored").gameObject.GetComponent<UISprite>();
		LocationTrainWindowsLocked = this.LocationTrainWindows.gameObject.transform.FindChild("Locked").gameObject.GetComponent<UISprite>();
		LocationTrainWindowsUnexplored = this.LocationTrainWindows.gameObject.transform.FindChild("Unexplored").gameObject.GetComponent<UISprite>();
		LocationTrainWindowsActivity = this.LocationTrainWindows.gameObject.transform.FindChild("Activity").gameObject.GetComponent<UISprite>();

		LocationEllysSuiteExplored = this.LocationEllysSuite.gameObject.transform.FindChild("Explored").gameObject.GetComponent<UISprite>();
		LocationEllysSuiteLocked = this.LocationEllysSuite.gameObject.transform.FindChild("Locked").gameObject.GetComponent<UISprite>();
		LocationEllysSuiteUnexplored = this.LocationEllysSuite.gameObject.transform.FindChild("Unexplored").gameObject.GetComponent<UISprite>();
		LocationEllysSuiteActivity = this.LocationEllysSuite.gameObject.transform.FindChild("Activity").gameObject.GetComponent<UISprite>();
	}

	void Start() {

	}

	void Update() {

	}

	/// <summary>
	/// Switches the map to its second layout. It does not refresh the status sprites itself, so
	/// UpdateMap has to be called afterwards to show states for the train locations.
	/// </summary>
	public void SetSecondMap() {

		// Setting the flag first means any later UpdateMap evaluates the train-layout branch and
		// the train Activity checks.
		this.isMapChanged = true;

		// Swaps the background art on this object's own UISprite. This object therefore needs a
		// UISprite, and the sprite name must exist in its atlas.
		this.gameObject.GetComponent<UISprite>().spriteName = "Chapter2b";

		// Deactivating a station root also hides its child status sprites in the hierarchy.
		// Anything UpdateMap enables on those children afterwards stays invisible.
		this.LocationTrainStationFront.SetActive(false);
		this.LocationStorageCart.SetActive(true);
		this.LocationTicketBooth.SetActive(false);
		this.LocationTrainStationPlatform.SetActive(false);
		this.LocationDiningCart.SetActive(true);
		this.LocationKitchenCart.SetActive(true);
		this.LocationGuardianSuite.SetActive(true);
		this.LocationTrainHallway.SetActive(true);
		this.LocationTrainWindows.SetActive(true);
		this.LocationEllysSuite.SetActive(true);
	}

	/// <summary>
	/// Clears all status sprites and then recomputes the exploration states that UpdateMap reads.
	/// UpdateMap calls it first so that no sprite from an earlier refresh is left showing. The
	/// states are stored in the shared game state, not in this object.
	/// </summary>
	private void ResetMapState() {

		// Hiding all forty sprites first means only sprites that UpdateMap explicitly enables end
		// up visible. An unmatched state value leaves its location blank.
		this.LocationTicketBoothExplored.gameObject.SetActive(false);
		this.LocationTicketBoothLocked.gameObject.SetActive(false);
		this.LocationTicketBoothUnexplored.gameObject.SetActive(false);
		this.LocationTicketBoothActivity.gameObject.SetActive(false);

		this.LocationTrainStationPlatformExplored.gameObject.SetActive(false);
		this.LocationTrainStationPlatformLocked.gameObject.SetActive(false);
		this.LocationTrainStationPlatformUnexplored.gameObject.SetActive(false);
		this.LocationTrainStationPlatformActivity.gameObject.SetActive(false);

		this.LocationTrainStationFrontExplored.gameObject.SetActive(false);
		this.LocationTrainStationFrontLocked.gameObject.SetActive(false);
		this.LocationTrainStationFrontUnexplored.gameObject.SetActive(false);
		this.LocationTrainStationFrontActivity.gameObject.SetActive(false);

		this.LocationStorageCartExplored.gameObject.SetActive(false);
		this.LocationStorageCartLocked.gameObject.SetActive(false);
		this.LocationStorageCartUnexplored.gameObject.SetActive(false);
		this.LocationStorageCartActivity.gameObject.SetActive(false);

		this.LocationDiningCartExplored.gameObject.SetActive(false);
		this.LocationDiningCartLocked.gameObject.SetActive(false);
		this.LocationDiningCartUnexplored.gameObject.SetActive(false);
		this.LocationDiningCartActivity.gameObject.SetActive(false);

		this.LocationKitchenCartExplored.gameObject.SetActive(false);
		this.LocationKitchenCartLocked.gameObject.SetActive(false);
		this.LocationKitchenCartUnexplored.gameObject.SetActive(false);
		this.LocationKitchenCartActivity.gameObject.SetActive(false);

		this.LocationGuardianSuiteExplored.gameObject.SetActive(false);
		this.LocationGuardianSuiteLocked.gameObject.SetActive(false);
		this.LocationGuardianSuiteUnexplored.gameObject.SetActive(false);
		this.LocationGuardianSuiteActivity.gameObject.SetActive(false);

		this.LocationTrainHallwayExplored.gameObject.SetActive(false);
		this.LocationTrainHallwayLocked.gameObject.SetActive(false);
		this.LocationTrainHallwayUnexplored.gameObject.SetActive(false);
		this.LocationTrainHallwayActivity.gameObject.SetActive(false);

		this.LocationTrainWindowsExplored.gameObject.SetActive(false);
		this.LocationTrainWindowsLocked.gameObject.SetActive(false);
		this.LocationTrainWindowsUnexplored.gameObject.SetActive(false);
		this.LocationTrainWindowsActivity.gameObject.SetActive(false);

		this.LocationEllysSuiteExplored.gameObject.SetActive(false);
		this.LocationEllysSuiteLocked.gameObject.SetActive(false);
		this.LocationEllysSuiteUnexplored.gameObject.SetActive(false);
		this.LocationEllysSuiteActivity.gameObject.SetActive(false);

		// A location becomes 1 (explored) only when every listed flag is true, and 0 otherwise.
		// Example: hour hand taken but tree minute hand not taken gives 0.
		if (GameManager.Instance.State.IsTrainStationFrontHourHandTaken && GameManager.Instance.State.IsTrainStationFrontTreeMinuteHandTaken) {
			GameManager.Instance.State.Chapter2TrainStationFrontExplorationState = 1;
		}
		else {
			GameManager.Instance.State.Chapter2TrainStationFrontExplorationState = 0;
		}

		// The ticket booth depends on a single flag, the clock train ticket.
		if (GameManager.Instance.State.IsTicketBoothClockTrainTicketTaken) {
			GameManager.Instance.State.Chapter2TicketBoothExplorationState = 1;
		}
		else {
			GameManager.Instance.State.Chapter2TicketBoothExplorationState = 0;
		}

		// All three bench items (clock key, note and walnut) must be taken for the platform to
		// count as explored. Two of three still gives 0.
		if (GameManager.Instance.State.IsTrainStationPlatformBenchClockKeyTaken && GameManager.Instance.State.IsTrainStationPlatformBenchNoteTaken && GameManager.Instance.State.IsTrainStationPlatformBenchWalnutTaken) {
			GameManager.Instance.State.Chapter2TrainStationPlatformExplorationState = 1;
		}
		else {
			GameManager.Instance.State.Chapter2TrainStationPlatformExplorationState = 0;
		}

		// Both the barbital and the bucket of lard must be taken for the storage cart to reach 1.
		if (GameManager.Instance.State.IsStorageCartBarbitalTaken && GameManager.Instance.State.IsStorageCartBucketLardTaken) {
			GameManager.Instance.State.Chapter2StorageCartExplorationState = 1;
		}
		else {
			GameManager.Instance.State.Chapter2StorageCartExplorationState = 0;
		}

		// The dining cart reaches 1 once the spiked wine has been given to the bartender. The same
		// flag also unlocks the guardian suite below.
		if (GameManager.Instance.State.IsDiningCartBartenderSpikedWineGivenToBartender) {
			GameManager.Instance.State.Chapter2DiningCartExplorationState = 1;
		}
		else {
			GameManager.Instance.State.Chapter2DiningCartExplorationState = 0;
		}

		if (GameManager.Instance.State.IsKitchenCartSpatulaTaken && GameManager.Instance.State.IsKitchenCartSpatulaTaken) {
			GameManager.Instance.State.Chapter2KitchenCartExplorationState = 1;
		}
		else {
			GameManager.Instance.State.Chapter2KitchenCartExplorationState = 0;
		}

		// The guardian suite is the only location this method can set to -1 (locked). The checks
		// run in order: safe rub revealed gives 1; otherwise wine given gives 0; otherwise -1.
		// Example: wine given but rub not revealed gives 0, so the Unexplored sprite shows.
		if (GameManager.Instance.State.IsGuardianSuiteSafePaperRubRevealed) {
			GameManager.Instance.State.Chapter2GuardianSuiteExplorationState = 1;
		}
		else if (GameManager.Instance.State.IsDiningCartBartenderSpikedWineGivenToBartender) {
			GameManager.Instance.State.Chapter2GuardianSuiteExplorationState = 0;
		}
		else {
			GameManager.Instance.State.Chapter2GuardianSuiteExplorationState = -1;
		}

		// Placing the cup on the guardian door and taking the pencil sharpener are both required
		// for the hallway to reach 1.
		if (GameManager.Instance.State.IsTrainHallwayGuardianDoorCupPlaced && GameManager.Instance.State.IsTrainHallwayPencilSharpenerTaken) {
			GameManager.Instance.State.Chapter2TrainHallwayExplorationState = 1;
		}
		else {
			GameManager.Instance.State.Chapter2TrainHallwayExplorationState = 0;
		}

		// The train windows reach 1 when the guardian window is opened, and stay 0 otherwise.
		if (GameManager.Instance.State.IsTrainWindowsGuardianOpened) {
			GameManager.Instance.State.Chapter2TrainWindowsExplorationState = 1;
		}
		else {
			GameManager.Instance.State.Chapter2TrainWindowsExplorationState = 0;
		}

		// All three items in the suite (cup, paper, wine bottle) must be taken for a state of 1.
		if (GameManager.Instance.State.IsEllysSuiteCupTaken && GameManager.Instance.State.IsEllysSuitePaperTaken && GameManager.Instance.State.IsEllysSuiteWineBottleTaken) {
			GameManager.Instance.State.Chapter2EllysSuiteExplorationState = 1;
		}
		else {
			GameManager.Instance.State.Chapter2EllysSuiteExplorationState = 0;
		}
	}

    /// <summary>
    /// Refreshes the whole map in three passes. First the status sprite for each location in the
    /// current layout, then the player marker position, then the Activity sprites. The first pass
    /// depends on ResetMapState having just hidden everything and recomputed the states.
    /// </summary>
    public override void UpdateMap() {

		// Reset map state
		this.ResetMapState();

		// The station layout shows only the ticket booth, station front and platform. The train
		// layout shows the other seven locations. Each switch maps -1, 0 and 1 to the Locked,
		// Unexplored and Explored sprite.
		if (!this.isMapChanged) {

			// Update ticket booth state
			switch (GameManager.Instance.State.Chapter2TicketBoothExplorationState) {
				/* Locked */
				case -1: {
					this.LocationTicketBoothLocked.gameObject.SetActive(true);
					break;
				}
				/* Unexplored */
				case 0: {
					this.LocationTicketBoothUnexplored.gameObject.SetActive(true);
					break;
				}
				/* Explored */
				case 1: {
					this.LocationTicketBoothExplored.gameObject.SetActive(true);
					break;
				}
				// A state outside -1 to 1 falls through here and leaves all of this location's
				// status sprites hidden.
				default: {
					break;
				}
			}

			// Update train station front state
			switch (GameManager.Instance.State.Chapter2TrainStationFrontExplorationState) {
				/* Locked */
				case -1: {
					this.LocationTrainStationFrontLocked.gameObject.SetActive(true);
					break;
				}
				/* Unexplored */
				case 0: {
					this.LocationTrainStationFrontUnexplored.gameObject.SetActive(true);
					break;
				}
				/* Explored */
				case 1: {
					this.LocationTrainStationFrontExplored.gameObject.SetActive(true);
					break;
				}
				default: {
					break;
				}
			}

			// Update train station platform state
			switch (GameManager.Instance.State.Chapter2TrainStationPlatformExplorationState) {
				/* Locked */
				case -1: {
					this.LocationTrainStationPlatformLocked.gameObject.SetActive(true);
					break;
				}
				/* Unexplored */
				case 0: {
					this.LocationTrainStationPlatformUnexplored.gameObject.SetActive(true);
					break;
				}
				/* Explored */
				case 1: {
					this.LocationTrainStationPlatformExplored.gameObject.SetActive(true);
					break;
				}
				default: {
					break;
				}
			}
		}
		else {

			// Update storage cart state
			switch (GameManager.Instance.State.Chapter2StorageCartExplorationState) {
				/* Locked */
				case -1: {
					this.LocationStorageCartLocked.gameObject.SetActive(true);
					break;
				}
				/* Unexplored */
				case 0: {
					this.LocationStorageCartUnexplored.gameObject.SetActive(true);
					break;
				}
				/* Explored */
				case 1: {
					this.LocationStorageCartExplored.gameObject.SetActive(true);
					break;
				}
				default: {
					break;
				}
			}

			// Update dining cart state
			switch (GameManager.Instance.State.Chapter2DiningCartExplorationState) {
				/* Locked */
				case -1: {
					this.LocationDiningCartLocked.gameObject.SetActive(true);
					break;
				}
				/* Unexplored */
				case 0: {
					this.LocationDiningCartUnexplored.gameObject.SetActive(true);
					break;
				}
				/* Explored */
				case 1: {
					this.LocationDiningCartExplored.gameObject.SetActive(true);
					break;
				}
				default: {
					break;
				}
			}

			// Update kitchen cart state
			switch (GameManager.Instance.State.Chapter2KitchenCartExplorationState) {
				/* Locked */
				case -1: {
					this.LocationKitchenCartLocked.gameObject.SetActive(true);
					break;
				}
				/* Unexplored */
				case 0: {
					this.LocationKitchenCartUnexplored.gameObject.SetActive(true);
					break;
				}
				/* Explored */
				case 1: {
					this.LocationKitchenCartExplored.gameObject.SetActive(true);
					break;
				}
				default: {
					break;
				}
			}

			// Update guardian suite state
			switch (GameManager.Instance.State.Chapter2GuardianSuiteExplorationState) {
				/* Locked */
				case -1: {
					this.LocationGuardianSuiteLocked.gameObject.SetActive(true);
					break;
				}
				/* Unexplored */
				case 0: {
					this.LocationGuardianSuiteUnexplored.gameObject.SetActive(true);
					break;
				}
				/* Explored */
				case 1: {
					this.LocationGuardianSuiteExplored.gameObject.SetActive(true);
					break;
				}
				default: {
					break;
				}
			}

			// Update train hallway state
			switch (GameManager.Instance.State.Chapter2TrainHallwayExplorationState) {
				/* Locked */
				case -1: {
					this.LocationTrainHallwayLocked.gameObject.SetActive(true);
					break;
				}
				/* Unexplored */
				case 0: {
					this.LocationTrainHallwayUnexplored.gameObject.SetActive(true);
					break;
				}
				/* Explored */
				case 1: {
					this.LocationTrainHallwayExplored.gameObject.SetActive(true);
					break;
				}
				default: {
					break;
				}
			}

			// Update train window state
			switch (GameManager.Instance.State.Chapter2TrainWindowsExplorationState) {
				/* Locked */
				case -1: {
					this.LocationTrainWindowsLocked.gameObject.SetActive(true);
					break;
				}
				/* Unexplored */
				case 0: {
					this.LocationTrainWindowsUnexplored.gameObject.SetActive(true);
					break;
				}
				/* Explored */
				case 1: {
					this.LocationTrainWindowsExplored.gameObject.SetActive(true);
					break;
				}
				default: {
					break;
				}
			}

			// Update Elly's suite state
			switch (GameManager.Instance.State.Chapter2EllysSuiteExplorationState) {
				/* Locked */
				case -1: {
					this.LocationEllysSuiteLocked.gameObject.SetActive(true);
					break;
				}
				/* Unexplored */
				case 0: {
					this.LocationEllysSuiteUnexplored.gameObject.SetActive(true);
					break;
				}
				/* Explored */
				case 1: {
					this.LocationEllysSuiteExplored.gameObject.SetActive(true);
					break;
				}
				default: {
					break;
				}
			}
		}

		// Update player marker position
		switch (GameManager.Instance.State.ActiveScene.GetComponent<HOScene>().SceneName) {
			// Matches on HOScene.SceneName, the spaced display name, unlike the activity pass
			// below, which uses GameObject names. ActiveScene must carry an HOScene, or reading
			// SceneName throws. This match does not depend on isMapChanged.
			case "Dining Cart":
			case "Dining Cart Bartender": {
				// Example: a dining cart at local (40, -10, 0) puts the marker at (43, -10, 0).
				this.PlayerMarker.transform.localPosition = this.LocationDiningCart.transform.localPosition + this.PLAYER_MARKER_OFFSET;
				break;
			}
			case "Elly's Suite":
			case "Elly's Suite Paper Box":
			case "Elly's Suite Window":
			case "Elly's Suite Wine Bottle": {
				this.PlayerMarker.transform.localPosition = this.LocationEllysSuite.transform.localPosition + this.PLAYER_MARKER_OFFSET;
				break;
			}
			case "Guardian Suite":
			case "Guardian Suite Dragon Lighter":
			case "Guardian Suite Sleeping Man":
			// The Cabinet scene also places the marker at the guardian suite.
			case "Cabinet": {
				this.PlayerMarker.transform.localPosition = this.LocationGuardianSuite.transform.localPosition + this.PLAYER_MARKER_OFFSET;
				break;
			}
			case "Kitchen Cart":
			case "Kitchen Cart Drawer":
			case "Kitchen Cart Vent": {
				this.PlayerMarker.transform.localPosition = this.LocationKitchenCart.transform.localPosition + this.PLAYER_MARKER_OFFSET;
				break;
			}
			case "Storage Cart":
			case "Storage Cart Bucket":
			case "Storage Cart Crate": {
				this.PlayerMarker.transform.localPosition = this.LocationStorageCart.transform.localPosition + this.PLAYER_MARKER_OFFSET;
				break;
			}
			case "Ticket Booth": 
			case "Ticket Booth Nutcracker":
			case "Ticket Booth Clock": {
				this.PlayerMarker.transform.localPosition = this.LocationTicketBooth.transform.localPosition + this.PLAYER_MARKER_OFFSET;
				break;
			}
			case "Train Hallway":
			case "Train Hallway Guardian Door":
			case "Train Hallway Window": {
				this.PlayerMarker.transform.localPosition = this.LocationTrainHallway.transform.localPosition + this.PLAYER_MARKER_OFFSET;
				break;
			}
			case "Train Station Front":
			case "Train Station Front Bird Bath":
			case "Train Station Front Door":
			case "Train Station Front Tree": {
				this.PlayerMarker.transform.localPosition = this.LocationTrainStationFront.transform.localPosition + this.PLAYER_MARKER_OFFSET;
				break;
			}
			// The Train Conductor scene places the marker at the platform, grouped with the
			// platform scenes.
			case "Train Conductor": 
			case "Train Station Platform":
			case "Train Station Platform Bench": {
				this.PlayerMarker.transform.localPosition = this.LocationTrainStationPlatform.transform.localPosition + this.PLAYER_MARKER_OFFSET;
				break;
			}
			case "Train Windows": 
			case "Train Windows Bar":
			case "Train Windows Guardian": {
				this.PlayerMarker.transform.localPosition = this.LocationTrainWindows.transform.localPosition + this.PLAYER_MARKER_OFFSET;
				break;
			}
			default: {
				// Any unlisted scene parks the marker at local (0, 100, 0) instead of beside a
				// location.
				this.PlayerMarker.transform.localPosition = new Vector3(0.0f, 100.0f, 0.0f);
				break;
			}
		}

        // Update activity indicators
		var scenes = new List<HOScene>();
		// GameObject.Find matches by name and returns only active objects. If either container is
		// missing or inactive, it returns null and the GetComponentsInChildren call below throws.
		var fillScenes = GameObject.Find("FillScenes");
		var embedScenes = GameObject.Find("EmbedScenes");
		// Passing true includes inactive child scenes, so a scene that is not currently shown can
		// still light its location's Activity sprite.
		var fillScenesComponents = fillScenes.GetComponentsInChildren<HOScene>(true);
		var embedScenesComponents = embedScenes.GetComponentsInChildren<HOScene>(true);

		scenes.AddRange(fillScenesComponents);
		scenes.AddRange(embedScenesComponents);

		// Every scene with available activity turns on the Activity sprite of its location. When
		// several scenes map to one location, they just set the same sprite active again. Scenes
		// without activity leave the sprite hidden by ResetMapState.
		foreach (var scene in scenes) {

			if (scene.HasAvailableActivity()) {

				// Matches on GameObject names written without spaces, so renaming a scene object
				// breaks this mapping even if its SceneName stays the same.
				switch (scene.name) {
					/* Dining Cart */
				case "DiningCart":
				case "DiningCartBartender": {

					// Train locations need isMapChanged, so their activity stays hidden on the
					// station layout. A state of -1 also suppresses the indicator.
					if (this.isMapChanged && GameManager.Instance.State.Chapter2DiningCartExplorationState != -1) {
							this.LocationDiningCartActivity.gameObject.SetActive(true);
						}

						break;
					}
				/* Elly's Suite */
				case "EllysSuite":
				case "EllysSuitePaperBox":
				case "EllysSuiteWindow":
				case "EllysSuiteWineBottle": {

					if (this.isMapChanged && GameManager.Instance.State.Chapter2EllysSuiteExplorationState != -1) {
							this.LocationEllysSuiteActivity.gameObject.SetActive(true);
						}

						break;
					}
				/* Guardian Suite */
				case "GuardianSuite":
				case "GuardianSuiteDragonLighter":
				case "GuardianSuiteSleepingMan":
				case "GuardianSuiteSafe": {

					// For the guardian suite, the -1 check keeps the indicator off until the
					// spiked wine has been given, even if a suite scene already reports activity.
					if (this.isMapChanged && GameManager.Instance.State.Chapter2GuardianSuiteExplorationState != -1) {
							this.LocationGuardianSuiteActivity.gameObject.SetActive(true);
						}

						break;
					}
				/* Kitchen Cart */
				case "KitchenCart":
				case "KitchenCartDrawer": 
				case "KitchenCartVent": {

					if (this.isMapChanged && GameManager.Instance.State.Chapter2KitchenCartExplorationState != -1) {
							this.LocationKitchenCartActivity.gameObject.SetActive(true);
						}

						break;
					}
				/* Storage Cart */
				case "StorageCart":
				case "StorageCartBucket":
				case "StorageCartCrate": {
						if (this.isMapChanged && GameManager.Instance.State.Chapter2StorageCartExplorationState != -1) {
							this.LocationStorageCartActivity.gameObject.SetActive(true);
						}

						break;
					}
				/* Ticket Booth */
				case "TicketBooth":
				case "TicketBoothNutcracker":
				case "TicketBoothClock":
				{
						// Station locations check only the state and not isMapChanged. After
						// SetSecondMap their roots are inactive, so an Activity sprite enabled
						// here stays invisible.
						if (GameManager.Instance.State.Chapter2TicketBoothExplorationState != -1) {
							this.LocationTicketBoothActivity.gameObject.SetActive(true);
						}

						break;
					}
				/* Train Hallway */
				case "TrainHallway":
				case "TrainHallwayGuardianDoor":
				case "TrainHallwayWindow": {
						if (this.isMapChanged && GameManager.Instance.State.Chapter2TrainHallwayExplorationState != -1) {
							this.LocationTrainHallwayActivity.gameObject.SetActive(true);
						}

						break;
					}
				/* Train Station Front */
				case "TrainStationFront":
				case "TrainStationFrontBirdBath":
				case "TrainStationFrontDoor":
				case "TrainStationFrontTree": {
						// Same rule as the ticket booth: the station front's indicator depends
						// only on its exploration state.
						if (GameManager.Instance.State.Chapter2TrainStationFrontExplorationState != -1) {
							this.LocationTrainStationFrontActivity.gameObject.SetActive(true);
						}

						break;
					}
				/* Train Station Platform */
				case "TrainConductor":
				case "TrainStationPlatform":
				case "TrainStationPlatformBench": {
						// The conductor scene counts toward the platform's Activity sprite,
						// matching where the player marker is placed for it.
						if (GameManager.Instance.State.Chapter2TrainStationPlatformExplorationState != -1) {
							this.LocationTrainStationPlatformActivity.gameObject.SetActive(true);
						}

						break;
					}
				/* Train Windows */
				case "TrainWindows":
				case "TrainWindowsBar":
				case "TrainWindowsGuardian": {

					if (this.isMapChanged && GameManager.Instance.State.Chapter2TrainWindowsExplorationState != -1) {
							this.LocationTrainWindowsActivity.gameObject.SetActive(true);
						}

						break;
					}
				default: {
						// An unlisted scene name that has activity is logged as an error, and the
						// loop continues with the remaining scenes.
						Debug.LogError("Unrecognized scene: \"" + scene.name + "\"");
						break;
					}
				}
			}
		}
    }
    
}
