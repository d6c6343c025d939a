/*
 * Plays an alpha video as an animation step, blocking HUD input while it runs. The video's start
 * and end callbacks are assigned before Play. The start callback hides the configured objects. The
 * end callback shows the others, restores input, deactivates the video object and reports
 * completion. With no video assigned, it logs an error, restores input and completes at once.
 */
using System.Collections.Generic;
using UnityEngine;

public class HOAnimationAlphaVideo : HOAnimation
{
    [SerializeField]
    private AlphaVideoObject video;

    [SerializeField]
    private List<GameObject> objectsToDisableBeforeVideo = new List<GameObject>();

    [SerializeField]
    private List<GameObject> objectsToEnableAfterVideo = new List<GameObject>();

    public override void Animate()
    {
        GameManager.Instance.HUD.BlockInput();

        if (video != null)
        {
            video.gameObject.SetActive(true);
            // Callbacks are set by assignment, replacing any handlers previously set on the same
            // video.
            video.VideoStarted = OnVideoStarted;
            video.VideoEnded = OnVideoEnded;
            video.Play();
        }
        else
        {
            Debug.LogError("Video missing for HOAnimationAlphaVideo on object \""
                + gameObject.name + "\" in scene \""
                + GameManager.Instance.State.ActiveScene.name + "\"");

            GameManager.Instance.HUD.AllowInput();
            OnAnimationCompleted();
        }
    }
    private void OnVideoStarted(AlphaVideoObject aPlayer)
    {
        Debug.Log("Video started");

        for (int i = 0; i < objectsToDisableBeforeVideo.Count; i++)
        {
            objectsToDisableBeforeVideo[i].SetActive(false);
        }
    }

    private void OnVideoEnded(AlphaVideoObject aPlayer)
    {
        Debug.Log("Video ended");

        for (int i = 0; i < objectsToEnableAfterVideo.Count; i++)
        {
            objectsToEnableAfterVideo[i].SetActive(true);
        }

        GameManager.Instance.HUD.AllowInput();
        video.gameObject.SetActive(false);
        OnAnimationCompleted();
    }
}
