/*
 * Lets the player pick up the corkscrew from the opened drawer. Start hides it if the saved state
 * says it was taken, and a click records the pickup, fades the sprite out and shows the inventory
 * dialog.
 */
using Holoville.HOTween;
using UnityEngine;

public class KitchenCartDrawerCorkscrewController : MonoBehaviour {

	// Use this for initialization
	private void Start () {
		if (GameManager.Instance.State.IsKitchenCartCorkscrewTaken) {
			gameObject.SetActive(false);
		}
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
		GameManager.Instance.State.IsKitchenCartCorkscrewTaken = true;
		// Turning the collider off first stops further clicks during the one-second fade from
		// repeating the pickup.
		gameObject.collider.enabled = false;
		HOTween.To(gameObject.GetComponent<tk2dSprite>(), 1.0f, new TweenParms().Prop("color", Color.clear));
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
		
		GameManager.Instance.HUD.ShowInventoryDialog(HUDController.InventoryItem.Corkscrew);
	}
}
