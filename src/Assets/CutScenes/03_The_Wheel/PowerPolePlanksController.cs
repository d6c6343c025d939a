/*
 * Reacts to clicks on the cut power pole, branching on the selected inventory item. With nothing
 * selected it shows one of two description lines in turn. Planks 1 and 2 are always accepted,
 * recorded in GameManager state and removed from the inventory, while plank 3 is only accepted
 * once ThirdCutOnPoleMade is set. That flag is set by the axe branch, which blocks input, plays
 * CutPoleAnimation and restores input when the animation reports completion. Any refused item goes
 * back through ReturnSelectedItem with a line explaining why.
 */
using UnityEngine;

public class PowerPolePlanksController : MonoBehaviour {

    public HOAnimation CutPoleAnimation;

    /// <summary>
    /// Flips after each description click so the two lines alternate; it lives only on this
    /// component, not in GameManager state.
    /// </summary>
    private bool m_useFirstDialog = true;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnMouseEnter()
    {
        // The cursor only changes when no item is selected and the pointer is not over GUI, so the
        // cursor of a held item is left alone.
        if (enabled && !GameManager.Instance.HUD.IsInputOverGUI && GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None)
        {
            GameManager.Instance.SetActiveCursor(GameManager.CursorType.Magnifier);
        }
    }

    void OnMouseExit()
    {
        if (enabled && !GameManager.Instance.HUD.IsInputOverGUI && GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None)
        {
            GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
        }
    }

    void OnMouseUpAsButton()
    {
        if (enabled && !GameManager.Instance.HUD.IsInputOverGUI)
        {
            if (GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None)
            {
                if (m_useFirstDialog)
                {
                    GameManager.Instance.HUD.QueueDialog("Somebody cut pieces of the pole out.");
                }
                else
                {
                    GameManager.Instance.HUD.QueueDialog("They look like steps leading up the pole.");
                }
                // Toggled after either line is queued, so clicks give first, second, first, and so
                // on.
                m_useFirstDialog = !m_useFirstDialog;
            }
            else if (GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.WoodPlank1)
            {
                GameManager.Instance.State.WoodPlank1Used = true;
                GameManager.Instance.HUD.SoundEffects.Play("MainStreet_PowerPole_PlacePlanks");
                GameManager.Instance.HUD.RemoveItemFromInventory(GameManager.Instance.HUD.SelectedItem);
            }
            else if (GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.WoodPlank2)
            {
                GameManager.Instance.State.WoodPlank2Used = true;
                GameManager.Instance.HUD.SoundEffects.Play("MainStreet_PowerPole_PlacePlanks");
                GameManager.Instance.HUD.RemoveItemFromInventory(GameManager.Instance.HUD.SelectedItem);
            }
            else if (GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.WoodPlank3)
            {
                // Plank 3 needs the extra cut made with the axe; before that it is handed back
                // with a message.
                if (GameManager.Instance.State.ThirdCutOnPoleMade)
                {
                    GameManager.Instance.State.WoodPlank3Used = true;
                    GameManager.Instance.HUD.SoundEffects.Play("MainStreet_PowerPole_PlacePlanks");
                    GameManager.Instance.HUD.RemoveItemFromInventory(GameManager.Instance.HUD.SelectedItem);
                }
                else
                {
                    // With planks 1 and 2 both placed there is no cut left for it; otherwise the
                    // existing cuts are described as too wide.
                    if (GameManager.Instance.State.WoodPlank1Used && GameManager.Instance.State.WoodPlank2Used)
                    {
                        GameManager.Instance.HUD.ReturnSelectedItem();
                        GameManager.Instance.HUD.QueueDialog("There's no place to put it.");
                    }
                    else
                    {
                        GameManager.Instance.HUD.ReturnSelectedItem();
                        GameManager.Instance.HUD.QueueDialog("The cuts are too wide for this board...it won't hold.");
                    }
                }
            }
            else if (GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.Axe)
            {
                // Runs when the cut animation finishes: input comes back and the third cut is
                // recorded, which later lets plank 3 be placed.
                CutPoleAnimation.AnimationCompleted += delegate()
                {
                    GameManager.Instance.HUD.AllowInput();
                    GameManager.Instance.State.ThirdCutOnPoleMade = true;
                };
                // Input is blocked first so no clicks land while the animation plays.
                GameManager.Instance.HUD.BlockInput();
                CutPoleAnimation.Animate();
                // The axe is consumed only once WoodPlank2Taken is set; before that it is returned
                // to the inventory.
                if (GameManager.Instance.State.WoodPlank2Taken)
                {
                    GameManager.Instance.HUD.RemoveItemFromInventory(GameManager.Instance.HUD.SelectedItem);
                }
                else
                {
                    GameManager.Instance.HUD.ReturnSelectedItem();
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
