/*
 * Sets up the train-windows scene. Start begins an endlessly looping bounce on TrainBounceRoot.
 * Navigate rebuilds the view from shared state: it starts the music and ambience, shows the bar or
 * the tied rope, puts the rope in its slid pose, shows the next task after the guardian cutscene,
 * and shows the guardian window open or closed. It also passes that window state on to
 * TrainWindowsGuardianWindowNavigationController.
 */
using UnityEngine;
using Holoville.HOTween;

public class TrainWindowsSceneController : MonoBehaviour 
{	
	public GameObject TrainWindowsBar;
	public GameObject TrainWindowsGuardian;
	
	public GameObject BackgroundMusic;
	
	public GameObject Rope;
	
	public GameObject TrainBounceRoot;
	
	public GameObject GuardianWindowClosed;
	public GameObject GuardianWindowOpen;
	
	private Sequence m_sequence;
	
	// Use this for initialization
	void Start () 
	{	
		SequenceParms parms = new SequenceParms();
        // A loop count of -1 with Restart repeats the whole bounce forever, each time from its
        // first step.
        parms.Loops(-1, LoopType.Restart);
		m_sequence = new Sequence(parms);
		             
		// One cycle lasts 0.25 + 0.25 + 0.15 + 0.15 + 0.15 = 0.95 seconds: a pause, a 2-unit rise,
		// a drop, a 1-unit rise and a drop back to zero.
		m_sequence.AppendInterval(0.25f);
        // The false flag makes these absolute local positions, so every cycle ends exactly at the
        // origin.
        m_sequence.Append(HOTween.To(TrainBounceRoot.transform, 0.25f, new TweenParms().Prop("localPosition", new Vector3(0f, 2f, 0f), false)));
        m_sequence.Append(HOTween.To(TrainBounceRoot.transform, 0.15f, new TweenParms().Prop("localPosition", new Vector3(0f, 0f, 0f), false)));
		m_sequence.Append(HOTween.To(TrainBounceRoot.transform, 0.15f, new TweenParms().Prop("localPosition", new Vector3(0f, 1f, 0f), false)));
		m_sequence.Append(HOTween.To(TrainBounceRoot.transform, 0.15f, new TweenParms().Prop("localPosition", new Vector3(0f, 0f, 0f), false)));
        
        m_sequence.Play();
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	
	void Navigate()
	{	
		if (BackgroundMusic != null)
		{
			GameManager.Instance.HUD.SoundEffects.PlayBackgroundMusic(BackgroundMusic.name);
		}
		
		GameManager.Instance.HUD.SoundEffects.Play("TrainWindows_Ambient", true, false, 0f, 0.5f);
		
		if (GameManager.Instance.State.IsTrainWindowsBarRopePlaced)
		{
			TrainWindowsBar.SetActive(false);
			
			Rope.SetActive(true);

			if (GameManager.Instance.State.IsTrainWindowsRopeSlid)
			{
				// Sets the rope's sprite and position directly to its slid pose instead of
				// replaying the slide, and disables its collider so it stays unclickable.
				Rope.GetComponent<tk2dSprite>().SetSprite("RopeSlideTrainWindow00029");
				Rope.transform.localPosition = new Vector3(95.5f, 32.5f, 0.08f);

				Rope.collider2D.enabled = false;
			}
		}
		else
		{
			TrainWindowsBar.SetActive(true);
		}
		
		if (GameManager.Instance.State.IsTrainWindowsGuardianCutsceneWatched)
		{
			GameManager.Instance.HUD.ShowTask(TaskPanelController.Task.C2DiscoverTheHiddenSecrets);
		}
		
		if (GameManager.Instance.State.IsTrainWindowsGuardianOpened)
		{
			// Calling this here keeps the hotspot's destination, cursor and transition in step
			// with the window sprites shown below.
			TrainWindowsGuardian.GetComponent<TrainWindowsGuardianWindowNavigationController>().OpenWindow();
			
			GuardianWindowClosed.SetActive(false);
			GuardianWindowOpen.SetActive(true);
		}
		else
		{
			TrainWindowsGuardian.GetComponent<TrainWindowsGuardianWindowNavigationController>().CloseWindow();
			
			GuardianWindowClosed.SetActive(true);
			GuardianWindowOpen.SetActive(false);
		}
	}

	void ItemAdded(HUDController.InventoryItem item)
	{	
	}
	
	void HiddenObjectsFound()
	{	
	}
}
