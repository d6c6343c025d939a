/*
 * Turns taking the nightstand necklace into a cutscene. A click marks the necklace as taken,
 * raises the lucky-necklace cutscene flag and navigates to the LuckyNecklaceCutscene scene with a
 * fade from black. The bedroom and nightstand scene controllers check that flag in Navigate, and
 * the nightstand controller clears it.
 */
using UnityEngine;

public class NightstandNecklaceController : MonoBehaviour
{
    public GameObject LuckyNecklaceCutscene;

    public NightstandNecklaceController()
    {

    }

    // Use this for initialization
    void Start()
    {
        // The necklace stays active while the cutscene flag is still set. For example, taken =
        // true with flag = true keeps it visible until the nightstand scene clears the flag.
        if (GameManager.Instance.State.IsEllysBedroomNightstandNecklaceTaken == true
            && GameManager.Instance.State.IsEllysBedroomLuckyNecklaceCutsceneTransitionActive == false)
            gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Handle the mouse enter events for cursor management.
    /// </summary>
    void OnMouseEnter()
    {
        // Checking the taken flag stops the hand cursor, and the click below, from acting on a
        // necklace that stays visible after being taken.
        if (GameManager.Instance.HUD.IsInputOverGUI == false && GameManager.Instance.State.IsEllysBedroomNightstandNecklaceTaken == false)
        {
            GameManager.Instance.SetActiveCursor(GameManager.CursorType.Hand);
        }
    }

    void OnMouseExit()
    {
        if (GameManager.Instance.HUD.IsInputOverGUI == false)
        {
            GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
        }
    }

    void OnMouseUpAsButton()
    {
        if (GameManager.Instance.HUD.IsInputOverGUI == false && GameManager.Instance.State.IsEllysBedroomNightstandNecklaceTaken == false)
        {
            GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
            GameManager.Instance.State.IsEllysBedroomNightstandNecklaceTaken = true;
            GameManager.Instance.State.IsEllysBedroomLuckyNecklaceCutsceneTransitionActive = true;

            HOScene destination = LuckyNecklaceCutscene.GetComponent<HOScene>();

            //packaging the data for navigation
            NavigationContext context = new NavigationContext();
            context.DestinationScene = destination;
            context.TransitionType = NavigationContext.NavigationTransition.FadeFromBlack;

            //Begin the navigation process
            GameManager.Instance.BeginNavigation(context);
            GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
        }
    }
}
