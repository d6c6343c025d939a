/*
 * Handles clicks on a pillar-top platform in the courtyard pillars puzzle. With no item selected,
 * it shows a magnifier on hover and queues a description. With one of the five planet weights
 * selected, it sets that weight's placed flag and removes it from the inventory. It then asks the
 * Background sibling's scene controller to place the weight at the click point. Any other item is
 * refused and returned.
 */
using UnityEngine;

public class CourtyardPillarsPillarPlatformController : MonoBehaviour
{
    public CourtyardPillarsPillarPlatformController()
    {
    }

    private void Start()
    {
    }

    private void Update()
    {
    }

    private void OnMouseEnter()
    {
        // The magnifier appears only with empty hands; OnMouseExit still resets the cursor even
        // when nothing was changed here.
        if (GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None)
        {
            GameManager.Instance.SetActiveCursor(GameManager.CursorType.Magnifier);
        }
    }

    private void OnMouseExit()
    {
        GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
    }

    private void OnMouseUpAsButton()
    {
        GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
        switch (GameManager.Instance.HUD.SelectedItem)
        {
            case HUDController.InventoryItem.None:
                GameManager.Instance.HUD.QueueDialog("There are some interesting carvings on top of these pillars.");
                break;
            case HUDController.InventoryItem.Mercury:
                // Every planet case follows the same order: set the state flag, remove the item,
                // then place the weight.
                GameManager.Instance.State.IsCourtyardPillarsMercuryPlaced = true;
                GameManager.Instance.HUD.RemoveItemFromInventory(HUDController.InventoryItem.Mercury);
                PlaceWeightOnPillar(CourtyardPillarsWeightController.WeightType.Mercury);
                break;
            case HUDController.InventoryItem.Venus:
                GameManager.Instance.State.IsCourtyardPillarsVenusPlaced = true;
                GameManager.Instance.HUD.RemoveItemFromInventory(HUDController.InventoryItem.Venus);
                PlaceWeightOnPillar(CourtyardPillarsWeightController.WeightType.Venus);
                break;
            case HUDController.InventoryItem.Mars:
                GameManager.Instance.State.IsCourtyardPillarsMarsPlaced = true;
                GameManager.Instance.HUD.RemoveItemFromInventory(HUDController.InventoryItem.Mars);
                PlaceWeightOnPillar(CourtyardPillarsWeightController.WeightType.Mars);
                break;
            case HUDController.InventoryItem.Jupiter:
                GameManager.Instance.State.IsCourtyardPillarsJupiterPlaced = true;
                GameManager.Instance.HUD.RemoveItemFromInventory(HUDController.InventoryItem.Jupiter);
                PlaceWeightOnPillar(CourtyardPillarsWeightController.WeightType.Jupiter);
                break;
            case HUDController.InventoryItem.Saturn:
                GameManager.Instance.State.IsCourtyardPillarsSaturnPlaced = true;
                GameManager.Instance.HUD.RemoveItemFromInventory(HUDController.InventoryItem.Saturn);
                PlaceWeightOnPillar(CourtyardPillarsWeightController.WeightType.Saturn);
                break;
            default:
                GameManager.Instance.HUD.QueueDialog("I don't think I can use this on that.");
                GameManager.Instance.HUD.ReturnSelectedItem();
                break;
        }
    }

    private void PlaceWeightOnPillar(CourtyardPillarsWeightController.WeightType weightType)
    {
        Vector3 mousePosition = Input.mousePosition;
        // Converts the mouse position to screen-centred coordinates. On a 1920x1080 screen, a
        // click at (1200, 300) becomes (240, -240). Screen.width / 2 is integer division before
        // the cast, so an odd width drops the half pixel.
        Vector3 positionOnScreen = new Vector3(mousePosition.x - (float)(Screen.width / 2), mousePosition.y - (float)(Screen.height / 2), 0f);
        // Needs the parent to have a child named Background carrying a
        // CourtyardPillarsSceneController; FindChild returns null if no such child exists.
        base.gameObject.transform.parent.FindChild("Background").gameObject.GetComponent<CourtyardPillarsSceneController>().PlaceWeight(weightType, positionOnScreen);
    }
}
