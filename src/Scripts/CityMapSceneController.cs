using Holoville.HOTween;
using UnityEngine;

/// <description>
/// Controls the city map scene.
/// </description>
public class CityMapSceneController : MonoBehaviour
{
	/// <summary>The first cloud on the screen.</summary>
	public GameObject Cloud1;
	
	/// <summary>The second cloud on the screen.</summary>
	public GameObject Cloud2;
	
	/// <summary>The thrid cloud on the screen.</summary>
	public GameObject Cloud3;
	
	/// <summary>A left to right water texture that loops.</summary>
	public GameObject WaterLeftToRight1;
	
	/// <summary>A left to right water texture that loops.</summary>
	public GameObject WaterLeftToRight2;
	
	/// <summary>An up to down water texture that loops.</summary>
	public GameObject WaterUpToDown1;
	
	/// <summary>An up to down water texture that loops.</summary>
	public GameObject WaterUpToDown2;

	/// <summary>The destination of the Ellys apartment.</summary>
	public GameObject EllysApartment;
	
	/// <summary>The destination of the Henrys office.</summary>
	public GameObject HenrysOffice;
	
	/// <summary>The destination of the restaurant.</summary>
	public GameObject Restaurant;
	
	/// <summary>The destination of train station.</summary>
	public GameObject TrainStation;
	
	/// <summary>The ship on the map.</summary>
	public GameObject Ship;
	
	/// <summary>The background music.</summary>
	public GameObject BackgroundMusic;

	/// <summary>The water animation sequence.</summary>
	private Sequence WaterAnimationSequence;
	
	/// <summary>The cloud animation sequence.</summary>
	private Sequence CloudAnimationSequence;
	
	/// <summary>The location glow animation sequence.</summary>
	private Sequence LocationGlowAnimationSequence;
	
	/// <summary>The ship animation sequence.</summary>
	private Sequence ShipSequence;
	
	/// <summary>Whether or not the animation have been instantiated.</summary>
	private bool isAnimationsInstantiated = false;
	
	/**
	 * @see MonoBehaviour#Start()
	 */
	private void Start()
	{
	}
	
	/**
	 * @see ResidentController#ItemAdded(String)
	 */
	private void ItemAdded(HUDController.InventoryItem item)
	{
	}
	
