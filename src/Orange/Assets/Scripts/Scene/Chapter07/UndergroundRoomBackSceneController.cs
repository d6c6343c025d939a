/*
 * Chooses which characters and props the back of the underground room shows, from three progress
 * flags, each time Navigate runs. Before all crystals are placed, no branch matches and the scene
 * keeps its authored layout. After that it moves in stages: first Ahmed and Adena, then the rubble
 * with Henry and a new escape task, then the rubble alone with the hidden-object search switched
 * on.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Plugins;

/// <summary>
/// Summary description for UndergroundRoomBackSceneController
/// </summary>
public class UndergroundRoomBackSceneController : MonoBehaviour
{
    public GameObject Rubble;
    public GameObject Ahmed;
    public GameObject Adena;
    public GameObject DiscussionHall;
    public GameObject Henry;
    public GameObject BackgroundMusic;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    private void Navigate()
    {
        if (BackgroundMusic != null) GameManager.Instance.HUD.SoundEffects.PlayBackgroundMusic(BackgroundMusic.name);

        // Crystals placed and nobody spoken to: Ahmed and Adena are shown and the rubble is
        // hidden.
        if (!GameManager.Instance.State.IsUndergroundRoomBackAhmedSpokenTo &&
            GameManager.Instance.State.IsProjectionRoomAllCrystalsPlaced &&
            !GameManager.Instance.State.IsUndergroundRoomBackHenrySpokenTo)
        {
            Ahmed.SetActive(true);
            Adena.SetActive(true);
            Rubble.SetActive(false);
            DiscussionHall.SetActive(false);
            Henry.SetActive(false);
        }
        else if (GameManager.Instance.State.IsUndergroundRoomBackAhmedSpokenTo &&
                GameManager.Instance.State.IsProjectionRoomAllCrystalsPlaced &&
                !GameManager.Instance.State.IsUndergroundRoomBackHenrySpokenTo)
        {
            Rubble.SetActive(true);
            Ahmed.SetActive(false);
            Adena.SetActive(false);
            DiscussionHall.SetActive(false);
            Henry.SetActive(true);

            // The journal entry and the escape task appear only while the task is still
            // Unassigned.
            if (GameManager.Instance.State.TaskData[TaskPanelController.Task.C7FindAWayToEscape] == GameState.TaskState.Unassigned)
            {
                transform.parent.GetComponent<HOScene>().AddContentToJournal();
                GameManager.Instance.HUD.ShowTask(TaskPanelController.Task.C7FindAWayToEscape);
            }
        }
        else if (GameManager.Instance.State.IsUndergroundRoomBackAhmedSpokenTo &&
                GameManager.Instance.State.IsProjectionRoomAllCrystalsPlaced &&
                GameManager.Instance.State.IsUndergroundRoomBackHenrySpokenTo)
        {
            // Both conversations done: only the rubble remains. Henry spoken to without Ahmed
            // matches no branch and leaves the scene unchanged.
            Rubble.SetActive(true);
            Ahmed.SetActive(false);
            Adena.SetActive(false);
            DiscussionHall.SetActive(false);
            Henry.SetActive(false);

            HOScene sceneController = transform.parent.GetComponent<HOScene>();
            // The scene is switched to an immediate hidden-object scene before PopulateFinder,
            // which runs last.
            sceneController.IsDeferred = false;
            sceneController.HasHiddenObjects = true;
            sceneController.PopulateFinder();
        }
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
