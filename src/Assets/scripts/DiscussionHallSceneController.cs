/*
 * Main hall scene. It drives a frame-by-frame stairs animation from Update and a glow-and-water
 * HOTween sequence. Navigate applies saved flags on each visit and starts either animation when
 * another scene has queued it. The key scene queues the stairs, and the water scene queues the
 * glow. Start restores the finished stairs state directly when the stairs are already active.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;

public class DiscussionHallSceneController : MonoBehaviour {
	
	private const float FRAME_RATE = 10.0f;
	
	public GameObject UndergroundRoom;
	public GameObject Key;
	public GameObject LeftGlow;
	public GameObject RightGlow;
	public GameObject FloorLiquid;
	public GameObject FloorLiquidGlow;
	
	// navigation overlays
	public GameObject WaterNav;
	public GameObject CrystalNav;
	
	// animation
	public GameObject[] StairsFrames;
	
	// music
	public GameObject BackgroundMusic;
	
	/// <summary>
	/// Time accumulated since the stairs animation began; it is compared against absolute frame
	/// times, not reset per frame.
	/// </summary>
	private float elapsedTime = 0.0f;
	private int activeFrame = 0;
	private bool isPlaying = false;
	
	private Sequence GlowSequence;
	
	
	void Start () {
			// jump to frame final
	if (GameManager.Instance.State.IsDiscussionHallStairsActive)
	{
		Key.SetActive(false);
		UndergroundRoom.SetActive(true);
		StairsFrames[0].SetActive(false);
		// Jumps straight to the final stairs frame, which requires StairsFrames to hold at least
		// 31 entries.
		StairsFrames[30].SetActive(true);
	}
	
	// animation
	SequenceParms seqParams = new SequenceParms();
	seqParams.AutoKill(true);	
	// Timeline in sequence time: left glow 0–0.5 s, water fill 0.5–1.5 s with its glow inserted
	// alongside, right glow 1.5–2.0 s. At timeScale 0.75 the 2.0 s total plays over about 2.67 s.
	GlowSequence = new Sequence(seqParams);
	
	// slow down
	GlowSequence.timeScale = 0.75f;
	
	// left glow
	GlowSequence.Append(HOTween.To(LeftGlow.GetComponent<tk2dSprite>(), 0.5f,
		new TweenParms().Prop("color", Color.white)));
	
	// water
	GlowSequence.Append(HOTween.To(FloorLiquid.GetComponent<tk2dClippedSprite>(), 1.0f,
		new TweenParms().Prop("ClipRect", new Rect(0, 0, 1, 1.0f))));
	
	// water glow
	GlowSequence.Insert(0.5f, HOTween.To(FloorLiquidGlow.GetComponent<tk2dClippedSprite>(), 1.0f,
		new TweenParms().Prop("ClipRect", new Rect(0, 0, 1, 1.0f))));
	
	// right glow
	GlowSequence.Append(HOTween.To(RightGlow.GetComponent<tk2dSprite>(), 0.5f,
		new TweenParms().Prop("color", Color.white)));
	}
	
	void Update () 
	{
		if (isPlaying)
		{
			// Frame n is shown once elapsedTime exceeds n*0.1 s, and at most one frame advances
			// per Update. With 31 frames the last one appears after 3.0 s, and the following
			// Update ends the animation.
			int totalFrames = StairsFrames.Length;
			int nextFrame = activeFrame + 1;
			float time = nextFrame * 0.1f;
			
			if (totalFrames > nextFrame)
			{
				elapsedTime += Time.deltaTime;
				if (elapsedTime > time)
				{
					StairsFrames[activeFrame].SetActive(false);
					activeFrame = nextFrame;
					StairsFrames[activeFrame].SetActive(true);
				}
			}
			else
			{
				// Animation Complete
				isPlaying = false;
				// Reached when nextFrame equals the frame count: the room is revealed and Update
				// stops advancing.
				UndergroundRoom.SetActive(true);
			}
		}
	}
	
	public void PlayStairsAnimation()
	{
		Key.SetActive(false);
		// The active flag is set at the start, not at the end, so reloading mid-animation makes
		// Start jump to the final frame.
		GameManager.Instance.State.IsDiscussionHallStairsActive = true;
		GameManager.Instance.HUD.SoundEffects.Play("DiscussionHall_FloorDrop");
		isPlaying = true;
	}

	private void Navigate()
	{
		
		// music
		if (BackgroundMusic != null)
		{
			GameManager.Instance.HUD.SoundEffects.PlayBackgroundMusic(BackgroundMusic.name);
		}
		
		// if stairs active
		if (GameManager.Instance.State.IsDiscussionHallStairsActive) 
		{
			// Checked before the queued flag: on the first visit after the key is placed the
			// stairs are not yet active, so the key is hidden by PlayStairsAnimation instead.
			Key.SetActive(false);
			UndergroundRoom.SetActive(true);
		}
		
		if (GameManager.Instance.State.IsDiscussionHallStairsAnimationQueued)
		{
			// Cleared before playing so the animation starts only once per queue.
			GameManager.Instance.State.IsDiscussionHallStairsAnimationQueued = false;
			PlayStairsAnimation();
		}

		// if water poured
		if (GameManager.Instance.State.IsDiscussionHallWaterWaterPoured)
		{
			WaterNav.SetActive(false);
			
			// if animation complete
			if (GameManager.Instance.State.IsDiscussionHallCrystalAnimationComplete)
			{
				LeftGlow.GetComponent<tk2dSprite>().color = Color.white;
				FloorLiquid.GetComponent<tk2dClippedSprite>().ClipRect = new Rect(0.0f, 0.0f, 1.0f, 1.0f);
				FloorLiquidGlow.GetComponent<tk2dClippedSprite>().ClipRect = new Rect(0.0f, 0.0f, 1.0f, 1.0f);
				RightGlow.GetComponent<tk2dSprite>().color = Color.white;
			}
		}
		
		// if crystal taken
		if (GameManager.Instance.State.IsDiscussionHallCrystalCrystalTaken)
		{
			CrystalNav.SetActive(false);
		}
		
		// if animation queued
		if (GameManager.Instance.State.IsDiscussionHallCrystalAnimationQueued)
		{
			GameManager.Instance.HUD.SoundEffects.Play("DiscussionHallWater_WaterBubbling");
			GameManager.Instance.State.IsDiscussionHallCrystalAnimationQueued = false;
			// Marked complete as soon as the sequence starts, which at once enables picking up the
			// crystal in DiscussionHallCrystalCrystalController.
			GameManager.Instance.State.IsDiscussionHallCrystalAnimationComplete = true;
			GlowSequence.Play();
		}
	}
	
	private void ItemAdded(HUDController.InventoryItem item)
	{
		
		if (this.gameObject.transform.parent.gameObject.GetComponent<HOScene>().TypeOfScene == HOScene.SceneType.Embed &&
			item == this.gameObject.transform.parent.gameObject.GetComponent<HOScene>().AllItemsFoundReward)
		{
			this.gameObject.transform.parent.FindChild("EmbedPanel").GetComponent<EmbedScenePanelController>().CloseEmbed();	
		}
	}
	
	private void HiddenObjectsFound()
	{
	
	}
}