	/// <summary>
	/// Builds the water, cloud and ship sequences once per controller. The location glow sequence
	/// is rebuilt on every call because which locations glow depends on the current game state.
	/// </summary>
	private void InstantiateAnimations()
	{
		// This guard makes later navigations reuse the existing sequences instead of stacking new
		// tweens on the same transforms.
		if(!this.isAnimationsInstantiated)
		{
			SequenceParms waterAnimationSequenceParams = new SequenceParms();
			// AutoKill(false) keeps the sequence alive after it completes, so Navigate can play it
			// again and OnDisable can pause it.
			waterAnimationSequenceParams.AutoKill(false);
			// A loop count of -1 repeats forever, and Restart jumps back to the start values each
			// cycle, so the water tiles scroll endlessly.
			waterAnimationSequenceParams.Loops(-1, LoopType.Restart);
			this.WaterAnimationSequence = new Sequence(waterAnimationSequenceParams);
			this.WaterAnimationSequence.Append(
				HOTween.To(
					this.WaterLeftToRight1.transform,
					210f,
					new TweenParms()
						.Prop("localPosition", new Vector3(1024.0f, 0.0f, 0.92f))
						.OnUpdate(OnUpdateCallback, new object[] { WaterLeftToRight1.transform })
						.Ease(EaseType.Linear)
					)
				);
			// Inserting at time 0 runs this tween alongside the first one, so all four water tiles
			// move together over the same 210 seconds.
			this.WaterAnimationSequence.Insert(
				0,
				HOTween.To(
					this.WaterLeftToRight2.transform,
					210f,
					new TweenParms()
						.Prop("localPosition",
							new Vector3(0.0f,
								0.0f,
								0.92f))
						.OnUpdate(OnUpdateCallback, new object[] { WaterLeftToRight2.transform })
						.Ease(EaseType.Linear)
					)
				);
			this.WaterAnimationSequence.Insert(
				0,
				HOTween.To(
					this.WaterUpToDown1.transform,
					210f,
					new TweenParms()
						.Prop("localPosition",
							new Vector3(0.0f,
								-768.0f,
								0.92f))
						.OnUpdate(OnUpdateCallback, new object[] { WaterUpToDown1.transform })
						.Ease(EaseType.Linear)
					)
				);
			this.WaterAnimationSequence.Insert(
				0,
				HOTween.To(
					this.WaterUpToDown2.transform,
					210f,
					new TweenParms()
						.Prop("localPosition",
							new Vector3(0.0f,
								0.0f,
								0.92f))
						.OnUpdate(OnUpdateCallback, new object[] { WaterUpToDown2.transform })
						.Ease(EaseType.Linear)
					)
				);
			
			SequenceParms cloudAnimationSequenceParams = new SequenceParms();
			cloudAnimationSequenceParams.AutoKill(false);
			// No Loops are set here, so the clouds drift once over 120 seconds. Navigate calls
			// Restart so each visit starts them from the beginning.
			this.CloudAnimationSequence = new Sequence(cloudAnimationSequenceParams);
			this.CloudAnimationSequence.Append(
				HOTween.To(
					this.Cloud1.transform,
					120f,
					new TweenParms()
						.Prop("localPosition",
							new Vector3(876.0f,
								-188.0f,
								0.5f))
						.OnUpdate(OnUpdateCallback, new object[] { Cloud1.transform })
						.Ease(EaseType.Linear)
					)
				);
			this.CloudAnimationSequence.Insert(
				0,
				HOTween.To(
					this.Cloud2.transform,
					120f,
					new TweenParms()
						.Prop("localPosition",
							new Vector3(768.0f,
								200.0f,
								0.51f))
						.OnUpdate(OnUpdateCallback, new object[] { Cloud2.transform })
						.Ease(EaseType.Linear)
					)
				);
			this.CloudAnimationSequence.Insert(
				0,
				HOTween.To(
					this.Cloud3.transform,
					120f,
					new TweenParms()
						.Prop("localPosition",
							new Vector3(798.0f,
								-65.0f,
								0.51f))
						.OnUpdate(OnUpdateCallback, new object[] { Cloud3.transform })
						.Ease(EaseType.Linear)
					)
				);
			
			SequenceParms shipSequenceParams = new SequenceParms();
			shipSequenceParams.AutoKill(false);
			this.ShipSequence = new Sequence(shipSequenceParams);
			// The ship moves once over 180 seconds without pixel snapping. OnDisable rewinds it to
			// its start.
			this.ShipSequence.Append(
				HOTween.To(
					this.Ship.transform,
					180f,
					new TweenParms()
						.Prop("localPosition",
							new Vector3(530f,
								-320f,
								0.80f))
					)
				);
			
			this.isAnimationsInstantiated = true;
		}
		
		// Rebuilt on every call so the glow reflects the items taken since the last visit.
		SequenceParms locationAnimationSequenceParams = new SequenceParms();
		locationAnimationSequenceParams.AutoKill(false);
		// An infinite Yoyo fades each location in and back out, taking 1 second each way.
		locationAnimationSequenceParams.Loops(-1, LoopType.Yoyo);
		this.LocationGlowAnimationSequence = new Sequence(locationAnimationSequenceParams);

		// All three locations start fully transparent. A location with nothing left to do gets no
		// tween and stays invisible.
		this.EllysApartment.GetComponent<tk2dSprite>().color = new Color(1.0f, 1.0f, 1.0f, 0f);
		this.HenrysOffice.GetComponent<tk2dSprite>().color = new Color(1.0f, 1.0f, 1.0f, 0f);
		this.Restaurant.GetComponent<tk2dSprite>().color = new Color(1.0f, 1.0f, 1.0f, 0f);

		// The apartment glows while any one of its three items is still not taken.
		if(!GameManager.Instance.State.EllysKitchenCrowbarTaken
		   || !GameManager.Instance.State.IsEllysBedroomNightstandBraceletTaken 
		   || !GameManager.Instance.State.IsEllysBedroomNightstandNecklaceTaken)
		{
			this.LocationGlowAnimationSequence.Insert(
				0,
				HOTween.To(
					this.EllysApartment.GetComponent<tk2dSprite>(),
					1f,
					new TweenParms()
						.Prop("color", Color.white)
					)
				);
		}
		// The office glows while either of its two items is still not taken.
		if(!GameManager.Instance.State.IsHenrysOfficeDeskMapTaken
				   || !GameManager.Instance.State.IsHenrysOfficeBookcaseCellTaken)
		{
			this.LocationGlowAnimationSequence.Insert(
				0,
				HOTween.To(
					this.HenrysOffice.GetComponent<tk2dSprite>(),
					1f,
					new TweenParms()
						.Prop("color", Color.white)
					)
				);
		}
		// The restaurant glows until its puzzle is completed and both table items are taken.
		if(!GameManager.Instance.State.IsRestaurantPuzzleCompleted
		   || !GameManager.Instance.State.IsRestaurantTableFaucetsTaken 
		   || !GameManager.Instance.State.IsRestaurantTableMatchesTaken)
		{
			this.LocationGlowAnimationSequence.Insert(
				0,
				HOTween.To(
					this.Restaurant.GetComponent<tk2dSprite>(),
					1f,
					new TweenParms()
						.Prop("color", Color.white)
					)
				);
		}
	}

