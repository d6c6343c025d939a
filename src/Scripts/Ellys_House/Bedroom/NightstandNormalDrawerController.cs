/*
 * Closes the open normal drawer when clicked. It plays the drawer sound, deactivates its parent
 * object, records the normal drawer as closed in game state and shows the closed drawer again,
 * whose controller can then open either drawer.
 */
using UnityEngine;

public class NightstandNormalDrawerController : MonoBehaviour
{
    public GameObject ClosedDrawer;

    public NightstandNormalDrawerController()
    {
    }

    // Use this for initialization
    void Start()
    {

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
        if (GameManager.Instance.HUD.IsInputOverGUI == false)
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
        if (GameManager.Instance.HUD.IsInputOverGUI == false)
        {
            GameManager.Instance.HUD.SoundEffects.Play("EllysBedroomNightstand_NormalDrawer");
            // The parent is deactivated, hiding this object with it, yet the rest of this handler
            // still runs.
            gameObject.transform.parent.gameObject.SetActive(false);
            GameManager.Instance.State.EllysBedroomNightstandNormalOpen = false;
            GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
            ClosedDrawer.SetActive(true);
        }
    }
}
