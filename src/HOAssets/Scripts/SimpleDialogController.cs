/*
 * Shows a cycle of dialog lines when the object is clicked with no item held, and swaps the cursor
 * on hover. A click with an item that no UseInventoryItem or AddInventoryItem component handles
 * returns the item with a refusal.
 */
using UnityEngine;
using System.Collections.Generic;

public class SimpleDialogController : MonoBehaviour
{
    public GameManager.CursorType cursor = GameManager.CursorType.Magnifier;
    public List<string> dialog = new List<string>();
    /// <summary>
    /// Index of the next line to show; it wraps back to 0.
    /// </summary>
    private int m_currentDialog = 0;

    // Update is called once per frame
    void Update()
    {

    }

    private void Awake()
    {
        m_currentDialog = 0;

        if (dialog.Count == 0)
        {
            Debug.LogError("Missing dialog in DialogController");
        }
    }

    void OnMouseEnter()
    {
        if (this.enabled && !GameManager.Instance.HUD.IsInputOverGUI && GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None)
        {
            GameManager.Instance.SetActiveCursor(this.cursor);
        }
    }

    void OnMouseOver()
    {
        if (this.enabled && !GameManager.Instance.HUD.IsInputOverGUI && GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None)
        {
            GameManager.Instance.SetActiveCursor(cursor);
        }
    }

    void OnMouseExit()
    {
        if(this.enabled && !GameManager.Instance.HUD.IsInputOverGUI && GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None)
        {
            GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
        }
    }

    void OnMouseUpAsButton()
    {
        // Input over the GUI or blocked by the HUD ignores the click.
        if (this.enabled && !GameManager.Instance.HUD.IsInputOverGUI && GameManager.Instance.HUD.IsInputAllowed())
        {
            // No item is selected; show the dialog text 
            if (GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None)
            {
                // Wraps: when the index reaches dialog.Count, both it and the counter reset to 0
                // and the first line is shown.
                int tempCurrent = m_currentDialog++;
                if (tempCurrent >= dialog.Count)
                {
                    tempCurrent = m_currentDialog = 0;
                }

                GameManager.Instance.HUD.QueueDialog(dialog[tempCurrent]);
            }
            else if (gameObject.GetComponent<UseInventoryItem>() == null && // If no use inventory is set, then handle this
                     gameObject.GetComponent<AddInventoryItem>() == null)   // If no add inventory is set, then handle this
            {
                // Only reached when neither inventory component is present, so those components
                // handle their own item clicks.
                GameManager.Instance.HUD.ReturnSelectedItem();
                GameManager.Instance.HUD.QueueDialog("I don't think I can use this on that.");
            }
        }
    }
}