	/**
	 * @see MonoBehaviour#Update()
	 */
	private void Update()
	{
	}

	/**
	 * Delays the display of the first city map task.
	 */
	private System.Collections.IEnumerator DelayTask()
	{
		// Sets the state to 1 after the delay, so the first-visit task is shown only once.
		yield return new WaitForSeconds(1f);
		GameManager.Instance.State.Chapter1CityMapExplorationState = 1;
		GameManager.Instance.HUD.ShowTask(TaskPanelController.Task.C1SearchTheCity);
	}
	
	/**
	 * Begins the complete navigation process.
	 */
	private void Navigate()
	{
		// Must run first, because the sequences played below are created there.
		this.InstantiateAnimations();
		if(this.BackgroundMusic != null)
		{
			GameManager.Instance.HUD.SoundEffects.PlayBackgroundMusic(this.BackgroundMusic.name);
		}
		this.WaterAnimationSequence.Play();
		// Restart rather than Play, because the clouds do not loop and would otherwise stay at
		// their end position.
		this.CloudAnimationSequence.Restart();
		this.ShipSequence.Play();
		GameManager.Instance.HUD.SoundEffects.Play("CityMap_BoatEngine", true);
		// State 0 means the first visit. Input is blocked and the task appears one second later.
		if(GameManager.Instance.State.Chapter1CityMapExplorationState == 0)
		{
			GameManager.Instance.HUD.BlockInput();
			this.StartCoroutine(this.DelayTask());
		}
		// This is the same unlock condition that CityMapTrainStationNavigationController checks.
		// Keep the two in step.
		if(GameManager.Instance.State.IsRestaurantPuzzleCompleted
		   && GameManager.Instance.State.IsHenrysOfficeBookcaseCellTaken
		   && GameManager.Instance.State.IsHenrysOfficeDeskMapTaken)
		{
			this.LocationGlowAnimationSequence.Insert(
				0,
				HOTween.To(
					TrainStation.GetComponent<tk2dSprite>(),
					1f,
					new TweenParms()
						.Prop("color", Color.white)
					)
				);
		}
		this.LocationGlowAnimationSequence.Play();
		
	}
	
	/**
	 * @see MonoBehaviour#OnDisable()
	 */
	private void OnDisable()
	{
		// The sequences are null until InstantiateAnimations has run, so disabling before the
		// first navigation must skip this block.
		if(this.isAnimationsInstantiated)
		{
			this.WaterAnimationSequence.Pause();
			this.CloudAnimationSequence.Pause();
			this.LocationGlowAnimationSequence.Pause();
			// Rewind puts the ship back at its starting position. The other sequences are paused
			// and resume from where they stopped.
			this.ShipSequence.Rewind();
		}
	}
	
	/**
	 * OnUpdateCallback
	 * this callback calculates the position of the animated object to be on a whole value and not move fractions of a pixel per frame
	 */
	private void OnUpdateCallback(TweenEvent parms)
	{
		// parms[0] is the Transform that each tween passes in its OnUpdate argument array.
		Transform t = (Transform)parms.parms[0];
		Vector3 position = t.position;
		// The int cast truncates toward zero, then 0.5 is added. For example, x 12.7 becomes 12.5
		// and x -3.2 becomes -2.5. This snaps the world position, even though the tweens drive
		// localPosition.
		position.x = (int)position.x + 0.5f;
		position.y = (int)position.y + 0.5f;
		t.position = position;
	}
	
	/** Fired when all hidden objects have been found. */
	private void HiddenObjectsFound()
	{
		// NO CALLBACK NEEDED FOR THIS SCENE.
	}
}
