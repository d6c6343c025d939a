/*
 * Handles one of four vent screws, which comes out only when the screwdriver is the selected item.
 * A click blocks HUD input and spins the screw four full turns (1440 degrees, relative) over one
 * second. UnscrewComplete then fades the screw and checks the colliders of screw1 to screw4 under
 * the same parent. When all four are off, it records the screws as removed, returns the
 * screwdriver and fades the vent cover, and VentOpenComplete then closes the embed panel. Input is
 * allowed again after every unscrew.
 */
using Holoville.HOTween;
using Holoville.HOTween.Core;
using UnityEngine;

public class KitchenCartVentScrewController : MonoBehaviour {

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
		if (GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.Screwdriver) {
			GameManager.Instance.HUD.BlockInput();
			
			// The disabled collider doubles as this screw's "removed" mark, which UnscrewComplete
			// reads on every sibling screw.
			collider.enabled = false;
			GameManager.Instance.HUD.SoundEffects.Play("KitchenCartVent_UnscrewScrews");
			HOTween.To(gameObject.transform, 1.0f, new TweenParms().Prop("rotation", new Vector3(0, 0, 1440), true).OnComplete(UnscrewComplete));   
            GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
		}
	}

	private void UnscrewComplete() {
		HOTween.To(gameObject.GetComponent<tk2dSprite>(), 1.0f, new TweenParms().Prop("color", Color.clear));
		
		GameObject ventCover = gameObject.transform.parent.FindChild("ventcover").gameObject;
		
		
		//check if all screws are removed
		if (!gameObject.transform.parent.FindChild("screw1").gameObject.collider.enabled && !gameObject.transform.parent.FindChild("screw2").gameObject.collider.enabled
		    && !gameObject.transform.parent.FindChild("screw3").gameObject.collider.enabled && !gameObject.transform.parent.FindChild("screw4").gameObject.collider.enabled) {
			GameManager.Instance.State.IsKitchenCartVentScrewsRemoved = true;
			GameManager.Instance.HUD.ReturnSelectedItem();
			GameManager.Instance.HUD.SoundEffects.Play("KitchenCartVent_VentOpened");
			HOTween.To(ventCover.GetComponent<tk2dSprite>(), 1.0f, new TweenParms().Prop("color", Color.clear).OnComplete(VentOpenComplete));
		}
		GameManager.Instance.HUD.AllowInput();
	}
	
	private void VentOpenComplete() {
		GameObject embedPanel = gameObject.transform.parent.FindChild("EmbedPanel").gameObject;
		embedPanel.GetComponent<EmbedScenePanelController>().CloseEmbed();
	}
}
