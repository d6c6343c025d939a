/*
 * Drives the bathroom scene. On Navigate it starts music and ambient sound, drains the sink,
 * disables the sink and cabinet colliders as the game state requires, and may queue a jump to
 * PostDockScene. Update polls each frame for two things: the queued jump, which waits until the
 * transition camera stops, and the step-8 tutorial, which is shown once after the transition ends.
 * Navigate blocks input for that tutorial step, and the tutorial branch in Update allows input
 * again.
 */
using UnityEngine;

public class BathroomSceneController : MonoBehaviour {
	public GameObject SinkWater;
	public GameObject PostDockScene;
	public GameObject BackgroundMusic;
	
	/// <summary>
	/// Set in Navigate when the medicine-cabinet navigation was queued in State, and cleared by
	/// CheckForNav once the jump starts.
	/// </summary>
	private bool isNavQueued;
	private TransitionCameraController TransitionCamera;
	
	/// <summary>
	/// Makes RunTutorial8 run only once for this controller, even though Update keeps meeting the
	/// same condition on later frames.
	/// </summary>
	private bool isTuturialDisplayed;

	// Use this for initialization
	void Start () {
		TransitionCamera = transform.Find("/TransitionCamera").GetComponent<TransitionCameraController>();
	}
	
	// Update is called once per frame
	void Update () {
		if (isNavQueued) {
			CheckForNav ();
		}
		
		if (GameManager.Instance.State.IsTutorialActive && !GameManager.Instance.State.IsTutorialStep8Complete && !isTuturialDisplayed
		    && !TransitionCamera.IsTransitioning) {
			isTuturialDisplayed = true;
			GameManager.Instance.HUD.TutorialPanel.GetComponent<TutorialPanelController>().RunTutorial8();
			GameManager.Instance.HUD.AllowInput ();
		}
	}
	
	private void CheckForNav() {
		// While the camera is still transitioning nothing happens, the queue stays set and Update
		// retries next frame. Clearing both the local flag and the State flag stops the jump from
		// firing again.
		if (!TransitionCamera.IsTransitioning) {
			GameManager.Instance.State.IsIntroductionRestaurantMeetingComplete = true;
			isNavQueued = false;
			GameManager.Instance.State.IsIntroductionMedicineCabinetQueued = false;
			NavigationContext navParms = new NavigationContext();
			navParms.DestinationScene = PostDockScene.GetComponent<HOScene>();
			navParms.TransitionType = NavigationContext.NavigationTransition.None;
			GameManager.Instance.HUD.TaskPanel.GetComponent<TaskPanelController>().ShowText ("Present time...");
			GameManager.Instance.HUD.FadeFromBlack(1f, 4f);
			GameManager.Instance.BeginNavigation(navParms);
			
			GameManager.Instance.HUD.SoundEffects.Play("Bathroom_OpenCabinet");
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
		}
	}
	
	private void Navigate() {
		if (BackgroundMusic != null) {
			GameManager.Instance.HUD.SoundEffects.PlayBackgroundMusic(BackgroundMusic.name);
		}
		
		if (GameManager.Instance.State.IsTutorialActive && !GameManager.Instance.State.IsTutorialStep8Complete) {
			GameManager.Instance.HUD.BlockInput();
		}
		
		if (GameManager.Instance.State.IsIntroductionBathroomSinkPlugComplete) {
			SinkWater.SetActive(false);
		}

		if (GameManager.Instance.State.IsIntroductionBathroomSinkPickTaken) {
			transform.parent.FindChild("Sink").gameObject.collider.enabled = false;
		}
		
		if (GameManager.Instance.State.IsIntroductionMedicineCabinetComplete) {
			transform.parent.FindChild("MedicineCabinet").gameObject.collider.enabled = false;
		}
		
		if (GameManager.Instance.State.IsIntroductionMedicineCabinetQueued) {
			isNavQueued = true;
		}
		
		// Play Sink Sound
		GameManager.Instance.HUD.SoundEffects.Play("Bathroom_AmbientNoise", true);
	}
	
	private void ItemAdded(HUDController.InventoryItem item) {
		
	}
	
	private void HiddenObjectsFound() {
		
	}
}
