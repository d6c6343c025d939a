/*
 * Plays the arrival scene outside the office. Navigate starts ambience and, on a first visit,
 * blocks input and shows a movie frame. Update then uses elapsed time to start the man walking at
 * 3 s, drop the frame with a line at 6 s, and at 10 s mark him departed, show the next task,
 * restart the music and unblock input. Clouds scroll and wrap every frame no matter what.
 * ItemAdded closes the embed when the reward item arrives.
 */
using UnityEngine;
using Holoville.HOTween;

public class OfficeOutsideSceneController : MonoBehaviour {
	public GameObject WalkingMan;
	public GameObject LampGlow;
	public GameObject Clouds;
	public GameObject Door;
	public GameObject BackgroundMusic;
	
	/// <summary>
	/// Counts only while the man has not departed; it is never reset, so the timeline plays once
	/// per scene instance.
	/// </summary>
	private float timeElapsed;
	
	private bool isWalking;
	private bool isFrameVisible;
	
	private int lampFlickerCounter;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if (!GameManager.Instance.State.IsOfficeOutstideManDeparted) {
			timeElapsed += Time.deltaTime;
			if (!isWalking && timeElapsed > 3) {
				isWalking = true;
				WalkingMan.GetComponent<tk2dSpriteAnimator>().Play("Walk");
			}
			// isFrameVisible is set only by Navigate, so the frame and the line are skipped if
			// Navigate never ran.
			if (isFrameVisible && timeElapsed > 6) {
				isFrameVisible = false;
				GameManager.Instance.HUD.HideMovieFrame();
				GameManager.Instance.HUD.QueueDialog("Who was that? Why was he staring at Dad's office?");
			}
			// The departed flag stops this block after one pass. AllowInput pairs with the
			// BlockInput in Navigate.
			if (timeElapsed > 10) {
				GameManager.Instance.State.IsOfficeOutstideManDeparted = true;
				GameManager.Instance.HUD.ShowTask(TaskPanelController.Task.C1CollectHenrysItems);
				WalkingMan.SetActive (false);
				if (BackgroundMusic != null) GameManager.Instance.HUD.SoundEffects.PlayBackgroundMusic(BackgroundMusic.name);
				GameManager.Instance.HUD.AllowInput();
			}
		}
		// Clouds drift at 4 units per second. From x = 512 they reach 1536 after (1536 - 512) / 4
		// = 256 s, then jump back to 512.
		Clouds.transform.localPosition += new Vector3(Time.deltaTime * 4, 0, 0);
		if (Clouds.transform.localPosition.x > 1536) {
			Clouds.transform.localPosition = new Vector3(512, 155, 0.85f);
		}
	}

	private void Navigate() {
		// On a first visit this music is stopped right away below, and the 10 s timeline restarts
		// it.
		if (BackgroundMusic != null) GameManager.Instance.HUD.SoundEffects.PlayBackgroundMusic(BackgroundMusic.name);
		if (!GameManager.Instance.State.IsOfficeOutstideManDeparted) {
			GameManager.Instance.HUD.SoundEffects.StopBackgroundMusic();
			GameManager.Instance.HUD.SoundEffects.Play("OfficeOutside_GuardianWalking");
			isFrameVisible = true;
			GameManager.Instance.HUD.ShowMovieFrame(null);
			GameManager.Instance.HUD.BlockInput();
		} else {
			WalkingMan.SetActive(false);
		}
		// The second argument presumably loops these two sounds, and they start on every visit.
		GameManager.Instance.HUD.SoundEffects.Play("OfficeOutside_AmbientNoise", true);
		GameManager.Instance.HUD.SoundEffects.Play("OfficeOutside_TreeSwaying", true);
	}

	/// <summary>
	/// Closes the embed only when this scene is an Embed type and the added item is its
	/// AllItemsFoundReward.
	/// </summary>
	private void ItemAdded(HUDController.InventoryItem item) {
		if (gameObject.transform.parent.gameObject.GetComponent<HOScene>().TypeOfScene == HOScene.SceneType.Embed
		    && item == gameObject.transform.parent.gameObject.GetComponent<HOScene>().AllItemsFoundReward) {
			gameObject.transform.parent.FindChild("EmbedPanel").GetComponent<EmbedScenePanelController>().CloseEmbed();
		}
	}

	private void HiddenObjectsFound() {
		// Nothing to do
	}
}
