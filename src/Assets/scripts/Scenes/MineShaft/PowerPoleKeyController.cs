using System;
using UnityEngine;

/// <summary>
/// Gives only hint lines about the key. Once all three planks are used, a click does nothing.
/// </summary>
public class PowerPoleKeyController : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	    
	}
	
	// Update is called once per frame
	void Update ()
	{
	}

    /// <summary>
    /// Called when the mouse enters the area of the key.
    /// </summary>
    void OnMouseEnter()
    {
        // Only change the cursor if no item is selected.
        if (enabled && !GameManager.Instance.HUD.IsInputOverGUI && GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None)
        {
            GameManager.Instance.SetActiveCursor(GameManager.CursorType.Magnifier);
        }
    }
    void OnMouseExit()
    {
        // Only revert to the default cursor if no item is selected.
        if (enabled && !GameManager.Instance.HUD.IsInputOverGUI && GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None)
        {
            GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
        }
    }

    /// <summary>
    /// Called when the mouse is released.
    /// </summary>
    void OnMouseUpAsButton()
    {
        if (enabled && !GameManager.Instance.HUD.IsInputOverGUI)
        {
            if (GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None)
            {
                // Each used plank adds 1, giving 0 to 3.
                int numPlanks = Convert.ToInt32(GameManager.Instance.State.WoodPlank1Used) + Convert.ToInt32(GameManager.Instance.State.WoodPlank2Used) + Convert.ToInt32(GameManager.Instance.State.WoodPlank3Used);
                if (numPlanks == 0)
                {
                    GameManager.Instance.HUD.QueueDialog("Why would someone want to hide a key way up there?");
                }
                else if(numPlanks == 2 && !GameManager.Instance.State.WoodPlank3Used)
                {
                    // Shown only when planks 1 and 2 are used. Other two-plank combinations get
                    // the next message.
                    GameManager.Instance.HUD.QueueDialog("Just one more plank and I can reach it.");
                }
                else if(numPlanks < 3)
                {
                    // Covers one plank used, or two planks that include plank 3.
                    GameManager.Instance.HUD.QueueDialog("It's still too far to reach, I'll need another step.");
                }
            }
            else
            {
                GameManager.Instance.HUD.ReturnSelectedItem();
                GameManager.Instance.HUD.QueueDialog("I don't think I can use this on that.");
            }
        }
    }
}
