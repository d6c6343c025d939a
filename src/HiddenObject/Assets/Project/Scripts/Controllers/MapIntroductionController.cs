/*
 * Rebuilds the introduction map's room sprites and player marker from GameState on each UpdateMap
 * call. It hides all eight room sprites, then works out each room's exploration state from game
 * flags and writes it back into GameState, so the switches below read the values just written. The
 * player marker moves to the room that matches the active scene. An activity sprite is shown for a
 * room when any of its scenes under FillScenes or EmbedScenes reports an available activity,
 * unless that room is locked.
 */
using UnityEngine;
using System.Collections.Generic;

public class MapIntroductionController : MapController
{
    /// <summary>
    /// Each room has four sprites: one of the first three shows its exploration state, and the
    /// Activity sprite is shown independently of them.
    /// </summary>
    public UISprite RoomBasementExplored;
    public UISprite RoomBasementLocked;
    public UISprite RoomBasementUnexplored;
    public UISprite RoomBasementActivity;

    public UISprite RoomBathroomExplored;
    public UISprite RoomBathroomLocked;
    public UISprite RoomBathroomUnexplored;
    public UISprite RoomBathroomActivity;

    public UISprite PlayerMarker;

    private void Start()
    {
    }

    private void Update()
    {
    }

    /// <summary>
    /// Hides every room sprite so UpdateMap only has to switch on the ones that apply; without
    /// this, sprites from an earlier call would stay visible.
    /// </summary>
    private void ResetMapState()
    {
        RoomBasementLocked.gameObject.SetActive(false);
        RoomBasementUnexplored.gameObject.SetActive(false);
        RoomBasementExplored.gameObject.SetActive(false);
        RoomBasementActivity.gameObject.SetActive(false);

        RoomBathroomLocked.gameObject.SetActive(false);
        RoomBathroomUnexplored.gameObject.SetActive(false);
        RoomBathroomExplored.gameObject.SetActive(false);
        RoomBathroomActivity.gameObject.SetActive(false);
    }

    public override void UpdateMap()
    {
        // Must run first, because everything below only ever activates sprites.
        ResetMapState();

        // Basement
        if (GameManager.Instance.State.IsIntroductionBasementLockOpened)
        {
            // The basement counts as explored (1) once its lock is opened, otherwise unexplored
            // (0), overwriting the stored value.
            GameManager.Instance.State.IntroductionBasementExplorationState = 1;
        }
        else
        {
            GameManager.Instance.State.IntroductionBasementExplorationState = 0;
        }

        // Bathroom
        if (GameManager.Instance.State.IsIntroductionBathroomSinkPickTaken && GameManager.Instance.State.IsIntroductionMedicineCabinetComplete)
        {
            // Both the sink pick and the completed medicine cabinet are needed for explored; if
            // either is missing the state is 0.
            GameManager.Instance.State.IntroductionBathroomExplorationState = 1;
        }
        else
        {
            GameManager.Instance.State.IntroductionBathroomExplorationState = 0;
        }

        // Room Exploration Markers
        switch (GameManager.Instance.State.IntroductionBasementExplorationState)
        {
            // -1 shows the locked sprite, 0 unexplored, 1 explored; any other value leaves all
            // three hidden.
            case -1:
                RoomBasementLocked.gameObject.SetActive(true);
                break;
            case 0:
                RoomBasementUnexplored.gameObject.SetActive(true);
                break;
            case 1:
                RoomBasementExplored.gameObject.SetActive(true);
                break;
            default:
                break;
        }

        switch (GameManager.Instance.State.IntroductionBathroomExplorationState)
        {
            case -1:
                RoomBathroomLocked.gameObject.SetActive(true);
                break;
            case 0:
                RoomBathroomUnexplored.gameObject.SetActive(true);
                break;
            case 1:
                RoomBathroomExplored.gameObject.SetActive(true);
                break;
            default:
                break;
        }

        // Player Marker
        switch (GameManager.Instance.State.ActiveScene.GetComponent<HOScene>().SceneName)
        {
            case "Basement":
            case "BasementDoor":
            case "BasementWindow":
                // The marker takes the local position of the room's container, the parent of its
                // Explored sprite.
                PlayerMarker.transform.localPosition = RoomBasementExplored.gameObject.transform.parent.localPosition;
                break;
            case "Bathroom":
            case "BathroomMedicineCabinet":
            case "BathroomSink":
            // Dock scenes put the marker on the bathroom room.
            case "Dock":
            case "DockWithWorker":
                PlayerMarker.transform.localPosition = RoomBathroomExplored.gameObject.transform.parent.localPosition;
                break;
            default:
                // An unknown scene name leaves the marker wherever the previous call put it.
                Debug.LogError("Unrecognized scene: \"" + GameManager.Instance.State.ActiveScene.GetComponent<HOScene>().SceneName + "\"");
                break;
        }

        // Room Activity Markers
        List<HOScene> activitySceneList = new List<HOScene>();
        // Passing true includes inactive scenes, so activity is found in rooms the player is not
        // in; both named objects must exist, or Find returns null and this call fails.
        activitySceneList.AddRange(GameObject.Find("FillScenes").GetComponentsInChildren<HOScene>(true));
        activitySceneList.AddRange(GameObject.Find("EmbedScenes").GetComponentsInChildren<HOScene>(true));
        // Set a marker as active for any scene that has an available activity
        foreach (HOScene curScene in activitySceneList)
        {
            if (curScene.HasAvailableActivity())
            {
                // Matches on the GameObject name, not on SceneName as the player marker does, so
                // scene objects must carry these exact names.
                switch (curScene.name)
                {
                    case "Basement":
                    case "BasementDoor":
                    case "BasementWindow":
                        // A locked room gets no activity marker, even if one of its scenes has an
                        // activity.
                        if (GameManager.Instance.State.IntroductionBasementExplorationState != -1)
                        {
                            RoomBasementActivity.gameObject.SetActive(true);
                        }
                        break;
                    case "Bathroom":
                    case "BathroomMedicineCabinet":
                    case "BathroomSink":
                        if (GameManager.Instance.State.IntroductionBathroomExplorationState != -1)
                        {
                            RoomBathroomActivity.gameObject.SetActive(true);
                        }
                        break;
                    case "Dock":
                    case "DockWithWorker":
                        // No exploration, so there's no Exploration markers.
                        break;
                    default:
                        Debug.LogError("Unrecognized scene: \"" + curScene.name + "\"");
                        break;
                }
            }
        }
    }
}
