/*
 * Handles clicks on the closed nightstand drawer. With the knob item selected, a click fits the
 * knob, records it as placed and removes it from the inventory. Otherwise a click opens the secret
 * drawer if the knob is showing, or the normal drawer if not. It records which drawer is open,
 * plays that drawer's sound and hides the closed drawer. Start restores the fitted knob from game
 * state.
 */
using UnityEngine;

public class NightstandClosedDrawerController : MonoBehaviour
{
    public GameObject Knob;
    public GameObject NormalDrawer;
    public GameObject SecretDrawer;

    public NightstandClosedDrawerController()
    {
    }

    // Use this for initialization
    void Start()
    {
        if (GameManager.Instance.State.IsEllysBedroomNightstandKnobPlaced == true)
            Knob.SetActive(true);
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
            // Fitting the knob opens nothing; a later click without the knob selected is what
            // opens a drawer.
            if (GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.Knob)
            {
                Knob.SetActive(true);
                GameManager.Instance.HUD.SoundEffects.Play("EllysBedroomNightstand_TwistKnob");
                GameManager.Instance.State.IsEllysBedroomNightstandKnobPlaced = true;
                GameManager.Instance.HUD.RemoveItemFromInventory(HUDController.InventoryItem.Knob);
            }
            else
            {
                // The visible knob decides which drawer opens, not the game-state flag. Start
                // keeps the two in step by showing the knob whenever the flag is set.
                if (Knob.activeSelf == true)
                {
                    SecretDrawer.SetActive(true);
                    GameManager.Instance.State.EllysBedroomNightstandSecretOpen = true;
                    GameManager.Instance.HUD.SoundEffects.Play("EllysBedroomNightstand_SecretDrawer");
                    gameObject.SetActive(false);
                }
                else
                {
                    NormalDrawer.SetActive(true);
                    GameManager.Instance.State.EllysBedroomNightstandNormalOpen = true;
                    GameManager.Instance.HUD.SoundEffects.Play("EllysBedroomNightstand_NormalDrawer");
                    gameObject.SetActive(false);
                }

                GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
            }
        }
    }
}
