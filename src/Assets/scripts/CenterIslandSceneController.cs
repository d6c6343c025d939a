/*
 * Runs the center island scene: on arrival Navigate rebuilds the scene from saved game state, and
 * the player's choice starts a chain of frame animations in Update. Escape and SaveThomas both
 * start the back and front floor animations; when the front floor finishes it starts the island
 * opening, whose end reveals the puzzle, marks the floor collapsed and plays the necklace. The
 * three animations share one elapsed-time counter and a fixed rate of five frames per second.
 */
using UnityEngine;
using Holoville.HOTween;

public class CenterIslandSceneController : MonoBehaviour
{
	/// <summary>
	/// Five frames per second gives 0.2 seconds per step; step 3 is reached once elapsedTime passes
	/// 0.6.
	/// </summary>
	private const float FRAME_RATE = 5f;
	
	public GameObject[] BackFloorFrames;
	public GameObject[] FrontFloorFrames;
	public GameObject[] CenterIslandOpeningFrames;
	public GameObject Thomas;
	public GameObject Escape1;
	public GameObject Escape2;
	public GameObject TownCenter;
	public GameObject Puzzle;
	public GameObject CaveEntrance;
	public GameObject Bridge1;
	public GameObject Bridge2;
	public GameObject Necklace;
	public GameObject ThomasStanding;
	public GameObject Beam1;
	public GameObject Beam2;
	public GameObject BackgroundMusic;
	
	private float elapsedTime = 0;
	
	private int activeBackFrame = 0;
	private int activeFrontFrame = 0;
	private int activeOpeningFrame = 0;
	
	private bool isPlayingBackFloorAnimation = false;
	private bool isPlayingFrontFloorAnimation = false;
	private bool isPlayingCenterIslandOpeningAnimation = false;
	
	void Start()
	{
		// Both beams pulse forever: localScale x changes by a tenth relative to its start over a
		// quarter second, then back, in opposite directions.
		Holoville.HOTween.HOTween.To(Beam1.transform, 1f/4, new TweenParms().Prop("localScale", new Vector3(-1f/10, 0f, 0f), true).Loops(-1, LoopType.Yoyo));
		Holoville.HOTween.HOTween.To(Beam2.transform, 1f/4, new TweenParms().Prop("localScale", new Vector3(1f/10, 0f, 0f), true).Loops(-1, LoopType.Yoyo));
	}
	
	private void BackFrameFallComplete(TweenEvent completeParams)
	{
		// parms[0] is the frame index passed to OnComplete, so each frame is hidden only after its
		// own fall ends, even after activeBackFrame has moved on.
		BackFloorFrames[(int)completeParams.parms[0]].SetActive(false);
	}
	
