/*
 * Lifts the cliff fog in stages as hidden objects are collected: Update polls the parent scene's
 * count every frame and fades one more fog frame at each threshold. Once the all-items reward
 * arrives, ItemAdded marks the fog lifted and FogLiftingComplete navigates to the Atlantis city
 * reveal. Start builds the staggered fog sequence and the pulsing beam tweens. Navigate restores
 * rope, rock, task and music state from GameManager.Instance.State on each visit.
 */
using UnityEngine;
using System.Collections.Generic;
using Holoville.HOTween;
using Holoville.HOTween.Plugins;

public class CliffSceneController : MonoBehaviour {

	public GameObject [] FogLiftingFrames;
	public GameObject Rope;
	public GameObject Rock;
	public GameObject BackgroundMusic;
	public GameObject AtlantisCityReveal;
	public GameObject Beam;
	public GameObject BeamGlow;

	private Sequence fogLiftingSequence;
	private int numFrames;
	/// <summary>
	/// One flag per fog frame, filled in Start, recording whether that frame's fade has begun so it
	/// starts only once.
	/// </summary>
	private List<bool> m_beganLiftingFogFrame = new List<bool>();

	// Use this for initialization
	void Start () {
		
		SequenceParms seqParms = new SequenceParms();
		seqParms.AutoKill(true);
		seqParms.OnComplete(FogLiftingComplete);
		fogLiftingSequence = new Sequence(seqParms);

		for (int i = 0; i < FogLiftingFrames.Length; i++)
		{
			m_beganLiftingFogFrame.Add (false);
			// Frame i is placed at i seconds, so with 8 frames the one-second fades overlap end to
			// start and finish at 8 s, when FogLiftingComplete is called.
			fogLiftingSequence.Insert (i * 1.0f, HOTween.To(FogLiftingFrames[i].GetComponent<tk2dSprite>(), 1.0f, new TweenParms().Prop("color", Color.clear)));
		}
		
		// A relative localScale tween that widens the beam by 0.1 on x every 0.25 s and shrinks it
		// back, forever. The glow uses the opposite sign so it narrows while the beam widens.
		HOTween.To(Beam.transform, 0.25f, new TweenParms().Prop("localScale", new Vector3(0.1f, 0, 0), true).Loops(-1, LoopType.Yoyo));
		HOTween.To(BeamGlow.transform, 0.25f, new TweenParms().Prop("localScale", new Vector3(-0.1f, 0, 0), true).Loops(-1, LoopType.Yoyo));
	}
	
	// Update is called once per frame
	void Update () {
		
		int itemsCollected = transform.parent.GetComponent<HOScene>().GetNumItemsCollected();
		LiftFog (itemsCollected);
	}

	private bool LiftFogFrame(int itemsCollected, int minNeeded, int frameIndex)
	{
		// Returns whether the threshold is met even when the fade already began, which lets
		// LiftFog move on to later frames.
		bool hasItems = (itemsCollected >= minNeeded);
		if (hasItems && !m_beganLiftingFogFrame[frameIndex])
		{
			m_beganLiftingFogFrame[frameIndex] = true;
			HOTween.To (FogLiftingFrames[frameIndex].GetComponent<tk2dSprite>(), 1.0f, new TweenParms().Prop("color", new Color(1.0f, 1.0f, 1.0f, 0.0f)));
		}
		return hasItems;
	}

	/// <summary>
	/// Thresholds 2, 4, 6, 7, 8, 9, 11 and 12 map to frames 0–7. The first unmet threshold ends the
	/// chain; for example, 7 items start frames 0–3 and stop at frame 4, which needs 8.
	/// FogLiftingFrames needs at least 8 entries.
	/// </summary>
	private void LiftFog (int itemsCollected)
	{
		if (!LiftFogFrame(itemsCollected, 2, 0)) return;
		if (!LiftFogFrame(itemsCollected, 4, 1)) return;
		if (!LiftFogFrame(itemsCollected, 6, 2)) return;
		if (!LiftFogFrame(itemsCollected, 7, 3)) return;
		if (!LiftFogFrame(itemsCollected, 8, 4)) return;
		if (!LiftFogFrame(itemsCollected, 9, 5)) return;
		if (!LiftFogFrame(itemsCollected, 11, 6)) return;
		if (!LiftFogFrame(itemsCollected, 12, 7)) return;
	}
	
	private void FogLiftingComplete() {
		// The camera is found by an absolute path from the hierarchy root, and the navigation is
		// skipped while a transition is running.
		TransitionCameraController transitionCamera = gameObject.transform.Find ("/TransitionCamera").GetComponent<TransitionCameraController> ();
		if (!transitionCamera.IsTransitioning) {
		
			GameManager.Instance.HUD.NavTooltipPanel.GetComponent<NavTooltipPanelController> ().Cancel ();
			
			HOScene destinationScene = AtlantisCityReveal.GetComponent<HOScene> ();
			NavigationContext context = new NavigationContext ();
			// Only an embed destination needs an origin, taken from the current mouse position; a
			// fill destination leaves it unset.
			switch (destinationScene.TypeOfScene) {
			case HOScene.SceneType.Fill:
				break;
			case HOScene.SceneType.Embed:
				context.Origin = GameManager.Instance.HUD.GetMousePositionAsScreenPosition ();
				break;
			}
			context.DestinationScene = destinationScene;
			context.TransitionType = NavigationContext.NavigationTransition.None;
			GameManager.Instance.BeginNavigation (context);
			GameManager.Instance.SetActiveCursor (GameManager.CursorType.Default);
		}
	}

	private void Navigate()
	{
		if (BackgroundMusic != null)
		{
			GameManager.Instance.HUD.SoundEffects.PlayBackgroundMusic(BackgroundMusic.name);
		}
		
		GameManager.Instance.HUD.SoundEffects.Play("Cliff_AmbientNoise", true);
		
		// The explore-city task is shown only once, after the fog is lifted and the reveal has
		// played, while it is still unassigned.
		if (GameManager.Instance.State.IsCliffFogLifted &&
		    GameManager.Instance.State.IsCliffCityRevealPlayed && GameManager.Instance.State.TaskData[TaskPanelController.Task.C7ExploreTheCity] == GameState.TaskState.Unassigned)
		{
			GameManager.Instance.HUD.ShowTask(TaskPanelController.Task.C7ExploreTheCity);
		}
		
		// Scene state
		if (GameManager.Instance.State.IsCliffRockRopePlaced)
		{
			Rope.SetActive (true);
			Rock.SetActive (false);
		}
		
		// @KLUDGE - move Thomas to the city cliff
		if (GameManager.Instance.State.IsCorridorThomasSpokenTo &&
		    !GameManager.Instance.State.IsCorridorThomasDeparted)
		{
			// Marks Thomas as departed once he has been spoken to, which the corridor scenes read
			// to hide him.
			GameManager.Instance.State.IsCorridorThomasDeparted = true;
		}
	}

	private void ItemAdded(HUDController.InventoryItem item) {
		// The IsCliffFogLifted check makes the reward trigger the reveal navigation only once.
		if (item == gameObject.transform.parent.gameObject.GetComponent<HOScene>().AllItemsFoundReward &&
		    !GameManager.Instance.State.IsCliffFogLifted)
		{
			GameManager.Instance.State.IsCliffFogLifted = true;
			FogLiftingComplete();
		}
	}
	
	private void HiddenObjectsFound() {
	}
}
