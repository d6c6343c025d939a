/*
 * Holds the data for one navigation request (destination scene, transition type, origin point and
 * duration), which callers fill in and pass to GameManager.BeginNavigation.
 */
using UnityEngine;

public class NavigationContext
{
    public enum NavigationTransition
    {
        None,
        Fade,
        Bounce,
        FadeToBlack,
        FadeFromBlack
    }

    public bool IsNavigating = false;
    public HOScene DestinationScene = null;
    public NavigationTransition TransitionType = NavigationTransition.None;
    public Vector3 Origin = new Vector3();
    /// <summary>
    /// Neither constructor sets this, so it stays 0.5 unless assigned.
    /// </summary>
    public float TransitionTime = 0.5f;

    public NavigationContext()
    {
        // Do nothing
    }

    public NavigationContext(bool isNavigating, bool isCaptureNeeded, HOScene destinationScene, ScreenCaptureController captureController, NavigationTransition transitionType, Vector3 origin)
    {
        IsNavigating = isNavigating;
        DestinationScene = destinationScene;
        TransitionType = transitionType;
        Origin = origin;
    }
}
