using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Holoville.HOTween;

/// <summary>
/// Drives the basement scene: a timed first-visit intro, looping light-ray tweens, and which props
/// appear based on saved state.
/// </summary>
public class BasementSceneController : MonoBehaviour
{
	// Variables..
	private bool isInitialized = false;
	private bool isFirstVisitActive = false;
	private float firstVisitCounter = 0;
	private bool isWhereAmITextQueued = false;
	private bool isWhereAmIAudioQueued = false;
	private Sequence LightSequence;
	public GameObject HangingLight;
	public GameObject LightRay1;
	public GameObject LightRay2;
	public GameObject LightRay3;
	public GameObject BackgroundMusic;
	
	public GameObject Bathroom;
	public GameObject BasementWindow;
	public GameObject BasementDoor;
	public GameObject Crate;

	// Start is called once before any Update method is called..
	void Start()
	{
		// Initialize light sequence..
		SequenceParms Parms = new SequenceParms();
		// AutoKill(false) keeps the sequence alive after it finishes, so OnEnable can Restart it
		// on later visits.
		Parms.AutoKill(false);
		Parms.Loops(-1, LoopType.Restart);
		LightSequence = new Sequence(Parms);
		
		// Finally, flag as initialized..
		isInitialized = true;
	}

	// Callback method triggered when an item is added to the inventory..
	private void ItemAdded(HUDController.InventoryItem item)
	{
	}
	
	// Unity3D methods..
	void OnEnable()
	{
		// OnEnable runs before Start the first time the object is enabled, so LightSequence is
		// still null until Start has set this flag.
		if (isInitialized == true)
		{
			LightSequence.Restart();
		}
	}
	
	void OnDisable()
	{
		if (isInitialized == true)
		{
			LightSequence.Pause();
			// The ray tweens loop forever, so they are killed here and started again by the next
			// Navigate.
			HOTween.Kill(LightRay1.GetComponent<tk2dSprite>());
			HOTween.Kill(LightRay2.GetComponent<tk2dSprite>());
			HOTween.Kill(LightRay3.GetComponent<tk2dSprite>());
		}
	}

	// Update is called once per frame..
	void Update()
	{
		// Check to see if the scene visit is being executed..
		if (isFirstVisitActive == true)
		{
			// Increment counter..
			firstVisitCounter += Time.deltaTime;
			// Intro timeline: dialog after 2.5 s, audio after 3.3 s, task after 6.5 s, input back
			// after 8.5 s. Each stage sits in an else branch, so it starts at least one frame
			// after the one before.
			if (firstVisitCounter > 2.5f)
			{
				// Check to see if the intro text needs to be queued..
				if (isWhereAmITextQueued == false)
				{
					// Set flag..
					isWhereAmITextQueued = true;
					
					// Queue the text..
					GameManager.Instance.HUD.QueueDialog("Where am I?");
				}
				// Next, play the 'Where Am I?' audio file after a little bit..
				else if (firstVisitCounter > 3.3f)
				{
					// Check to see if the audio needs to be queued..
					if (isWhereAmIAudioQueued == false)
					{
						// Check flag..
						isWhereAmIAudioQueued = true;
						
						// Queue the audio..
						GameManager.Instance.HUD.SoundEffects.Play("Basement_WhereAmI");	
					}
					else
					{
						// Check to see if the task should be shown..
						if (firstVisitCounter > 6.5f)
						{
							// Show the task bar..
							GameManager.Instance.HUD.ShowTask(TaskPanelController.Task.IntroEscapeTheBasement);	
						}
			
						// Stop now..
						if (firstVisitCounter > 8.5f)
						{
							// Toggle first flag..
							isFirstVisitActive = false;
						
							// All input is now allowed again..
							GameManager.Instance.HUD.AllowInput();	
						}
					}
				}
			}
		}
	}

	// Protected, internal methods..
	void Navigate()
	{
		// Check first time visit flag..
		if (GameManager.Instance.State.TaskData[TaskPanelController.Task.IntroEscapeTheBasement] == GameState.TaskState.Unassigned)
		{
			// Toggle flag..
			isFirstVisitActive = true;
			
			// All input is blocked now..
			GameManager.Instance.HUD.BlockInput();
			
			// Block all input..
			GameManager.Instance.HUD.BlockInput();
			
			// Play background noise..
			GameManager.Instance.HUD.SoundEffects.Play("Basement_AmbientNoise", true);
		}
		
		// Check for background music..
		if (BackgroundMusic != null)
		{
			// Load background music..
			GameManager.Instance.HUD.SoundEffects.PlayBackgroundMusic(BackgroundMusic.name);
		}
		
		// First, check to see if the locked exit door, window, and bathroom should be displayed..
		if (GameManager.Instance.State.IsTutorialStep8Complete == true)
		{
			Bathroom.SetActive(true);
			BasementWindow.SetActive(true);
			BasementDoor.SetActive(true);
		}
		
		// Check to see if the crate was already pushed into place..
		if (GameManager.Instance.State.IsIntroductionBasementPushCrateComplete == true)
		{
			// This x matches the right-hand stop in PushCrateController, so a return visit shows
			// the crate already pushed. The collider is off so it cannot be dragged again.
			Crate.transform.localPosition = new Vector3(160.5f, -174.5f, 0.6f);
			Crate.collider.enabled = false;
		}
		
		// Play hanging light sound..
		GameManager.Instance.HUD.SoundEffects.Play("Basement_LightBulb", true);
		
		// Animate the illumination..
		HOTween.To(LightRay1.GetComponent<tk2dSprite>(), 3, new TweenParms().Prop("color", Color.white).Delay(2).Loops(-1, LoopType.Yoyo));
		HOTween.To(LightRay2.GetComponent<tk2dSprite>(), 5, new TweenParms().Prop("color", Color.white).Delay(3).Loops(-1, LoopType.Yoyo));
		HOTween.To(LightRay3.GetComponent<tk2dSprite>(), 7, new TweenParms().Prop("color", Color.white).Delay(4).Loops(-1, LoopType.Yoyo));
	}
	
	void HiddenObjectsFound()
	{
	}
}
