/*
 * Handles the desk map. It hides itself at start if it was already taken. A click marks it taken,
 * may complete tasks, shows the LeftMap inventory dialog and hides the map.
 */
using Holoville.HOTween;
using UnityEngine;
using Holoville.HOTween.Core;

public class HenrysOfficeDeskMapController : MonoBehaviour
{
    // Use this for initialization
    private void Start()
    {
        if (GameManager.Instance.State.IsHenrysOfficeDeskMapTaken)
            this.gameObject.SetActive(false);
    }

    // Update is called once per frame
    private void Update()
    {
    }

    public void OnMouseEnter()
    {
        GameManager.Instance.SetActiveCursor(GameManager.CursorType.Hand);
    }

    public void OnMouseExit()
    {
        GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
    }

    public void OnMouseUpAsButton()
    {
        GameManager.Instance.State.IsHenrysOfficeDeskMapTaken = true;
        GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);

        // The map flag was set just above, so in effect this only checks the bookcase cell. The
        // collect task completes once both items are taken, whichever comes second, and the search
        // task also completes only if the restaurant puzzle is already done.
        if (GameManager.Instance.State.IsHenrysOfficeDeskMapTaken
            && GameManager.Instance.State.IsHenrysOfficeBookcaseCellTaken)
        {
            GameManager.Instance.HUD.TaskPanel.GetComponent<TaskPanelController>().CompleteTask(TaskPanelController.Task.C1CollectHenrysItems);

            if (GameManager.Instance.State.IsRestaurantPuzzleCompleted)
            {
                GameManager.Instance.HUD.TaskPanel.GetComponent<TaskPanelController>().CompleteTask(TaskPanelController.Task.C1SearchTheCity);
            }
        }

        GameManager.Instance.HUD.ShowInventoryDialog(HUDController.InventoryItem.LeftMap);
        this.gameObject.SetActive(false);
    }
}
