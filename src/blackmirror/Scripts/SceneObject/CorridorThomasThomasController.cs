/*
 * Lets the player talk to Thomas once. The first click marks him as spoken to and plays the intro
 * video, and later clicks only queue a line. Callbacks on the video's start and end make the
 * animated Thomas sprite fully transparent during playback, then restore it to white.
 */
using UnityEngine;

public class CorridorThomasThomasController : MonoBehaviour
{
    public GameObject ThomasIntro;

    public GameObject ThomasAnimated;

    /// <summary>
    /// True only between the intro video's start and end callbacks.
    /// </summary>
    private bool isCutscenePlaying;

    public CorridorThomasThomasController()
    {
    }

    private void Start()
    {
        // The callbacks are attached before the intro object is deactivated, so they are in place
        // when a click reactivates it and calls Play.
        ThomasIntro.GetComponent<AlphaVideoObject>().VideoStarted = new System.Action<AlphaVideoObject>(ThomasIntroVideoStarted);
        ThomasIntro.GetComponent<AlphaVideoObject>().VideoEnded = new System.Action<AlphaVideoObject>(ThomasIntroVideoEnded);
        ThomasIntro.SetActive(false);
    }

    private void Update()
    {
    }

    private void ThomasIntroVideoStarted(AlphaVideoObject a)
    {
        isCutscenePlaying = true;
        ThomasAnimated.GetComponent<tk2dSprite>().color = Color.clear;
    }

    private void ThomasIntroVideoEnded(AlphaVideoObject a)
    {
        isCutscenePlaying = false;
        ThomasAnimated.GetComponent<tk2dSprite>().color = Color.white;
    }

    private void OnMouseEnter()
    {
        GameManager.Instance.SetActiveCursor(GameManager.CursorType.Speech);
    }

    private void OnMouseExit()
    {
        GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
    }

    private void OnMouseUpAsButton()
    {
        GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
        if (!GameManager.Instance.State.IsCorridorThomasSpokenTo)
        {
            // The flag is set before playback starts, so a second click during or after the video
            // reaches the dialog branch instead of replaying it.
            GameManager.Instance.State.IsCorridorThomasSpokenTo = true;
            ThomasIntro.SetActive(true);
            ThomasIntro.GetComponent<AlphaVideoObject>().Play();
            return;
        }
        GameManager.Instance.HUD.QueueDialog("I think that I should leave Thomas alone for now.");
    }
}
