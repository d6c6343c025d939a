/*
 * Handles clicks on the roots blocking the town center. With the machete selected, a click plays
 * the cutting sound, records the cut, hides the root, reveals the center island and disables this
 * object. Any other selection only shows a dialog line.
 */
using UnityEngine;

/// <summary>
/// Summary description for TownCenterRootsController
/// </summary>
public class TownCenterRootsController : MonoBehaviour
{
    /// <summary>
    /// Root is hidden and CenterIsland shown when the cut succeeds.
    /// </summary>
    public GameObject Root;
    public GameObject CenterIsland;

	// Use this for initialization
	void Start ()
    {

	}
	
	// Update is called once per frame
	void Update ()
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
        bool machetteSelected = true;

        GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);

        if (GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.Machete)
        {
            GameManager.Instance.HUD.SoundEffects.Play("TownCenter_CutVines");

            GameManager.Instance.State.IsTownCenterRootCut = true;

            // IsTownCenterRootCut was just set and machetteSelected is always true, so the last
            // test always holds. The machete is therefore removed only when the garden branch is
            // taken and the corridor rope is cut as well; otherwise it is handed back.
            if (GameManager.Instance.State.IsGardenBranchBranchTaken && GameManager.Instance.State.IsCorridorStatueRopeCut && GameManager.Instance.State.IsTownCenterRootCut == machetteSelected)
            {
                GameManager.Instance.HUD.RemoveItemFromInventory(HUDController.InventoryItem.Machete);
            }
            else
            {
                GameManager.Instance.HUD.ReturnSelectedItem();
            }
            
            Root.SetActive(false);
            CenterIsland.SetActive(true);
            gameObject.SetActive(false);
        }
        else if (GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None)
        {
            // With nothing selected there is nothing to return, so only the dialog plays.
            GameManager.Instance.HUD.QueueDialog("The roots are thick; I can't pass through.");
        }
        else
        {
            GameManager.Instance.HUD.QueueDialog("I don't think I can use this on that.");
            GameManager.Instance.HUD.ReturnSelectedItem();
        }
    }
}
