using System.Collections;
using Holoville.HOTween;
using Holoville.HOTween.Core;
using UnityEngine;

/// <summary>
/// Closed drawer hotspot. The drawer opens only after lard has been applied, and both steps are
/// stored in GameManager state so a reloaded scene restores them.
/// </summary>
public class KitchenCartDrawerClosedDrawerController : MonoBehaviour {
	public GameObject DrawerOpen; //kitchencartdraweropen prefab
	public GameObject[] Stuff; //junk objects
	public GameObject Corkscrew;
	public GameObject Lard;

	// Use this for initialization
	private void Start () {
		//set initial state
		if (GameManager.Instance.State.IsKitchenCartDrawerOpened) { //if player has already opened the drawer
			// The collider is disabled and alpha set to 0 rather than the object deactivated, so
			// this script keeps running but the hidden sprite takes no clicks.
			GetComponent<BoxCollider>().enabled = false;
			GetComponent<tk2dSprite>().color = new Color(1,1,1,0);

			Lard.SetActive(false); //hide lard if open
			DrawerOpen.SetActive(true); //show open drawer
			// Must match the tween target in OnMouseUpAsButton, so a reloaded scene looks the same
			// as one just opened.
			DrawerOpen.transform.localPosition = new Vector3(-0.5f, -6.5f, 0.4f);
		}
		else if(GameManager.Instance.State.IsKitchenCartDrawerLardApplied)
		{
			Lard.SetActive(true);
			// Jump straight to the applied frame instead of replaying the scoop animation.
			Lard.GetComponent<tk2dSprite>().SetSprite("lardondrawer00029"); //change lard to applied lard
		}
	}
	
	// Update is called once per frame
	private void Update () {
	
	}

	
	private void OnMouseEnter() {
		if (!GameManager.Instance.HUD.IsInputOverGUI) {
			if (GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None)
				GameManager.Instance.SetActiveCursor(GameManager.CursorType.Hand);
		}
	}

	
	private void OnMouseExit() {
		if (!GameManager.Instance.HUD.IsInputOverGUI) {
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
		}
	}

	//coroutine just to play a delayed sfx
	private IEnumerator PlayLardSoundEffect() {
		// Sound plays twice, 1.5 s apart, and the dialog follows 0.5 s later, 2 s after the click.
		GameManager.Instance.HUD.SoundEffects.Play("KitchenCartDrawer_UseLard");
		yield return new WaitForSeconds(1.5f);
		GameManager.Instance.HUD.SoundEffects.Play("KitchenCartDrawer_UseLard");
		yield return new WaitForSeconds(.5f);
		GameManager.Instance.HUD.QueueDialog("That should do the trick!");
	}
	
	private void OnMouseUpAsButton() { 
		if (!GameManager.Instance.HUD.IsInputOverGUI) {
			//if player uses lard on drawer
			if (GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.Lard) {
				StartCoroutine(PlayLardSoundEffect());
				GameManager.Instance.HUD.RemoveItemFromInventory(HUDController.InventoryItem.Lard);
				GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
				GameManager.Instance.State.IsKitchenCartDrawerLardApplied = true;
				
				Lard.SetActive(true);
				Lard.GetComponent<tk2dSpriteAnimator>().Play();
			}
			//if player clicks drawer before using lard
			else if (!GameManager.Instance.State.IsKitchenCartDrawerLardApplied) {
				// Relative shake of 5 units up, 4 yoyo loops of 0.15 s = 0.6 s; an even loop count
				// ends back at the start position.
				HOTween.To(transform, 0.15f, new TweenParms().Prop("localPosition", new Vector3(0.0f, 5.0f, 0.0f), true).Loops(4, LoopType.Yoyo));			
				GameManager.Instance.HUD.QueueDialog("The drawer is stuck. I will need something to help open it.");
				GameManager.Instance.HUD.SoundEffects.Play("KitchenCartDrawer_DrawerStuck");

				//un-select items
				if (GameManager.Instance.HUD.SelectedItem != HUDController.InventoryItem.None)
					GameManager.Instance.HUD.ReturnSelectedItem();
			}
			//if player has lard applied and clicks open drawer
			else if (GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None) {
				// Reached only when lard is applied and no item is selected.
				GameManager.Instance.HUD.SoundEffects.Play("KitchenCartDrawer_OpenDrawer");
				GameManager.Instance.State.IsKitchenCartDrawerOpened = true;
				GetComponent<BoxCollider>().enabled = false;
				GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
				
				Lard.SetActive(false); //hide lard
				
				DrawerOpen.SetActive(true); //show open drawer
				HOTween.To(DrawerOpen.transform, 1.0f, new TweenParms().Prop("localPosition", new Vector3(-0.5f, -6.5f, 0.4f)));
			}
			//if item is selected
			else {
				// Any other item once lard is applied is refused and returned.
				GameManager.Instance.HUD.QueueDialog("I don't think I can use this on that.");
				GameManager.Instance.HUD.ReturnSelectedItem();
			}
		}
	}
}
