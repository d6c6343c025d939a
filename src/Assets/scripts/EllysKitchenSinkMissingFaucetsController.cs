/*
 * Handles clicks on the bare faucet spot at the sink. Hovering shows the magnifier cursor. A click
 * with the faucet item selected reveals the left faucet, fades this sprite to white over one
 * second, records the placement in the shared game state, plays a sound and consumes the item. Any
 * other click only queues a line of dialog.
 */
using UnityEngine;
using Holoville.HOTween;

public class EllysKitchenSinkMissingFaucetsController : MonoBehaviour {
	
	public GameObject LeftFaucet;
	
	
	// Update is called once per frame
		private void Update() 
		{
			
		}
		
		
		private void OnMouseEnter()
		{
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Magnifier);
		}
		
		private void OnMouseExit()
		{
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
		}
		
		
		
		private void OnMouseUpAsButton()
		{	
			if (GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.Faucet)
			{
				// Disabling the collider first keeps a later click from placing the faucets a
				// second time.
				this.gameObject.collider.enabled = false;
				LeftFaucet.SetActive(true);
				
				// fade out the faucet location stain
				HOTween.To(this.GetComponent<tk2dSprite>(), 1f, new TweenParms().Prop("color", Color.white));
				
				// EllysKitchenSinkSceneController.Navigate reads this flag to rebuild the placed
				// faucets when the scene is shown again.
				GameManager.Instance.State.IsEllysKitchenSinkFaucetsPlaced = true;
				
				GameManager.Instance.HUD.SoundEffects.Play("EllysKitchenSink_AddFaucets");
				GameManager.Instance.HUD.RemoveItemFromInventory(HUDController.InventoryItem.Faucet);
				GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
			}
			else
				GameManager.Instance.HUD.QueueDialog("Where did I place those faucet handles?");
		}

}
