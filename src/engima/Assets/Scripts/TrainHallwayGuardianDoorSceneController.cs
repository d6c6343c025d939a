/*
 * Handles clicks on the guardian's door, where the player places a glass cup to listen through it.
 * Nothing works until the conductor has been spoken to. After that, the selected inventory item
 * picks the branch: the glass cup is used up and shown on the door, any other item is refused, and
 * an empty hand gives a remark. That remark depends on whether the cup is placed and whether the
 * bartender has been given the spiked wine. Navigate shows the cup again from the saved flag when
 * the scene is entered.
 */
using UnityEngine;
using Holoville.HOTween;

public class TrainHallwayGuardianDoorSceneController : MonoBehaviour {

	public GameObject GlassCup;

	void Start ()
	{
	
	}
	
	void Update ()
	{
	
	}
	
	private void OnMouseEnter()
	{
        // The magnifier shows only with an empty hand, so an item cursor stays in place while an
        // item is selected.
        if (!GameManager.Instance.HUD.IsInputOverGUI && GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None)
		{
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Magnifier);
		}
	}
	
	private void OnMouseExit()
	{
        if (!GameManager.Instance.HUD.IsInputOverGUI)
        {
            GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
        }
	}

	private void OnMouseUpAsButton()
	{
        // Clicks that land on HUD elements over the door are ignored.
        if (!GameManager.Instance.HUD.IsInputOverGUI)
        {
            if (GameManager.Instance.State.IsTrainHallwayConductorSpokenTo)
            {
                if (GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.GlassCup)
                {
                    GameManager.Instance.State.IsTrainHallwayGuardianDoorCupPlaced = true;
                    GameManager.Instance.HUD.SoundEffects.Play("TrainHallwayGuardianDoor_PlaceGlass");
                    // The cup leaves the inventory and the GlassCup object on the door takes its
                    // place. The flag set above keeps it visible on later visits through Navigate.
                    GameManager.Instance.HUD.RemoveItemFromInventory(HUDController.InventoryItem.GlassCup);
                    GlassCup.SetActive(true);
                    GameManager.Instance.SetActiveCursor(GameManager.CursorType.Magnifier);
                }
                else if (GameManager.Instance.HUD.SelectedItem != HUDController.InventoryItem.None)
                {
                    GameManager.Instance.HUD.QueueDialog("I don't think I can use this on that.");
                }
                else
                {
                    if (GameManager.Instance.State.IsTrainHallwayGuardianDoorCupPlaced)
                    {
                        if (!GameManager.Instance.State.IsDiningCartBartenderSpikedWineGivenToBartender)
                        {
                            GameManager.Instance.HUD.QueueDialog("I can hear movement on the other side of the door.");
                        }
                        else
                        {
                            GameManager.Instance.HUD.SoundEffects.Play("TrainHallway_GuardianSleeping", false, false, 0f, 0.3f);
                            GameManager.Instance.HUD.QueueDialog("It sounds as if he's out cold.");
                        }
                    }
                    else
                    {
                        GameManager.Instance.HUD.QueueDialog("The guardian's room...now, how am I going to be able to " +
                            "take a look while he's in there?");
                    }
                }
            }
            else
            {
                GameManager.Instance.HUD.QueueDialog("I don't want to risk an uncomfortable conversation with the train conductor.");
                
                // Before the conductor is spoken to, a selected item is handed back to the player
                // instead of being used.
                if (GameManager.Instance.HUD.SelectedItem != HUDController.InventoryItem.None)
                {
                    GameManager.Instance.HUD.ReturnSelectedItem();
                }
            }
        }
	}
	
	#region Private

	private void Navigate()
	{
		if(GameManager.Instance.State.IsTrainHallwayGuardianDoorCupPlaced)
		{
			GlassCup.SetActive(true);
		}
	}
	
	private void ItemAdded(HUDController.InventoryItem item)
	{
		
	}
	
	private void HiddenObjectsFound()
	{
		
	}
    #endregion
}
