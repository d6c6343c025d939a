/*
 * Plays a one-time talk with Henry. The first click plays the HenrySpeech alpha video. Its start
 * callback hides this sprite, and its end callback gives the underground room hidden objects,
 * navigates there with no transition and disables this object. Start wires both callbacks and
 * hides the video until a click activates it.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Plugins;

/// <summary>
/// Summary description for UndergroundRoomBackHenryController
/// </summary>
public class UndergroundRoomBackHenryController : MonoBehaviour
{
    public GameObject HenrySpeech;
    public GameObject UndergroundRoom;

    /// <summary>
    /// Set true while the speech video runs and false once it ends.
    /// </summary>
    private bool isCutscenePlaying;

    // Use this for initialization
    void Start()
    {
        HenrySpeech.GetComponent<AlphaVideoObject>().VideoStarted = HenrySpeechVideoStarted;

        HenrySpeech.GetComponent<AlphaVideoObject>().VideoEnded = HenrySpeechVideoEnded;

        HenrySpeech.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {

    }

    // -- Delegate functions

    private void HenrySpeechVideoStarted(AlphaVideoObject a)
    {
        isCutscenePlaying = true;
        // Clearing the color hides Henry's sprite while the video plays. The object stays active
        // until the video ends.
        gameObject.GetComponent<tk2dSprite>().color = Color.clear;
    }

    private void HenrySpeechVideoEnded(AlphaVideoObject a)
    {
        // HasHiddenObjects is set before BeginNavigation, so the destination already has it when
        // navigation starts.
        UndergroundRoom.GetComponent<HOScene>().HasHiddenObjects = true;
        isCutscenePlaying = false;

        HOScene sceneController = UndergroundRoom.GetComponent<HOScene>();

        NavigationContext context = new NavigationContext();

        switch (sceneController.TypeOfScene)
        {
            case HOScene.SceneType.Fill:
                break;

            case HOScene.SceneType.Embed:

                context.Origin = GameManager.Instance.HUD.GetMousePositionAsScreenPosition();

                break;
        }

        context.DestinationScene = sceneController;

        context.TransitionType = NavigationContext.NavigationTransition.None;

        GameManager.Instance.BeginNavigation(context);

        GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);

        gameObject.SetActive(false);
    }

    // -- Input functions
    void OnMouseEnter()
    {
        GameManager.Instance.SetActiveCursor(GameManager.CursorType.Speech);
    }

    void OnMouseExit()
    {
        GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
    }

    void OnMouseUpAsButton()
    {
        GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);

        // The state flag lets the speech play only once. Later clicks just reset the cursor.
        if (GameManager.Instance.State.IsUndergroundRoomBackHenrySpokenTo == false)
        {
            GameManager.Instance.State.IsUndergroundRoomBackHenrySpokenTo = true;

            HenrySpeech.SetActive(true);

            HenrySpeech.GetComponent<AlphaVideoObject>().Play();
        }
    }
}
