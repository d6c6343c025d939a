/*
 * Draws the chapter 1 city map, where each of four locations has four sprites. UpdateMap hides
 * them all, recomputes each location's exploration state from GameState flags, then shows the
 * locked, unexplored or explored sprite for that state. It also places the player marker by the
 * active scene's display name. A location's activity sprite lights when any of its scenes under
 * FillScenes or EmbedScenes reports available activity. ResetMapState writes the derived states
 * back into GameState, so earlier values there are replaced on every update.
 */
using UnityEngine;
using System.Collections.Generic;

public class MapChapter1Controller : MapController
{
	/// <summary>
	/// For each location, the switches in UpdateMap show at most one of the first three sprites;
	/// Activity is an extra overlay.
	/// </summary>
	public UISprite LocationEllysApartmentExplored;
	public UISprite LocationEllysApartmentLocked;
	public UISprite LocationEllysApartmentUnexplored;
	public UISprite LocationEllysApartmentActivity;

	public UISprite LocationHenrysOfficeExplored;
	public UISprite LocationHenrysOfficeLocked;
	public UISprite LocationHenrysOfficeUnexplored;
	public UISprite LocationHenrysOfficeActivity;

	public UISprite LocationOfficeFrontExplored;
	public UISprite LocationOfficeFrontLocked;
	public UISprite LocationOfficeFrontUnexplored;
	public UISprite LocationOfficeFrontActivity;

	public UISprite LocationRestaurantExplored;
	public UISprite LocationRestaurantLocked;
	public UISprite LocationRestaurantUnexplored;
	public UISprite LocationRestaurantActivity;

	/// <summary>
	/// Moved in the map's local space to the player's current location.
	/// </summary>
	public UISprite PlayerMarker;

	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	/// <summary>
	/// Besides hiding every sprite, derives the four exploration states. UpdateMap reads -1 as
	/// locked, 0 as unexplored and 1 as explored.
	/// </summary>
	private void ResetMapState()
	{
		LocationEllysApartmentExplored.gameObject.SetActive(false);
		LocationEllysApartmentLocked.gameObject.SetActive(false);
		LocationEllysApartmentUnexplored.gameObject.SetActive(false);
		LocationEllysApartmentActivity.gameObject.SetActive(false);
		
		LocationHenrysOfficeExplored.gameObject.SetActive(false);
		LocationHenrysOfficeLocked.gameObject.SetActive(false);
		LocationHenrysOfficeUnexplored.gameObject.SetActive(false);
		LocationHenrysOfficeActivity.gameObject.SetActive(false);
		
		LocationOfficeFrontLocked.gameObject.SetActive(false);
		LocationOfficeFrontExplored.gameObject.SetActive(false);
		LocationOfficeFrontActivity.gameObject.SetActive(false);
		LocationOfficeFrontUnexplored.gameObject.SetActive(false);

		LocationRestaurantLocked.gameObject.SetActive(false);
		LocationRestaurantExplored.gameObject.SetActive(false);
		LocationRestaurantActivity.gameObject.SetActive(false);
		LocationRestaurantUnexplored.gameObject.SetActive(false);

		// Explored only when the puzzle is done and both table items are taken; any one missing
		// gives 0.
		bool hasPuzzle = GameManager.Instance.State.IsRestaurantPuzzleCompleted && GameManager.Instance.State.IsRestaurantTableFaucetsTaken &&
			GameManager.Instance.State.IsRestaurantTableMatchesTaken;
		if (hasPuzzle)
		{
			GameManager.Instance.State.Chapter1RestaurantExplorationState = 1;
		}
		else
		{
			GameManager.Instance.State.Chapter1RestaurantExplorationState = 0;
		}

		// All three bedroom items must be taken for the apartment to count as explored.
		bool hasAllObjects = GameManager.Instance.State.IsEllysBedroomNightstandBraceletTaken &&
			GameManager.Instance.State.IsEllysBedroomCandlesTaken && GameManager.Instance.State.IsEllysBedroomNightstandNecklaceTaken;
		if (hasAllObjects)
		{
			GameManager.Instance.State.Chapter1EllyApartmentExplorationState = 1;
		}
		else
		{
			GameManager.Instance.State.Chapter1EllyApartmentExplorationState = 0;
		}

		// Henry's office depends on getting past the front. Until the rag is taken and the window
		// opened, the office is locked (-1) and the front is unexplored (0). Example: rag taken,
		// window open, bookcase cell taken, desk map not taken gives front 1 and office 0.
		bool hasOffice = GameManager.Instance.State.IsOfficeOutsideDoorRagTaken && GameManager.Instance.State.IsOfficeWindowOpened;
		if (hasOffice)
		{
			GameManager.Instance.State.Chapter1OfficeFrontExplorationState = 1;
			bool hasPuzzleComplete = GameManager.Instance.State.IsHenrysOfficeBookcaseCellTaken && GameManager.Instance.State.IsHenrysOfficeDeskMapTaken;
			if  (hasPuzzleComplete)
			{
				GameManager.Instance.State.Chapter1HenrysOfficeExplorationState = 1;
			}
			else
			{
				GameManager.Instance.State.Chapter1HenrysOfficeExplorationState = 0;
			}
		}
		else
		{
			GameManager.Instance.State.Chapter1HenrysOfficeExplorationState = -1;
			GameManager.Instance.State.Chapter1OfficeFrontExplorationState = 0;
		}
	}