	void Update()
	{
		if (isPlayingBackFloorAnimation)
		{
			var frames = BackFloorFrames.Length;
			var frame = activeBackFrame + 1;
			// Example: with activeBackFrame 0, frame is 1 and targetTime 0.2, so once 0.2 seconds
			// have passed the first piece starts falling 450 units over one second and the next
			// piece becomes current.
			var targetTime = frame * (1f / FRAME_RATE);
			if (frames > frame)
			{
				elapsedTime += Time.deltaTime;
				if (elapsedTime > targetTime)
				{
					Holoville.HOTween.HOTween.To(BackFloorFrames[activeBackFrame].transform, 1f, new TweenParms().Prop("localPosition", new Vector3(0f, -450f, 0f), true).Ease(EaseType.EaseInQuad).OnComplete(BackFrameFallComplete, activeBackFrame));
					activeBackFrame = frame;
				}
			}
			else
			{
				// The last piece falls at once without waiting on the timer, and the animation
				// stops.
				Holoville.HOTween.HOTween.To(BackFloorFrames[activeBackFrame].transform, 1f, new TweenParms().Prop("localPosition", new Vector3(0f, -450f, 0f), true).Ease(EaseType.EaseInQuad).OnComplete(BackFrameFallComplete, activeBackFrame));
				isPlayingBackFloorAnimation = false;
			}
		}
		if (isPlayingFrontFloorAnimation)
		{
			var frames = FrontFloorFrames.Length;
			var frame = activeFrontFrame + 1;
			var targetTime = frame * (1f / FRAME_RATE);
			if (frames > frame)
			{
				elapsedTime += Time.deltaTime;
				if (elapsedTime > targetTime)
				{
					FrontFloorFrames[activeFrontFrame].SetActive(false);
					activeFrontFrame = frame;
				}
			}
			else
			{
				// Once the last front frame is hidden, the opening animation takes over, with
				// elapsedTime reset so its timing starts from zero.
				FrontFloorFrames[activeFrontFrame].SetActive(false);
				isPlayingFrontFloorAnimation = false;
				isPlayingCenterIslandOpeningAnimation = true;
				elapsedTime = 0f;
			}
		}
		if (isPlayingCenterIslandOpeningAnimation)
		{
			var frames = CenterIslandOpeningFrames.Length;
			var frame = activeOpeningFrame + 1;
			var targetTime = frame * (1f / FRAME_RATE);
			if (frames > frame)
			{
				elapsedTime += Time.deltaTime;
				if (elapsedTime > targetTime)
				{
					// Unlike the floor animations, which only hide frames, this one swaps the
					// visible frame so the last frame stays shown.
					CenterIslandOpeningFrames[activeOpeningFrame].SetActive(false);
					activeOpeningFrame = frame;
					CenterIslandOpeningFrames[activeOpeningFrame].SetActive(true);
				}
			}
			else
			{
				isPlayingCenterIslandOpeningAnimation = false;
				Puzzle.SetActive(true);
				
				// Recording the collapse lets Navigate show the open floor and puzzle on later
				// visits without replaying this.
				GameManager.Instance.State.IsCenterIslandFloorCollapsed = true;
				
				Necklace.SetActive(true);
				// The necklace plays once and hides itself when its clip completes.
				Necklace.GetComponent<tk2dSpriteAnimator>().AnimationCompleted += (animator, clip) =>
				{
					Necklace.SetActive(false);
				};
				Necklace.GetComponent<tk2dSpriteAnimator>().Play();
		
				// Task 32: Thomas was saved...make sure it has started
        		if (GameManager.Instance.State.TaskData[TaskPanelController.Task.C7EscapeTheCity] == GameState.TaskState.Unassigned)
				{
            		GameManager.Instance.HUD.ShowTask(TaskPanelController.Task.C7EscapeTheCity);
				}
				
				// Journal
				gameObject.transform.parent.GetComponent<HOScene>().AddContentToJournal();
			}
		}
	}
	
	// Killed Thomas :(
	public void Escape()
	{
		// State
		GameManager.Instance.State.IsCenterIslandChoiceThomasNotSaved = true;
		
		// Animation
		isPlayingBackFloorAnimation = true;
		isPlayingFrontFloorAnimation = true;
		// Colliders are turned off so the player cannot choose again during the animation.
		Thomas.collider.enabled = false;
		Escape1.collider.enabled = false;
		Escape2.collider.enabled = false;
		
		// Sound Effects
		GameManager.Instance.HUD.SoundEffects.Play("CenterIsland_Scream");
		GameManager.Instance.HUD.SoundEffects.Play("CenterIsland_FloorDrop");
		
		// Thomas falls
		Holoville.HOTween.HOTween.To(Thomas.transform, 1f, new TweenParms().Prop("localPosition", new Vector3(0f, -500f, 0f), true).Ease(EaseType.EaseInQuad));
		
		// End
		GameManager.Instance.HUD.QueueDialog("It was too late. Both Thomas and the floor are gone.");
	}
	
	// Saved Thomas :D
	public void SaveThomas()
	{
		// Animation
		isPlayingBackFloorAnimation = true;
		isPlayingFrontFloorAnimation = true;
	}
	
