/*
 * Drives the main arena view. It restores objects from saved GameState flags on Start and on each
 * Navigate, and plays a flip-book of boulder rolling frames in Update. PlayBoulderRollingAnimation
 * hides the static boulder and starts the flip-book. Navigate triggers it when the boulder embed
 * left the animation queued, clearing the flag first so the roll runs once. When the last frame is
 * reached, the circular statue is revealed.
 */
using UnityEngine;

public class ArenaSceneController : MonoBehaviour {
	/// <summary>
	/// Frames per second of the rolling flip-book: frame n appears once elapsed time exceeds n / 10
	/// seconds.
	/// </summary>
	private const float FRAME_RATE = 10.0f;
	
	public GameObject Boulder;
	public GameObject CircularStatue;
	
	public GameObject Weight;
	
	public GameObject WaterGlow;
	
	public GameObject WaterNav;
	public GameObject CrystalNav;
	
	public GameObject[] BoulderRollingFrames;
	
	public GameObject BackgroundMusic;
	
	private float elapsedTime = 0.0f;
	private int activeFrame = 0;
	private bool isPlaying = false;
	
	// Use this for initialization
    void Start() {
		// When the scene loads with the boulder already moved, it jumps straight to the end state:
		// the static boulder and the first frame are hidden, and the last frame and the statue are
		// shown.
		if (GameManager.Instance.State.IsArenaBoulderMoved == true) {
			Boulder.SetActive(false);
			CircularStatue.SetActive(true);
			
			BoulderRollingFrames[0].SetActive(false);
			BoulderRollingFrames[BoulderRollingFrames.Length - 1].SetActive(true);
		}
	}
    	
	// Update is called once per frame
	void Update () {
		if (isPlaying == true) {
			int frameCount = BoulderRollingFrames.Length;
			int nextFrame = activeFrame + 1;
			// Example: with activeFrame 2, frame 3 appears once elapsedTime passes 0.3 s. At most
			// one frame advances per Update, so a long frame delay shows later frames late rather
			// than skipping them.
			float nextFrameTime = nextFrame * (1.0f / FRAME_RATE); 
			if (frameCount > nextFrame) {
				elapsedTime = elapsedTime + Time.deltaTime;
				if (elapsedTime > nextFrameTime) {
					BoulderRollingFrames[activeFrame].SetActive(false);
					activeFrame = nextFrame;
					BoulderRollingFrames[activeFrame].SetActive(true);
				}
			} else {
				// Reached once activeFrame is the last index; that frame stays visible and the
				// statue appears.
				isPlaying = false;
				CircularStatue.SetActive(true);
			}
		}
	}
	
	public void PlayBoulderRollingAnimation() {
		GameManager.Instance.State.IsArenaBoulderMoved = true;
		
		Boulder.SetActive(false);
		
		isPlaying = true;
		
		GameManager.Instance.HUD.SoundEffects.Play("Arena_Boulder", false, false, 2.8f);
	}
    
    void Navigate() {
		if (BackgroundMusic != null) {
	        GameManager.Instance.HUD.SoundEffects.PlayBackgroundMusic(BackgroundMusic.name);	
		}
		
		GameManager.Instance.HUD.SoundEffects.Play("Arena_AmbientNoise", true);
		
		if (GameManager.Instance.State.IsArenaBoulderMoved == true) {
			Boulder.SetActive(false);
			CircularStatue.SetActive(true);
		}
		
		if (GameManager.Instance.State.IsArenaWeightMarsTaken == true) {
			Weight.SetActive(false);
		}
		
		if (GameManager.Instance.State.IsArenaWaterWaterPoured == true) {
			WaterGlow.SetActive(true);
			WaterNav.SetActive(false);
		}
		
		if (GameManager.Instance.State.IsArenaSwordCrystalTaken == true) {
			CrystalNav.SetActive(false);
		}
		
		// Cleared before playing so that re-entering the arena does not replay the roll.
		if (GameManager.Instance.State.IsArenaBoulderAnimationQueued == true) {
			GameManager.Instance.State.IsArenaBoulderAnimationQueued = false;
			PlayBoulderRollingAnimation();
		}
		
		// Once the corridor character has been spoken to, entering the arena marks them as
		// departed.
		if (GameManager.Instance.State.IsCorridorThomasSpokenTo == true && GameManager.Instance.State.IsCorridorThomasDeparted == false) {
			GameManager.Instance.State.IsCorridorThomasDeparted = true;
		}
    }
	
    void ItemAdded(HUDController.InventoryItem item) {
       if (this.gameObject.transform.parent.gameObject.GetComponent<HOScene>().TypeOfScene == HOScene.SceneType.Embed) {
            if (item == this.gameObject.transform.parent.gameObject.GetComponent<HOScene>().AllItemsFoundReward) {
                this.gameObject.transform.parent.FindChild("EmbedPanel").GetComponent<EmbedScenePanelController>().CloseEmbed();
            }
       }
    }
	
    void HiddenObjectsFound() {

    }
}
