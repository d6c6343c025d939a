/*
 * Handles the end-table spot in the embedded office scene where a candle is placed. A click
 * holding Candles or Candle marks the right candle as placed, fades the Candle sprite in, plays a
 * sound and updates the inventory. When the fade finishes, CandlePlaced closes the embed panel, so
 * the panel closes only after the one-second fade. Other items are refused, and an empty hand
 * gives a hint only while no candle is placed.
 */
using UnityEngine;
using Holoville.HOTween;

public class HenrysOfficeEndTableSceneController : MonoBehaviour {

	public GameObject Candle;

	/// <summary>
	/// Cached in Start; the click handlers tween its colour, so Start must run before the first
	/// click.
	/// </summary>
	private tk2dSprite sprite;

	// Use this for initialization
	void Start () {
		sprite = Candle.GetComponent<tk2dSprite>();
	}
	
	// Update is called once per frame
	void Update () {	
	}

	private void Navigate() {
		// Nothing
	}

	/// <summary>
	/// Looks up the sibling named "EmbedPanel" under the same parent, so this object must stay a
	/// child of the embed scene.
	/// </summary>
	private void CandlePlaced() {
		gameObject.transform.parent.FindChild("EmbedPanel").GetComponent<EmbedScenePanelController>().CloseEmbed();
	}

	void OnMouseEnter() {
		if (!GameManager.Instance.HUD.IsInputOverGUI) GameManager.Instance.SetActiveCursor(GameManager.CursorType.Magnifier);
	}
	
	void OnMouseExit() {
		if (!GameManager.Instance.HUD.IsInputOverGUI) GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
	}
	
	void OnMouseUpAsButton() {
		// Holding Candles (the plural item) leaves one candle behind: the item is converted to
		// Candle and the selection is returned, so the player can still place the other candle.
		if (GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.Candles) {
			GameManager.Instance.State.IsHenrysOfficeRightCandlePlaced = true;
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
			// Fading to Color.white makes the candle sprite visible; CandlePlaced is chained to
			// completion rather than called directly.
			HOTween.To(sprite, 1f, new TweenParms().Prop("color", Color.white).OnComplete(CandlePlaced));
			GameManager.Instance.HUD.SoundEffects.Play("HenrysOffice_PlaceCandles");
			GameManager.Instance.HUD.ConvertInventoryItem(HUDController.InventoryItem.Candles, HUDController.InventoryItem.Candle);
			GameManager.Instance.HUD.ReturnSelectedItem();
		}
		else if (GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.Candle) {
			GameManager.Instance.State.IsHenrysOfficeRightCandlePlaced = true;
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
			HOTween.To(sprite, 1f, new TweenParms().Prop("color", Color.white).OnComplete(CandlePlaced));
			GameManager.Instance.HUD.SoundEffects.Play("HenrysOffice_PlaceCandles");
			// The single Candle is the last one, so it is removed outright rather than converted.
			GameManager.Instance.HUD.RemoveItemFromInventory(HUDController.InventoryItem.Candle);
		}
		else if (GameManager.Instance.HUD.SelectedItem != HUDController.InventoryItem.None) {
			GameManager.Instance.HUD.QueueDialog("I don't think I can use that on this.");
			GameManager.Instance.HUD.ReturnSelectedItem();
		}
		else if (!GameManager.Instance.State.IsHenrysOfficeRightCandlePlaced) {
			GameManager.Instance.HUD.QueueDialog("A perfect home for a candle.");
		}
	}

	private void ItemAdded(HUDController.InventoryItem item) {
		// Nothing to do
	}

	private void HiddenObjectsFound() {
		// Nothing to do
	}
}
