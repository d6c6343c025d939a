/*
 * Runs the crystal-insertion close-up. Each crystal controller calls CrystalInserted, and once the
 * game state reports every crystal placed, input is blocked, the find-crystals task is completed,
 * the haze animation is queued, the journal is updated and three glows fade in. When the first
 * glow's fade ends, GlowComplete restores input and navigates to the projection room with a fade
 * to black. Navigate repeats the same check without sound, so entering the scene with all crystals
 * placed runs the sequence again.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Plugins;

/// <summary>
/// Summary description for ProjectionRoomCrystalInsertsSceneController
/// </summary>
public class ProjectionRoomCrystalInsertsSceneController : MonoBehaviour
{
    /// <summary>
    /// Glow sprites faded to opaque white once every crystal is in. Only Glow1's tween triggers
    /// navigation.
    /// </summary>
    public GameObject Glow1;
    public GameObject Glow2;
    public GameObject Glow3;
    /// <summary>
    /// Destination scene after the glows. Its HOScene type decides whether the transition gets an
    /// origin.
    /// </summary>
    public GameObject ProjectionRoom;
    public GameObject BackgroundMusic;

	// Use this for initialization
	void Start ()
    {

	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    public void CrystalInserted(bool sfx)
    {
        // Navigate passes false, so re-entering the scene does not replay the placement sound.
        if (sfx) GameManager.Instance.HUD.SoundEffects.Play("ProjectionRoomCrystalInserts_PlaceCrystal");

        // Check for all crystals placed and advance if player has found the three crystals
        if (GameManager.Instance.State.IsProjectionRoomAllCrystalsPlaced)
        {
            GameManager.Instance.HUD.BlockInput();

            // Completing the task only while it is Active keeps a repeat run from completing it
            // again.
            if (GameManager.Instance.State.TaskData[TaskPanelController.Task.C7FindAllCrystals] == GameState.TaskState.Active)
                GameManager.Instance.HUD.TaskPanel.GetComponent<TaskPanelController>().CompleteTask(TaskPanelController.Task.C7FindAllCrystals);

            GameManager.Instance.State.IsProjectionRoomCrystalInsertsHazeAnimationQueued = true;

            transform.parent.GetComponent<HOScene>().AddContentToJournal();

            // Fade in the glows
            HOTween.To(Glow1.GetComponent<tk2dSprite>(), 0.5f, new TweenParms().Prop("color", new Color(1f, 1f, 1f, 1f)).OnComplete(GlowComplete));
            // Glow2 and Glow3 run the same 0.5 s fade without a callback and finish together with
            // Glow1.
            HOTween.To(Glow2.GetComponent<tk2dSprite>(), 0.5f, new TweenParms().Prop("color", new Color(1f, 1f, 1f, 1f)));
            HOTween.To(Glow3.GetComponent<tk2dSprite>(), 0.5f, new TweenParms().Prop("color", new Color(1f, 1f, 1f, 1f)));
        }
    }

    private void Navigate()
    {
        if (BackgroundMusic != null) GameManager.Instance.HUD.SoundEffects.PlayBackgroundMusic(BackgroundMusic.name);

        CrystalInserted(false);
    }

    private void GlowComplete()
    {
        GameManager.Instance.HUD.AllowInput();

        HOScene sceneController = ProjectionRoom.GetComponent<HOScene>();

        NavigationContext context = new NavigationContext();

        // An Embed destination gets the current mouse position as its origin. Fill leaves the
        // origin unset.
        switch (sceneController.TypeOfScene) 
        {
            case HOScene.SceneType.Fill:
                break;

            case HOScene.SceneType.Embed:

                context.Origin = GameManager.Instance.HUD.GetMousePositionAsScreenPosition();

                break;
        }

        context.DestinationScene = sceneController;

        context.TransitionType = NavigationContext.NavigationTransition.FadeToBlack;

        GameManager.Instance.BeginNavigation(context);

        GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
    }

    private void ItemAdded(HUDController.InventoryItem item)
    {
        // When this scene is embedded, receiving the item given for finding all its hidden objects
        // closes the embed panel.
        if (transform.parent.gameObject.GetComponent<HOScene>().TypeOfScene == HOScene.SceneType.Embed &&
            item == transform.parent.gameObject.GetComponent<HOScene>().AllItemsFoundReward)
        {
            transform.parent.FindChild("EmbedPanel").GetComponent<EmbedScenePanelController>().CloseEmbed();
        }
    }

    private void HiddenObjectsFound()
    {
        // -- Do nothing
    }
}
