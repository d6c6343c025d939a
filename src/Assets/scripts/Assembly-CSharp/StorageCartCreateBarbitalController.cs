/*
 * Picks up the barbital from the opened crate. A click saves it as taken, resets the cursor, shows
 * the inventory dialog and deactivates the object, which the crate controller's Start repeats when
 * both the opened and taken flags are set.
 */
using Holoville.HOTween;
using UnityEngine;

public class StorageCartCreateBarbitalController : MonoBehaviour {
	// Use this for initialization
	private void Start () {
	}
	
	// Update is called once per frame
	private void Update () {
	
	}
	
	private void OnMouseEnter() {
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Hand);
	}
	
	private void OnMouseExit() {
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
	}
	
	private void OnMouseUpAsButton() {
		GameManager.Instance.State.IsStorageCartBarbitalTaken = true;
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
		GameManager.Instance.HUD.ShowInventoryDialog(HUDController.InventoryItem.Barbital);
		gameObject.SetActive(false);
	}
}
