/*
 * Sets up a chapter's starting inventory the first time a named GameState flag is still false. It
 * empties the item list and slot images, adds the configured items and sets the flag, so later
 * loads skip the reset.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Reflection;

public class SetChapterInventory : MonoBehaviour
{
    public string stateToSet = string.Empty;
    public List<HUDController.InventoryItem> initialInventory = new List<HUDController.InventoryItem>();

    #region Unity

	// Use this for initialization
	void Start ()
    {
        // stateToSet must name a public bool field of GameState, because GetValue's result is cast
        // to bool.
        FieldInfo info = typeof(GameState).GetField(stateToSet);
        if (info == null)
        {
            Debug.LogError("GameState field " + stateToSet + " not found!");
        }
        else
        {
            bool isReached = (bool)info.GetValue(GameManager.Instance.State);
            if (!isReached)
            {
                // Once per trip, clear our inventory
                GameManager.Instance.State.ItemsInInventory.Clear();
                CenterPanelController controller = GameManager.Instance.HUD.CenterPanel;
                for (int i = 0; i < controller.InventoryItemSlot.Length; ++i)
                {
                    // Hides each slot's image so the HUD matches the cleared item list before new
                    // items are added.
                    controller.InventoryItemSlot[i].transform.FindChild("InventoryImage").gameObject.SetActive(false);
                }
               
                // Now add the chapter's initial inventory
                for (int i = 0; i < initialInventory.Count; ++i )
                {
                    if (initialInventory[i] != HUDController.InventoryItem.None)
                    {
                        GameManager.Instance.HUD.AddItemToInventoryNoDialog(initialInventory[i]);
                    }
                }
                
                // Setting the flag is what keeps later Starts from wiping the inventory again.
                info.SetValue(GameManager.Instance.State, true);
            }
        }	
	}
	
	#endregion	
}
