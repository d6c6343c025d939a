/*
 * Handles the left temple statue, which accepts the sword and the shield. Hovering with no item
 * shows the magnifier, and clicking with no item gives a hint that depends on how many tools are
 * placed. Clicking with the sword or shield places it and removes it from the inventory, and other
 * items are returned. Everything stops once both are placed.
 */
using UnityEngine;
using Holoville.HOTween;

public class TempleFrontLeftStatueController : MonoBehaviour
{
    void Update()
    {

    }
    void OnMouseEnter()
    {

        if (enabled)
        {
            // The magnifier only shows outside GUI, before the statue is finished, and with empty
            // hands.
            if (!GameManager.Instance.HUD.IsInputOverGUI
                && !GameManager.Instance.State.BothSwordAndShieldPlacedInStatue
                && GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None)
            {
                GameManager.Instance.SetActiveCursor(GameManager.CursorType.Magnifier);
            }
        }
    }

    void OnMouseExit()
    {

        // These are the same conditions as on enter, so the cursor is not reset while an item is
        // held or after the statue is finished.
        if (enabled 
            && !GameManager.Instance.HUD.IsInputOverGUI
            && !GameManager.Instance.State.BothSwordAndShieldPlacedInStatue
            && GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None)
        {
            GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
        }
    }

    void OnMouseUpAsButton()
    {

        if (enabled)
        {
            // Once both tools are placed, clicks do nothing at all.
            if (!GameManager.Instance.HUD.IsInputOverGUI && !GameManager.Instance.State.BothSwordAndShieldPlacedInStatue)
            {
                // The cursor is reset before branching, so every outcome below starts from the
                // default cursor.
                GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
                if (GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None)
                {
                    // The hint changes after the first tool is placed.
                    if (GameManager.Instance.State.EitherSwordOrShieldPlacedInStatue)
                    {
                        GameManager.Instance.HUD.QueueDialog("He's probably still unhappy...he's still missing something.");
                    }
                    else
                    {
                        GameManager.Instance.HUD.QueueDialog("He must be jealous, his partner has all the tools.");
                    }
                }
                else if (GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.Shield)
                {
                    GameManager.Instance.HUD.SoundEffects.Play("Place Shield");
                    // Only the shield flag is set here. The "either" and "both" values read above
                    // are not set in this file.
                    GameManager.Instance.State.ShieldPlacedInStatue = true;
                    GameManager.Instance.HUD.QueueDialog("Something moved at the other statue.");
                    GameManager.Instance.HUD.RemoveItemFromInventory(HUDController.InventoryItem.Shield);
                }
                else if (GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.Sword)
                {
                    GameManager.Instance.HUD.SoundEffects.Play("Pyramid Room Wall");
                    // The sword uses a different sound from the shield, but the same dialog line
                    // and inventory removal.
                    GameManager.Instance.State.SwordPlacedInStatue = true;
                    GameManager.Instance.HUD.QueueDialog("Something moved at the other statue.");
                    GameManager.Instance.HUD.RemoveItemFromInventory(HUDController.InventoryItem.Sword);
                }
                else
                {
                    GameManager.Instance.HUD.QueueDialog("I don't think I can use that on this.");
                    // Any other item is handed back to the inventory after the dialog line.
                    GameManager.Instance.HUD.ReturnSelectedItem();
                }
            }
        }
    }
}
