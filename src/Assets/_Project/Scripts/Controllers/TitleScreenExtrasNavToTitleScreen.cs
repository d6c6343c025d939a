/*
 * Works as a back button from the extras room to the title screen. Hovering shows the
 * down-navigation cursor. Clicking restarts the main theme, reactivates the title screen and
 * profile panel, and hides this object's parent.
 */
using UnityEngine;

public class TitleScreenExtrasNavToTitleScreen : MonoBehaviour
{
    public GameObject TitleScreen;
    public GameObject ProfilePanel;

    void Start()
    {

    }

    void Update()
    {

    }

    void OnMouseEnter()
    {
        //Swap to our new cursor
        GameManager.Instance.SetActiveCursor(GameManager.CursorType.NavigationDown);
    }

    void OnMouseExit()
    {
        //Reset back to default cursor
        GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
    }

    void OnMouseUpAsButton()
    {
        //Reset back to default cursor
        GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);

            // The theme is stopped, then played again. Both calls look up an object named
            // SoundEffects, which must carry a SoundEffectsController.
            GameObject.Find("SoundEffects").GetComponent<SoundEffectsController>().Stop("MainTheme");
            GameObject.Find("SoundEffects").GetComponent<SoundEffectsController>().PlayBackgroundMusic("MainTheme");
        TitleScreen.SetActive(true);
        ProfilePanel.SetActive(true);
        // This runs last because it also deactivates this object, which then gets no mouse events
        // until it is shown again.
        this.gameObject.transform.parent.gameObject.SetActive(false);
    }
}