	public override void UpdateMap()
	{
		// Must run first, since the switches below read the states it has just written. After it,
		// only Henry's office can be -1.
		ResetMapState();
		 
		// Each switch turns on the one sprite for its state; a value outside -1 to 1 leaves that
		// location with no state sprite.
		switch (GameManager.Instance.State.Chapter1EllyApartmentExplorationState)
		{
			case -1:
				LocationEllysApartmentLocked.gameObject.SetActive(true);
				break;
			case 0:
				LocationEllysApartmentUnexplored.gameObject.SetActive(true);
				break;
			case 1:
				LocationEllysApartmentExplored.gameObject.SetActive(true);
				break;
			default:
				break;
		}
		
		switch (GameManager.Instance.State.Chapter1HenrysOfficeExplorationState)
		{
			case -1:
				LocationHenrysOfficeLocked.gameObject.SetActive(true);
				break;
			case 0:
				LocationHenrysOfficeUnexplored.gameObject.SetActive(true);
				break;
			case 1:
				LocationHenrysOfficeExplored.gameObject.SetActive(true);
				break;
			default:
				break;
		}
		
		switch (GameManager.Instance.State.Chapter1OfficeFrontExplorationState)
		{
			case -1:
				LocationOfficeFrontLocked.gameObject.SetActive(true);
				break;
			case 0:
				LocationOfficeFrontUnexplored.gameObject.SetActive(true);
				break;
			case 1:
				LocationOfficeFrontExplored.gameObject.SetActive(true);
				break;
			default:
				break;
		}

		switch (GameManager.Instance.State.Chapter1RestaurantExplorationState)
		{
			case -1:
				LocationRestaurantLocked.gameObject.SetActive(true);
				break;
			case 0:
				LocationRestaurantUnexplored.gameObject.SetActive(true);
				break;
			case 1:
				LocationRestaurantExplored.gameObject.SetActive(true);
				break;
			default:
				break;
		}

		// Matches the active scene's display name, with spaces and apostrophes, unlike the object
		// names used for activity below. An unlisted name puts the marker at the City Map
		// position.
		string sceneName = GameManager.Instance.State.ActiveScene.GetComponent<HOScene>().SceneName;
		switch (sceneName)
		{
			case "City Map":
				PlayerMarker.transform.localPosition = new Vector3(0, 100, 0);
				break;
			case "Alley":
			case "Alley Trash Can":
			case "Outside Henry's Office":
			case "Outside Henry's Office Door":
			case "Office Window":
				PlayerMarker.transform.localPosition = new Vector3(-85, -83, 0);
				break;
			case "Elly's Apartment":
			case "Elly's Apartment End Table":
			case "Elly's Apartment Fireplace":
			case "Elly's Apartment Mantle":
			case "Bedroom":
			case "Elly's Apartment Nightstand":
			case "Kitchen":
			case "Elly's Kitchen Sink":
				PlayerMarker.transform.localPosition = new Vector3(-120, 210, 0);
				break;
			case "Henry's Office":
			case "Henry's Office End Table Candle":
			case "Henry's Office Poster":
			case "Henry's Office Bookshelf":
			case "Dark Office":
			case "Henry's Office Desk":
			case "Henry's Office Desk Candle":
			case "Henry's Office Desk Puzzle Left":
			case "Henry's Office Desk Puzzle Right":
				PlayerMarker.transform.localPosition = new Vector3(57, 10, 0);
				break;
			case "Restaurant":
			case "Restaurant Drain":
			case "Restaurant Puzzle":
			case "Restaurant Table":
				PlayerMarker.transform.localPosition = new Vector3(65, 210, 0);
				break;
			default:
				PlayerMarker.transform.localPosition = new Vector3(0, 100, 0);
				break;
		}

		List<HOScene> allHOScenes = new List<HOScene>();
		// Expects objects named FillScenes and EmbedScenes. The true argument includes inactive
		// scenes, so activity in scenes not currently shown still counts.
		HOScene[] fillScenes = GameObject.Find("FillScenes").GetComponentsInChildren<HOScene>(true);
		HOScene[] embedScenes = GameObject.Find("EmbedScenes").GetComponentsInChildren<HOScene>(true);
		allHOScenes.AddRange(fillScenes);
		allHOScenes.AddRange(embedScenes);
		// Several scenes of one location can report activity; they all switch on the same sprite.
		foreach (HOScene scene in allHOScenes)
		{
			//check for highlighted objects to show in our map
			if (scene.HasAvailableActivity())
			{
				// Keyed on the GameObject name. A location's activity sprite stays hidden while
				// that location is locked, and the city map itself has no sprite.
				switch (scene.name)
				{
					case "CityMap":
						break;
					case "EllysApartment":
					case "EllysBedroom":
					case "EllysKitchen":
					case "EllysApartmentEndTable":
					case "EllysApartmentFireplace":
					case "EllysApartmentMantle":
					case "EllysBedroomNightstand":
					case "EllysKitchenSink":
						if (GameManager.Instance.State.Chapter1EllyApartmentExplorationState!=-1)
						{
							LocationEllysApartmentActivity.gameObject.SetActive(true);
						}
						break;
					case "Restaurant":
					case "RestaurantDrain":
					case "RestaurantPuzzle":
					case "RestaurantTable":
						if (GameManager.Instance.State.Chapter1RestaurantExplorationState!=-1)
						{
							LocationRestaurantActivity.gameObject.SetActive(true);
						}
						break;
					case "OfficeOutside":
					case "OfficeWindow":
					case "Alley":
					case "AlleyTrashCan":
					case "OfficeOutsideDoor":
						if (GameManager.Instance.State.Chapter1OfficeFrontExplorationState!=-1)
						{
							LocationOfficeFrontActivity.gameObject.SetActive(true);
						}
						break;
					case "HenrysOffice":
					case "HenrysOfficeDark":
					case "HenrysOfficeBookshelf":
					case "HenrysOfficePoster":
					case "HenrysOfficeEndTableCandle":
					case "HenrysOfficeDeskCandle":
					case "HenrysOfficeDeskPuzzleLeft":
					case "HenrysOfficeDeskPuzzleRight":
					case "HenrysOfficeDesk":
						if (GameManager.Instance.State.Chapter1HenrysOfficeExplorationState!=-1)
						{
							LocationHenrysOfficeActivity.gameObject.SetActive(true);
						}
						break;
					default:
						// A scene with activity whose name is not listed here is logged as an
						// error and not drawn.
						Debug.LogError("Unrecognized scene: \"" + scene.name + "\"");
						break;
				}
			}
		}
	}
}
