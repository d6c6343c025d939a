/*
 * Lets the player pull a paper scrap out of the restaurant drain with the forceps item. A click
 * with forceps selected plays the forceps animation and fades in PieceOut, which the player then
 * clicks to collect. When the animation ends, the forceps fade out and this object hides itself.
 * Any other item is handed back with a refusal line, and an empty hand only gets a line of dialog.
 */
using UnityEngine;

public class RestaurantDrainCenterPieceInController : MonoBehaviour {
	
	public GameObject PieceOut;
	public GameObject Forceps;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Registered on the forceps animator in OnMouseUpAsButton. It hides this object at once while
	/// the forceps fade to clear over half a second.
	/// </summary>
	void ForcepsAnimationComplete(tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip) {
		Holoville.HOTween.HOTween.To(Forceps.GetComponent<tk2dSprite>(), 
			0.5f, 
			new Holoville.HOTween.TweenParms()
				.Prop ("color", Color.clear)
				.OnComplete(HideForcepsComplete));
		
		gameObject.SetActive(false);
		GameManager.Instance.HUD.QueueDialog("I think I can grab it, now");
	}
	
	void HideForcepsComplete() {
		Forceps.SetActive(false);
	}
	
	void OnMouseEnter() {
		if (!GameManager.Instance.HUD.IsInputOverGUI) {
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Hand);
		}
    }
	
    void OnMouseExit() {
        if (!GameManager.Instance.HUD.IsInputOverGUI) {
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
		}
    }
	
	void OnMouseUpAsButton() {
		
		if (!GameManager.Instance.HUD.IsInputOverGUI) {
			if (GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.Forceps) {
				// Stops a second click from restarting the sequence while the animation runs.
				gameObject.collider.enabled = false;
				PieceOut.SetActive(true);
				// PieceOut starts fully transparent so the tween below can fade it to white after
				// a half-second delay.
				PieceOut.GetComponent<tk2dSprite>().color = new Color(1.0f, 1.0f, 1.0f, 0.0f); 
				Holoville.HOTween.HOTween.To(
					PieceOut.GetComponent<tk2dSprite>(),
					0.5f,
					new Holoville.HOTween.TweenParms()
						.Prop ("color", Color.white)
						.Delay(0.5f)
				);
				
				
				// The forceps are used up only once the apartment knob flag is set; otherwise they
				// go back to the inventory.
				if (GameManager.Instance.State.IsEllysApartmentKnobTaken) {
					GameManager.Instance.HUD.RemoveItemFromInventory(HUDController.InventoryItem.Forceps);
				} else {
					GameManager.Instance.HUD.ReturnSelectedItem();
				}
				GameManager.Instance.State.IsRestaurantScrapGrabbed = true;
				GameManager.Instance.HUD.SoundEffects.Play("RestaurantDrain_ForcepsPaper");
				Forceps.SetActive(true);
				Forceps.GetComponent<tk2dSpriteAnimator>().AnimationCompleted = ForcepsAnimationComplete;
				Forceps.GetComponent<tk2dSpriteAnimator>().Play();
				
				
			} else if (GameManager.Instance.HUD.SelectedItem != HUDController.InventoryItem.None) {
                GameManager.Instance.HUD.QueueDialog("I don't think I can use that on this.");
				GameManager.Instance.HUD.ReturnSelectedItem();
			} else {
                GameManager.Instance.HUD.QueueDialog("I can't seem to reach it.");
			}
		}
	}
}
