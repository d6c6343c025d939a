/*
 * Handles the desk candle holder inside an embedded close-up. Hovering shows a magnifier cursor.
 * Clicking with Candles or Candle selected marks the left candle as placed and fades the candle
 * sprite to white over one second. When that fade finishes, the embed panel closes. Any other
 * selected item is refused with a line of dialog and handed back, and with nothing selected a hint
 * appears until a candle has been placed.
 */
using Holoville.HOTween;
using UnityEngine;
using Holoville.HOTween.Core;

public class HenrysOfficeDeskCandleSceneController : MonoBehaviour
{
    public GameObject Candle;

    private tk2dSprite sprite;

    // Use this for initialization
    private void Start()
    {
        // The cached sprite is the target of both placement tweens, so Candle must be assigned
        // with a tk2dSprite on it.
        sprite = Candle.GetComponent<tk2dSprite>();
    }

    // Update is called once per frame
    private void Update()
    {
    }

    private void Navigate()
    {
    }

    void CandlePlaced()
    {
        // Finds a sibling named EmbedPanel under this object's parent, so renaming or moving that
        // panel breaks the close.
        this.gameObject.transform.parent.FindChild("EmbedPanel").GetComponent<EmbedScenePanelController>().CloseEmbed();
    }

    private void OnMouseEnter()
    {
        // The cursor is left unchanged while input is over HUD GUI, so moving across the HUD does
        // not switch it to the magnifier.
        if (!GameManager.Instance.HUD.IsInputOverGUI)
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
        if (GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.Candles)
        {
            GameManager.Instance.State.IsHenrysOfficeLeftCandlePlaced = true;
            GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
            HOTween.To(sprite, 1.0f, new TweenParms().Prop("color", Color.white).OnComplete(CandlePlaced));
            GameManager.Instance.HUD.SoundEffects.Play("HenrysOffice_PlaceCandles");

            // Using the Candles item turns it into a single Candle in the inventory, and the
            // selection is then handed back rather than consumed.
            GameManager.Instance.HUD.ConvertInventoryItem(HUDController.InventoryItem.Candles, HUDController.InventoryItem.Candle);
            GameManager.Instance.HUD.ReturnSelectedItem();
        }
        else if (GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.Candle)
        {
            GameManager.Instance.HUD.SoundEffects.Play("HenrysOffice_PlaceCandles");
            GameManager.Instance.State.IsHenrysOfficeLeftCandlePlaced = true;
            GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
            HOTween.To(sprite, 1.0f, new TweenParms().Prop("color", Color.white).OnComplete(CandlePlaced));

            // The single Candle is removed outright, so unlike the Candles branch nothing is
            // returned to the selection.
            GameManager.Instance.HUD.RemoveItemFromInventory(HUDController.InventoryItem.Candle);
        }
        else if (GameManager.Instance.HUD.SelectedItem != HUDController.InventoryItem.None)
        {
            GameManager.Instance.HUD.QueueDialog("I don't think I can use that on this.");
            GameManager.Instance.HUD.ReturnSelectedItem();
        }
        else if (!GameManager.Instance.State.IsHenrysOfficeLeftCandlePlaced)
        {
            GameManager.Instance.HUD.QueueDialog("A perfect home for a candle.");
        }
    }

    void ItemAdded(HUDController.InventoryItem item)
    {
    }

    void HiddenObjectsFound()
    {
    }
}
