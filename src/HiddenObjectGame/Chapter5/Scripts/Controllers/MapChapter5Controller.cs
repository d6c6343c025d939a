/*
 * Draws the chapter 5 map: ten locations, each with four child sprites, plus a player marker.
 * Awake caches the sprites; UpdateMap calls ResetMapState, which hides every sprite and writes
 * each location's exploration state (-1, 0 or 1), derived from quest flags, into the shared
 * GameManager state, and SetMapState then shows the one sprite matching each state. UpdateMap next
 * places the marker beside the location that owns the active scene. It also lights a location's
 * activity sprite when one of its HOScenes reports an available activity and the location is not
 * locked. Awake must run before UpdateMap, which dereferences every cached sprite.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Every redraw of the chapter 5 map goes through the UpdateMap override; the private methods exist
/// only to serve it.
/// </summary>
public class MapChapter5Controller : MapController
{
	/// <summary>
	/// Location roots on the map. Each must have direct children named Explored, Locked, Unexplored
	/// and Activity carrying a UISprite, and its local position is also the anchor for the player
	/// marker.
	/// </summary>
	public GameObject LocationGizaPlateau;
	public GameObject LocationTempleFront;
	public GameObject LocationAirship;
	public GameObject LocationSphinxSide;
	public GameObject LocationSphinxFront;
	public GameObject LocationSphinxRoom;
	public GameObject LocationPyramidEntry;
	public GameObject LocationPyramidDoorway;
	public GameObject LocationPyramidStairway;
	public GameObject LocationPyramidRoom;
	
	/// <summary>
	/// Cached child sprites of LocationGizaPlateau, filled in Awake; the other nine locations
	/// follow the same four-sprite pattern. After UpdateMap at most one of Explored, Locked and
	/// Unexplored is visible, while Activity is shown independently on top of them.
	/// </summary>
	private UISprite LocationGizaPlateauExplored;
	private UISprite LocationGizaPlateauLocked;
	private UISprite LocationGizaPlateauUnexplored;
	private UISprite LocationGizaPlateauActivity;
	
	private UISprite LocationTempleFrontExplored;
	private UISprite LocationTempleFrontLocked;
	private UISprite LocationTempleFrontUnexplored;
	private UISprite LocationTempleFrontActivity;
	
	private UISprite LocationAirshipExplored;
	private UISprite LocationAirshipLocked;
	private UISprite LocationAirshipUnexplored;
	private UISprite LocationAirshipActivity;
	
	private UISprite LocationSphinxSideExplored;
	private UISprite LocationSphinxSideLocked;
	private UISprite LocationSphinxSideUnexplored;
	private UISprite LocationSphinxSideActivity;
	
	private UISprite LocationSphinxFrontExplored;
	private UISprite LocationSphinxFrontLocked;
	private UISprite LocationSphinxFrontUnexplored;
	private UISprite LocationSphinxFrontActivity;
	
	private UISprite LocationSphinxRoomExplored;
	private UISprite LocationSphinxRoomLocked;
	private UISprite LocationSphinxRoomUnexplored;
	private UISprite LocationSphinxRoomActivity;
	
	private UISprite LocationPyramidEntryExplored;
	private UISprite LocationPyramidEntryLocked;
	private UISprite LocationPyramidEntryUnexplored;
	private UISprite LocationPyramidEntryActivity;
	
	private UISprite LocationPyramidDoorwayExplored;
	private UISprite LocationPyramidDoorwayLocked;
	private UISprite LocationPyramidDoorwayUnexplored;
	private UISprite LocationPyramidDoorwayActivity;
	
	private UISprite LocationPyramidStairwayExplored;
	private UISprite LocationPyramidStairwayLocked;
	private UISprite LocationPyramidStairwayUnexplored;
	private UISprite LocationPyramidStairwayActivity;
	
	private UISprite LocationPyramidRoomExplored;
	private UISprite LocationPyramidRoomLocked;
	private UISprite LocationPyramidRoomUnexplored;
	private UISprite LocationPyramidRoomActivity;
	
	/// <summary>
	/// Moved by UpdateMap next to the location whose scene list contains the active scene.
	/// </summary>
	public UISprite PlayerMarker;
	
	/// <summary>
	/// Added to a location's local position so the marker sits 3 units along local x from the
	/// location instead of covering it; a location at (120, 40, 0) puts the marker at (123, 40, 0).
	/// </summary>
	private readonly Vector3 PLAYER_MARKER_OFFSET = new Vector3(3, 0, 0);
	
	/// <summary>
	/// Looks up the four state sprites under each location root by child name. transform.Find
	/// returns null for a missing child, so a misnamed child fails here with a
	/// NullReferenceException; a child without a UISprite leaves a null field that fails when
	/// UpdateMap first toggles it.
	/// </summary>
	void Awake()
	{
		// Find with a plain name searches only direct children, so the sprites must sit
		// immediately under the location root, not deeper.
		LocationGizaPlateauExplored = LocationGizaPlateau.gameObject.transform.Find("Explored").gameObject.GetComponent<UISprite>();
		LocationGizaPlateauLocked = LocationGizaPlateau.gameObject.transform.Find("Locked").gameObject.GetComponent<UISprite>();
		LocationGizaPlateauUnexplored = LocationGizaPlateau.gameObject.transform.Find("Unexplored").gameObject.GetComponent<UISprite>();
		LocationGizaPlateauActivity = LocationGizaPlateau.gameObject.transform.Find("Activity").gameObject.GetComponent<UISprite>();
		
		LocationTempleFrontExplored = LocationTempleFront.gameObject.transform.Find("Explored").gameObject.GetComponent<UISprite>();
		LocationTempleFrontLocked = LocationTempleFront.gameObject.transform.Find("Locked").gameObject.GetComponent<UISprite>();
		LocationTempleFrontUnexplored = LocationTempleFront.gameObject.transform.Find("Unexplored").gameObject.GetComponent<UISprite>();
		LocationTempleFrontActivity = LocationTempleFront.gameObject.transform.Find("Activity").gameObject.GetComponent<UISprite>();
		
		LocationAirshipExplored = LocationAirship.gameObject.transform.Find("Explored").gameObject.GetComponent<UISprite>();
		LocationAirshipLocked = LocationAirship.gameObject.transform.Find("Locked").gameObject.GetComponent<UISprite>();
		LocationAirshipUnexplored = LocationAirship.gameObject.transform.Find("Unexplored").gameObject.GetComponent<UISprite>();
		LocationAirshipActivity = LocationAirship.gameObject.transform.Find("Activity").gameObject.GetComponent<UISprite>();
		
		LocationSphinxSideExplored = LocationSphinxSide.gameObject.transform.Find("Explored").gameObject.GetComponent<UISprite>();
		LocationSphinxSideLocked = LocationSphinxSide.gameObject.transform.Find("Locked").gameObject.GetComponent<UISprite>();
		LocationSphinxSideUnexplored = LocationSphinxSide.gameObject.transform.Find("Unexplored").gameObject.GetComponent<UISprite>();
		LocationSphinxSideActivity = LocationSphinxSide.gameObject.transform.Find("Activity").gameObject.GetComponent<UISprite>();
		
		LocationSphinxFrontExplored = LocationSphinxFront.gameObject.transform.Find("Explored").gameObject.GetComponent<UISprite>();
		LocationSphinxFrontLocked = LocationSphinxFront.gameObject.transform.Find("Locked").gameObject.GetComponent<UISprite>();
		LocationSphinxFrontUnexplored = LocationSphinxFront.gameObject.transform.Find("Unexplored").gameObject.GetComponent<UISprite>();
		LocationSphinxFrontActivity = LocationSphinxFront.gameObject.transform.Find("Activity").gameObject.GetComponent<UISprite>();
		
		LocationSphinxRoomExplored = LocationSphinxRoom.gameObject.transform.Find("Explored").gameObject.GetComponent<UISprite>();
		LocationSphinxRoomLocked = LocationSphinxRoom.gameObject.transform.Find("Locked").gameObject.GetComponent<UISprite>();
		LocationSphinxRoomUnexplored = LocationSphinxRoom.gameObject.transform.Find("Unexplored").gameObject.GetComponent<UISprite>();
		LocationSphinxRoomActivity = LocationSphinxRoom.gameObject.transform.Find("Activity").gameObject.GetComponent<UISprite>();
		
		LocationPyramidEntryExplored = LocationPyramidEntry.gameObject.transform.Find("Explored").gameObject.GetComponent<UISprite>();
		LocationPyramidEntryLocked = LocationPyramidEntry.gameObject.transform.Find("Locked").gameObject.GetComponent<UISprite>();
		LocationPyramidEntryUnexplored = LocationPyramidEntry.gameObject.transform.Find("Unexplored").gameObject.GetComponent<UISprite>();
		LocationPyramidEntryActivity = LocationPyramidEntry.gameObject.transform.Find("Activity").gameObject.GetComponent<UISprite>();
		
		LocationPyramidDoorwayExplored = LocationPyramidDoorway.gameObject.transform.Find("Explored").gameObject.GetComponent<UISprite>();
		LocationPyramidDoorwayLocked = LocationPyramidDoorway.gameObject.transform.Find("Locked").gameObject.GetComponent<UISprite>();
		LocationPyramidDoorwayUnexplored = LocationPyramidDoorway.gameObject.transform.Find("Unexplored").gameObject.GetComponent<UISprite>();
		LocationPyramidDoorwayActivity = LocationPyramidDoorway.gameObject.transform.Find("Activity").gameObject.GetComponent<UISprite>();
		
		LocationPyramidStairwayExplored = LocationPyramidStairway.gameObject.transform.Find("Explored").gameObject.GetComponent<UISprite>();
		LocationPyramidStairwayLocked = LocationPyramidStairway.gameObject.transform.Find("Locked").gameObject.GetComponent<UISprite>();
		LocationPyramidStairwayUnexplored = LocationPyramidStairway.gameObject.transform.Find("Unexplored").gameObject.GetComponent<UISprite>();
		LocationPyramidStairwayActivity = LocationPyramidStairway.gameObject.transform.Find("Activity").gameObject.GetComponent<UISprite>();
		
		LocationPyramidRoomExplored = LocationPyramidRoom.gameObject.transform.Find("Explored").gameObject.GetComponent<UISprite>();
		LocationPyramidRoomLocked = LocationPyramidRoom.gameObject.transform.Find("Locked").gameObject.GetComponent<UISprite>();
		LocationPyramidRoomUnexplored = LocationPyramidRoom.gameObject.transform.Find("Unexplored").gameObject.GetComponent<UISprite>();
		LocationPyramidRoomActivity = LocationPyramidRoom.gameObject.transform.Find("Activity").gameObject.GetComponent<UISprite>();
	}
	
	/// <summary>
	/// Hides all forty sprites, then derives each location's exploration state from quest flags and
	/// stores it in GameManager.Instance.State. A location gets 1 when every listed flag is set and
	/// 0 otherwise; -1 appears only for the three locations that have a prerequisite check. This
	/// must run before the SetMapState calls, which only ever activate sprites.
	/// </summary>
	private void ResetMapState()
	{
		// Activity sprites are hidden too, because UpdateMap only ever turns them on; without this
		// step an activity marker would stay lit after the last activity behind it is gone.
		LocationGizaPlateauExplored.gameObject.SetActive(false);
		LocationGizaPlateauLocked.gameObject.SetActive(false);
		LocationGizaPlateauUnexplored.gameObject.SetActive(false);
		LocationGizaPlateauActivity.gameObject.SetActive(false);
		
		LocationTempleFrontExplored.gameObject.SetActive(false);
		LocationTempleFrontLocked.gameObject.SetActive(false);
		LocationTempleFrontUnexplored.gameObject.SetActive(false);
		LocationTempleFrontActivity.gameObject.SetActive(false);
		
		LocationAirshipExplored.gameObject.SetActive(false);
		LocationAirshipLocked.gameObject.SetActive(false);
		LocationAirshipUnexplored.gameObject.SetActive(false);
		LocationAirshipActivity.gameObject.SetActive(false);
		
		LocationSphinxSideExplored.gameObject.SetActive(false);
		LocationSphinxSideLocked.gameObject.SetActive(false);
		LocationSphinxSideUnexplored.gameObject.SetActive(false);
		LocationSphinxSideActivity.gameObject.SetActive(false);
		
		LocationSphinxFrontExplored.gameObject.SetActive(false);
		LocationSphinxFrontLocked.gameObject.SetActive(false);
		LocationSphinxFrontUnexplored.gameObject.SetActive(false);
		LocationSphinxFrontActivity.gameObject.SetActive(false);
		
		LocationSphinxRoomExplored.gameObject.SetActive(false);
		LocationSphinxRoomLocked.gameObject.SetActive(false);
		LocationSphinxRoomUnexplored.gameObject.SetActive(false);
		LocationSphinxRoomActivity.gameObject.SetActive(false);
		
		LocationPyramidEntryExplored.gameObject.SetActive(false);
		LocationPyramidEntryLocked.gameObject.SetActive(false);
		LocationPyramidEntryUnexplored.gameObject.SetActive(false);
		LocationPyramidEntryActivity.gameObject.SetActive(false);
		
		LocationPyramidDoorwayExplored.gameObject.SetActive(false);
		LocationPyramidDoorwayLocked.gameObject.SetActive(false);
		LocationPyramidDoorwayUnexplored.gameObject.SetActive(false);
		LocationPyramidDoorwayActivity.gameObject.SetActive(false);
		
		LocationPyramidStairwayExplored.gameObject.SetActive(false);
		LocationPyramidStairwayLocked.gameObject.SetActive(false);
		LocationPyramidStairwayUnexplored.gameObject.SetActive(false);
		LocationPyramidStairwayActivity.gameObject.SetActive(false);
		
		LocationPyramidRoomExplored.gameObject.SetActive(false);
		LocationPyramidRoomLocked.gameObject.SetActive(false);
		LocationPyramidRoomUnexplored.gameObject.SetActive(false);
		LocationPyramidRoomActivity.gameObject.SetActive(false);
		
		// Set flags for where player has explored the map using the quest flags.
		
		if (GameManager.Instance.State.ScrollTaken && GameManager.Instance.State.BlueGemTaken)
			GameManager.Instance.State.Chapter5GizaPlateauExplorationState = 1;
		else
			GameManager.Instance.State.Chapter5GizaPlateauExplorationState = 0;
		
		// Same all-or-nothing rule as Giza Plateau: one missing flag leaves the location at 0.
		// This location and the other six without a prerequisite check never receive -1, so their
		// Locked sprite is never shown.
		if (GameManager.Instance.State.FlintLighterTaken && GameManager.Instance.State.RedCellTaken && GameManager.Instance.State.YellowGemTaken)
			GameManager.Instance.State.Chapter5TempleFrontExplorationState = 1;
		else
			GameManager.Instance.State.Chapter5TempleFrontExplorationState = 0;
		
		// The airship needs six flags, including a conversation and handing over the star map, not
		// only items taken; with five of the six set it stays at 0 and shows Unexplored.
		if (GameManager.Instance.State.TalkedToKamalaChapter5 && GameManager.Instance.State.CoalTaken && GameManager.Instance.State.SledgehammerTaken && GameManager.Instance.State.ShovelBentTaken && GameManager.Instance.State.RopeForGrapplingHookTaken && GameManager.Instance.State.StarMapGivenToKamala)
			GameManager.Instance.State.Chapter5AirshipExplorationState = 1;
		else
			GameManager.Instance.State.Chapter5AirshipExplorationState = 0;
		
		// SphinxEntranceLadderPlaced counts toward the Sphinx side being fully explored and also
		// decides, just below, whether the Sphinx room is locked.
		if (GameManager.Instance.State.RedGemTaken && GameManager.Instance.State.OilFlowPuzzlePieceTaken && GameManager.Instance.State.SphinxEntranceLadderPlaced)
			GameManager.Instance.State.Chapter5SphinxSideExplorationState = 1;
		else
			GameManager.Instance.State.Chapter5SphinxSideExplorationState = 0;
		
		if (GameManager.Instance.State.ChiselTaken && GameManager.Instance.State.GrapplingHookTaken)
			GameManager.Instance.State.Chapter5SphinxFrontExplorationState = 1;
		else
			GameManager.Instance.State.Chapter5SphinxFrontExplorationState = 0;
		
		// Three-way state: without the ladder the room is -1 whatever the other flags say, because
		// the ladder is tested first; with it, 1 only once both mirrors, shield, sword and the
		// wall puzzle are all done, else 0.
		if (!GameManager.Instance.State.SphinxEntranceLadderPlaced)
			GameManager.Instance.State.Chapter5SphinxRoomExplorationState = -1;
		else if (GameManager.Instance.State.BothMirrorsPlaced && GameManager.Instance.State.ShieldTaken && GameManager.Instance.State.SwordTaken && GameManager.Instance.State.SphinxWallPuzzleSolved)
			GameManager.Instance.State.Chapter5SphinxRoomExplorationState = 1;
		else
			GameManager.Instance.State.Chapter5SphinxRoomExplorationState = 0;
			
		// Reaches 1 only when both the ladder and the straight shovel are taken.
		if (GameManager.Instance.State.LadderTaken && GameManager.Instance.State.ShovelStraightTaken)
			GameManager.Instance.State.Chapter5PyramidEntryExplorationState = 1;
		else
			GameManager.Instance.State.Chapter5PyramidEntryExplorationState = 0;
		
		// Needs all three lamps, the star map and the door puzzle; PyramidDoorPuzzleCompleted also
		// gates the stairway and the room below.
		if (GameManager.Instance.State.Lamp1Taken && GameManager.Instance.State.Lamp2Taken && GameManager.Instance.State.Lamp3Taken && GameManager.Instance.State.StarMapTaken && GameManager.Instance.State.PyramidDoorPuzzleCompleted)
			GameManager.Instance.State.Chapter5PyramidDoorwayExplorationState = 1;
		else
			GameManager.Instance.State.Chapter5PyramidDoorwayExplorationState = 0;
		
		// Locked (-1) until the door puzzle is done; after that the oil puzzle alone chooses 1 or
		// 0. Example: door done, oil not done gives 0, so Unexplored is shown.
		if (!(GameManager.Instance.State.PyramidDoorPuzzleCompleted))
			GameManager.Instance.State.Chapter5PyramidStairwayExplorationState = -1;
		else if (GameManager.Instance.State.PyramidOilPuzzleCompleted)
			GameManager.Instance.State.Chapter5PyramidStairwayExplorationState = 1;
		else
			GameManager.Instance.State.Chapter5PyramidStairwayExplorationState = 0;
		
		// Shares the door-puzzle gate with the stairway, so both inner pyramid locations unlock
		// together; after that, lit room, finished projection and gate piece 1 are all required
		// for 1.
		if (!(GameManager.Instance.State.PyramidDoorPuzzleCompleted))
			GameManager.Instance.State.Chapter5PyramidRoomExplorationState = -1;
		else if (GameManager.Instance.State.PyramidRoomLit && GameManager.Instance.State.PyramidRoomProjectionDone && GameManager.Instance.State.GatePiece1Taken)
			GameManager.Instance.State.Chapter5PyramidRoomExplorationState = 1;
		else
			GameManager.Instance.State.Chapter5PyramidRoomExplorationState = 0;
	}
	
	/// <summary>
	/// Maps explorationValue to a sprite: -1 Locked, 0 Unexplored, 1 Explored. Any other value
	/// shows nothing, leaving the location blank. It never hides anything, so the caller must clear
	/// the sprites first, as ResetMapState does.
	/// </summary>
	private void SetMapState(int explorationValue, UISprite locked, UISprite unexplored, UISprite explored)
	{
		if (explorationValue == -1)
			locked.gameObject.SetActive(true);
		else if (explorationValue == 0)
			unexplored.gameObject.SetActive(true);
		else if (explorationValue == 1)
			explored.gameObject.SetActive(true);
	}
	
	/// <summary>
	/// Rebuilds the whole map from scratch in a fixed order: reset and recompute states, show one
	/// state sprite per location, place the player marker, then light activity markers.
	/// </summary>
	public override void UpdateMap()
	{
		// Besides hiding sprites, this recomputes every Chapter5 exploration state, so the
		// SetMapState calls below read fresh values rather than whatever was stored earlier.
		ResetMapState();
		
		// Argument order is locked, unexplored, explored, matching the -1, 0, 1 checks in
		// SetMapState; swapping two of them would show the wrong sprite without any error.
		SetMapState(GameManager.Instance.State.Chapter5GizaPlateauExplorationState,		LocationGizaPlateauLocked, LocationGizaPlateauUnexplored, LocationGizaPlateauExplored);
		SetMapState(GameManager.Instance.State.Chapter5TempleFrontExplorationState,		LocationTempleFrontLocked, LocationTempleFrontUnexplored, LocationTempleFrontExplored);
		SetMapState(GameManager.Instance.State.Chapter5AirshipExplorationState,				LocationAirshipLocked, LocationAirshipUnexplored, LocationAirshipExplored);
		SetMapState(GameManager.Instance.State.Chapter5SphinxSideExplorationState,		LocationSphinxSideLocked, LocationSphinxSideUnexplored, LocationSphinxSideExplored);
		SetMapState(GameManager.Instance.State.Chapter5SphinxFrontExplorationState,		LocationSphinxFrontLocked, LocationSphinxFrontUnexplored, LocationSphinxFrontExplored);
		SetMapState(GameManager.Instance.State.Chapter5SphinxRoomExplorationState,		LocationSphinxRoomLocked, LocationSphinxRoomUnexplored, LocationSphinxRoomExplored);
		SetMapState(GameManager.Instance.State.Chapter5PyramidEntryExplorationState,		LocationPyramidEntryLocked, LocationPyramidEntryUnexplored, LocationPyramidEntryExplored);
		SetMapState(GameManager.Instance.State.Chapter5PyramidDoorwayExplorationState,	LocationPyramidDoorwayLocked, LocationPyramidDoorwayUnexplored, LocationPyramidDoorwayExplored);
		SetMapState(GameManager.Instance.State.Chapter5PyramidStairwayExplorationState,	LocationPyramidStairwayLocked, LocationPyramidStairwayUnexplored, LocationPyramidStairwayExplored);
		SetMapState(GameManager.Instance.State.Chapter5PyramidRoomExplorationState,		LocationPyramidRoomLocked, LocationPyramidRoomUnexplored, LocationPyramidRoomExplored);
		
		// Several scene names map to one location, so "SphinxEar_CloseUp" places the marker at
		// LocationSphinxSide. A C# string switch compares exactly and case-sensitively.
		switch (GameManager.Instance.State.ActiveScene.name)
		{
		case "GizaPlateau":
		case "GizaPlateau_RockWall":
			PlayerMarker.transform.localPosition 		= LocationGizaPlateau.transform.localPosition + PLAYER_MARKER_OFFSET;
			break;

		case "TempleFront":
		case "TempleFront_RightStatue":
			PlayerMarker.transform.localPosition 		= LocationTempleFront.transform.localPosition + PLAYER_MARKER_OFFSET;
			break;

		case "TetheredShip":
		case "TetheredShip_Camp":
		case "TetheredShip_KnotTie":
			PlayerMarker.transform.localPosition 		= LocationAirship.transform.localPosition + PLAYER_MARKER_OFFSET;
			break;

		case "SphinxSide":
		case "SphinxEar":
		case "SphinxEar_CloseUp":
		case "SphinxEntrance":
			PlayerMarker.transform.localPosition 		= LocationSphinxSide.transform.localPosition + PLAYER_MARKER_OFFSET;
			break;

		case "SphinxFront":
		case "SphinxFront_Crate":
			PlayerMarker.transform.localPosition 		= LocationSphinxFront.transform.localPosition + PLAYER_MARKER_OFFSET;
			break;

		case "SphinxRoom":
		case "SphinxRoom_Wall":
		case "SphinxRoom_Table":
			PlayerMarker.transform.localPosition 		= LocationSphinxRoom.transform.localPosition + PLAYER_MARKER_OFFSET;
			break;

		case "PyramidEntrance":
		case "PyramidEntrance_Anvil":
			PlayerMarker.transform.localPosition 		= LocationPyramidEntry.transform.localPosition + PLAYER_MARKER_OFFSET;
			break;

		case "PyramidDoorway":
		case "PyramidDoorway_Puzzle":
			PlayerMarker.transform.localPosition 		= LocationPyramidDoorway.transform.localPosition + PLAYER_MARKER_OFFSET;
			break;

		case "PyramidStairway":
		case "PyramidStairway_OilPuzzle":
			PlayerMarker.transform.localPosition 		= LocationPyramidStairway.transform.localPosition + PLAYER_MARKER_OFFSET;
			break;

		case "PyramidRoom":
		case "PyramidRoom_CatapultLeft":
		case "PyramidRoom_CatapultRight":
		case "PyramidRoom_CellBaseLeft":
		case "PyramidRoom_CellBaseMiddle":
		case "PyramidRoom_CellBaseRight":
		case "PyramidRoom_StoneShelf":
			PlayerMarker.transform.localPosition 		= LocationPyramidRoom.transform.localPosition + PLAYER_MARKER_OFFSET;
			break;

		// A scene missing from this list is logged as an error and the marker is moved to the
		// fixed local position (0, 100, 0) rather than left where the previous call put it.
		default:
			Debug.LogError("Unrecognized scene: \"" + GameManager.Instance.State.ActiveScene.name + "\"");
			PlayerMarker.transform.localPosition 		= new Vector3(0, 100, 0);
			break;
		}

		// Collect scenes in both FillScenes and EmbedScenes.
		List<HOScene> scenes = new List<HOScene>();
		// GameObject.Find returns only active objects and null when none matches, so FillScenes
		// and EmbedScenes must be active; passing true to GetComponentsInChildren also collects
		// HOScenes on inactive children, so scenes not currently shown still count.
		scenes.AddRange(GameObject.Find("FillScenes").GetComponentsInChildren<HOScene>(true));
		scenes.AddRange(GameObject.Find("EmbedScenes").GetComponentsInChildren<HOScene>(true));

		// Several scenes can belong to one location; each simply activates the same sprite again,
		// so one available activity in any of them is enough to light the marker.
		foreach(HOScene s in scenes)
		{
			if (s.HasAvailableActivity())
			{
				// This name list mirrors the marker switch above; a scene added to one must also
				// be added to the other, or it is reported as unrecognized.
				switch (s.name)
				{
				case "GizaPlateau":
				case "GizaPlateau_RockWall":
					// Hides the activity marker for a locked location. ResetMapState only stores 0
					// or 1 for Giza Plateau, so this check always passes here; it takes effect
					// only for the Sphinx room and the two inner pyramid locations.
					if (GameManager.Instance.State.Chapter5GizaPlateauExplorationState != -1)
						LocationGizaPlateauActivity.gameObject.SetActive(true);
					break;

				case "TempleFront":
				case "TempleFront_RightStatue":
					if (GameManager.Instance.State.Chapter5TempleFrontExplorationState != -1)
						LocationTempleFrontActivity.gameObject.SetActive(true);
					break;

				case "TetheredShip":
				case "TetheredShip_Camp":
				case "TetheredShip_KnotTie":
					if (GameManager.Instance.State.Chapter5AirshipExplorationState != -1)
						LocationAirshipActivity.gameObject.SetActive(true);
					break;

				case "SphinxSide":
				case "SphinxEar":
				case "SphinxEar_CloseUp":
				case "SphinxEntrance":
					if (GameManager.Instance.State.Chapter5SphinxSideExplorationState != -1)
						LocationSphinxSideActivity.gameObject.SetActive(true);
					break;

				case "SphinxFront":
				case "SphinxFront_Crate":
					if (GameManager.Instance.State.Chapter5SphinxFrontExplorationState != -1)
						LocationSphinxFrontActivity.gameObject.SetActive(true);
					break;

				case "SphinxRoom":
				case "SphinxRoom_Wall":
				case "SphinxRoom_Table":
					// Here the check matters: before the ladder is placed the state is -1, so any
					// pending activity in the Sphinx room scenes stays hidden.
					if (GameManager.Instance.State.Chapter5SphinxRoomExplorationState != -1)
						LocationSphinxRoomActivity.gameObject.SetActive(true);
					break;

				case "PyramidEntrance":
				case "PyramidEntrance_Anvil":
					if (GameManager.Instance.State.Chapter5PyramidEntryExplorationState != -1)
						LocationPyramidEntryActivity.gameObject.SetActive(true);
					break;

				case "PyramidDoorway":
				case "PyramidDoorway_Puzzle":
					if (GameManager.Instance.State.Chapter5PyramidDoorwayExplorationState != -1)
						LocationPyramidDoorwayActivity.gameObject.SetActive(true);
					break;

				case "PyramidStairway":
				case "PyramidStairway_OilPuzzle":
					// Until the door puzzle is done the stairway is -1, so an available oil-puzzle
					// activity does not light the marker yet.
					if (GameManager.Instance.State.Chapter5PyramidStairwayExplorationState != -1)
						LocationPyramidStairwayActivity.gameObject.SetActive(true);
					break;

				case "PyramidRoom":
				case "PyramidRoom_CatapultLeft":
				case "PyramidRoom_CatapultRight":
				case "PyramidRoom_CellBaseLeft":
				case "PyramidRoom_CellBaseMiddle":
				case "PyramidRoom_CellBaseRight":
				case "PyramidRoom_StoneShelf":
					if (GameManager.Instance.State.Chapter5PyramidRoomExplorationState != -1)
						LocationPyramidRoomActivity.gameObject.SetActive(true);
					break;

				// Unlike the marker switch, an unknown scene here only logs; no activity sprite is
				// turned on for it and the loop continues with the next scene.
				default:
					Debug.LogError("Unrecognized scene: \"" + s.name + "\"");
					break;
				}
			}
		}
	}
}
