/*
 * Lets the player scoop the lard once the bucket lid has opened and the scene controller has
 * enabled this collider. A click shows the scooped-lard object, records the lard as taken, opens
 * the inventory dialog for it and resets the cursor.
 */
using Holoville.HOTween;
using UnityEngine;

public class StorageCartBucketLardController : MonoBehaviour {
	public GameObject LardScooped;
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
		LardScooped.SetActive(true);
		GameManager.Instance.State.IsStorageCartBucketLardTaken = true;
		GameManager.Instance.HUD.ShowInventoryDialog(HUDController.InventoryItem.Lard);
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
	}
}
