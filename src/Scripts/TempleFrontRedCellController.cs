/*
 * When enabled, this sets what the red cell pickup gives and takes away, based on which of the
 * blue and yellow cells are already placed. Nothing changes if the pickup is missing or disabled,
 * or if the game state is not ready.
 */
using UnityEngine;

public class TempleFrontRedCellController : MonoBehaviour
{
    [SerializeField]
    private AddInventoryItem RedCell;
    void OnEnable()
    {
        if (RedCell != null
            && RedCell.enabled
            && GameManager.Instance != null
            && GameManager.Instance.State != null)
        {
            bool hasBlue = GameManager.Instance.State.BlueCellPlaced;
            bool hasYellow = GameManager.Instance.State.YellowCellPlaced;

            // Each placed cell drops out of the items swapped. With blue placed and yellow not,
            // YellowCell is removed and YellowRedCells given. With neither placed, YellowBlueCells
            // becomes AllCells.
            if (hasBlue && hasYellow)
            {
                RedCell.itemToGive = HUDController.InventoryItem.RedCell;
                RedCell.itemToRemove = HUDController.InventoryItem.None;
            }
            else if (hasBlue)
            {
                RedCell.itemToGive = HUDController.InventoryItem.YellowRedCells;
                RedCell.itemToRemove = HUDController.InventoryItem.YellowCell;
            }
            else if (hasYellow)
            {
                RedCell.itemToGive = HUDController.InventoryItem.BlueRedCells;
                RedCell.itemToRemove = HUDController.InventoryItem.BlueCell;
            }
            else
            {
                RedCell.itemToGive = HUDController.InventoryItem.AllCells;
                RedCell.itemToRemove = HUDController.InventoryItem.YellowBlueCells;
            }
        }
    }
}