	/// <summary>
	/// Rebuilds the scene from saved state; the checks run in order and later ones override earlier
	/// ones, so a completed puzzle hides the Puzzle object that the choice-made block showed.
	/// </summary>
	private void Navigate()
	{
		// Music
		if (BackgroundMusic != null)
		{
			GameManager.Instance.HUD.SoundEffects.PlayBackgroundMusic(BackgroundMusic.name);
		}	
		GameManager.Instance.HUD.SoundEffects.Play("CenterIsland_CrystalNoise", true, false, 0f, 0.5f);
		
		// Task 31: Find the Center Island...make sure it is started
        if (GameManager.Instance.State.TaskData[TaskPanelController.Task.C7FindAWayToEscape] == GameState.TaskState.Active)
		{
			GameManager.Instance.HUD.TaskPanel.GetComponent<TaskPanelController>().CompleteTask(TaskPanelController.Task.C7FindAWayToEscape);
		}
		
		// The first-visit setup plays once: the flag is set at once so later visits skip it.
		if (!GameManager.Instance.State.IsCenterIslandThomasGrabbingCrystalPlayed)
		{
			GameManager.Instance.State.IsCenterIslandThomasGrabbingCrystalPlayed = true;
			
			// Journal
			gameObject.transform.parent.GetComponent<HOScene>().AddContentToJournal();
			
			Thomas.SetActive(true);
			Escape1.SetActive(true);
			
			TownCenter.SetActive(false);
			Puzzle.SetActive(false);
			CaveEntrance.SetActive(false);
			
			GameManager.Instance.HUD.QueueDialog("Thomas needs help...but the floor is collapsing. What should I do?");
			GameManager.Instance.HUD.SoundEffects.Play("Chapter7_AmbientRocksFalling", true, true);
		}
		
		// Already made a decision
		if (GameManager.Instance.State.IsCenterIslandChoiceMade)
		{
			// Hide escape buttons and Thomas
			Escape1.SetActive(false);
			Escape2.SetActive(false);
			Thomas.SetActive(false);
			
			// Floor has collapsed
			if (GameManager.Instance.State.IsCenterIslandFloorCollapsed)
			{
				// Show puzzle and open floor
				Puzzle.SetActive(true);
				// Showing only the last opening frame presents the open floor without replaying
				// the animation.
				CenterIslandOpeningFrames[CenterIslandOpeningFrames.Length - 1].SetActive(true);
			}
		}
		
		// Chose saved Thomas
		if (GameManager.Instance.State.IsCenterIslandChoiceThomasSaved)
		{
			// Hide the frames for the floor that falls with Thomas
			for (int i = 0, end = BackFloorFrames.Length; i < end; i++)
			{
				BackFloorFrames[i].SetActive(false);
			}
			
			// Saved Thomas and have not played the animation yet
			if (GameManager.Instance.State.IsCenterIslandSaveThomasAnimationQueued)
			{
				// The queued flag is cleared before SaveThomas so the fall plays on one visit
				// only.
				GameManager.Instance.State.IsCenterIslandSaveThomasAnimationQueued = false;
				SaveThomas();
			}
			else if (!GameManager.Instance.State.IsCenterIslandPuzzleCompleted)
			{
				GameManager.Instance.HUD.QueueDialog("The rest gave way. How are we going to get off of here?");
			}
				
			// Show the Thomas standing animation
			ThomasStanding.SetActive(true);
			ThomasStanding.GetComponent<tk2dSpriteAnimator>().Play();
		}
		
		// Puzzle completed
		if (GameManager.Instance.State.IsCenterIslandPuzzleCompleted)
		{
			Bridge1.SetActive(true);
			Bridge2.SetActive(true);
			CaveEntrance.SetActive(true);
			Puzzle.SetActive(false);
			TownCenter.SetActive(true);
		}
	}
	
	private void ItemAdded(HUDController.InventoryItem item)
	{
		// Closes the embed panel once the reward for finding every item in this embedded scene is
		// added.
		if (gameObject.transform.parent.gameObject.GetComponent<HOScene>().TypeOfScene == HOScene.SceneType.Embed && item == gameObject.transform.parent.gameObject.GetComponent<HOScene>().AllItemsFoundReward)
		{
			gameObject.transform.parent.FindChild("EmbedPanel").GetComponent<EmbedScenePanelController>().CloseEmbed();
		}
	}
	
	private void HiddenObjectsFound()
	{
		
	}
}
