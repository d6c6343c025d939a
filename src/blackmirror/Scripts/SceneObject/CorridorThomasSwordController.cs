/*
 * Shows the machete in the Thomas corridor as a pickup. It is hidden on start once taken and shows
 * a hand cursor on hover. A click takes it only after Thomas has departed; otherwise a refusal
 * line is queued.
 */
using UnityEngine;

public class CorridorThomasSwordController : MonoBehaviour
{
    public CorridorThomasSwordController()
    {
    }

    private void Start()
    {
        if (GameManager.Instance.State.IsCorridorThomasMacheteTaken)
        {
            base.gameObject.SetActive(false);
            return;
        }
    }

    private void Update()
    {
    }

    private void OnMouseEnter()
    {
        GameManager.Instance.SetActiveCursor(GameManager.CursorType.Hand);
    }

    private void OnMouseExit()
    {
        GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
    }

    private void OnMouseUpAsButton()
    {
        GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
        if (GameManager.Instance.State.IsCorridorThomasDeparted)
        {
            // This flag is what Start checks, so the sword stays hidden when the scene loads
            // again.
            GameManager.Instance.State.IsCorridorThomasMacheteTaken = true;
            GameManager.Instance.HUD.ShowInventoryDialog(HUDController.InventoryItem.Machete);
            base.gameObject.SetActive(false);
            return;
        }
        GameManager.Instance.HUD.QueueDialog("It would be rude for me to snatch this right from Thomas.");
    }
}
