/*
 * Handles clicks on one of the two empty slots on the secret door, and IsCorrectTile decides the
 * outcome. On the correct slot, PuzzlePiece11 is placed, recorded and removed from the inventory,
 * the sibling Background's puzzle is activated and both slots are disabled. On the other slot the
 * piece is refused and handed back.
 */
using UnityEngine;

/// <summary>
/// Summary description for UndergroundRoomFrontSecretDoorEmptySlotController
/// </summary>
public class UndergroundRoomFrontSecretDoorEmptySlotController : MonoBehaviour
{
    /// <summary>
    /// Set per slot. Only a slot with it true accepts the piece.
    /// </summary>
    public bool IsCorrectTile;
    /// <summary>
    /// The paired slot, disabled together with this one once the piece is in.
    /// </summary>
    public GameObject OtherSlot;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnMouseEnter()
    {
        GameManager.Instance.SetActiveCursor(GameManager.CursorType.Hand);
    }

    void OnMouseExit()
    {
        GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
    }

    void OnMouseUpAsButton()
    {
        GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);

        if (IsCorrectTile)
        {
            if (GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.PuzzlePiece11)
            {
                GameManager.Instance.State.IsUndergroundRoomFrontSecretDoorPuzzlePiecePlaced = true;

                GameManager.Instance.HUD.RemoveItemFromInventory(HUDController.InventoryItem.PuzzlePiece11);

                transform.parent.FindChild("Background").gameObject.GetComponent<UndergroundRoomFrontSecretDoorSceneController>().ActivatePuzzle();

                // Disable other/this slot
                OtherSlot.SetActive(false);
                gameObject.SetActive(false);
            }
            else if (GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None)
            {
                // No item selected: there is nothing to return, so only the hint plays, the same
                // as on the other slot.
                GameManager.Instance.HUD.QueueDialog("It looks like there are open areas here.");
            }
            else
            {
                GameManager.Instance.HUD.QueueDialog("I don't think I can use this on that.");
                GameManager.Instance.HUD.ReturnSelectedItem();
            }
        }
        else
        {
            if (GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None)
            {
                GameManager.Instance.HUD.QueueDialog("It looks like there are open areas here.");
            }
            else if (GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.PuzzlePiece11)
            {
                // The piece is handed back so the player can try the other slot.
                GameManager.Instance.HUD.QueueDialog("The piece doesn't fit in this spot.");
                GameManager.Instance.HUD.ReturnSelectedItem();
            }
            else
            {
                GameManager.Instance.HUD.QueueDialog("I don't think I can use this on that.");
                GameManager.Instance.HUD.ReturnSelectedItem();
            }
        }
    }
}
