/*
 * Clears a piece of junk out of the drawer when clicked. The collider is turned off so it cannot
 * be clicked again, the sprite fades to clear over one second, a move sound plays and the cursor
 * is reset.
 */
using Holoville.HOTween;
using UnityEngine;

public class KitchenCartDrawerJunkController : MonoBehaviour {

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
		gameObject.collider.enabled = false;
		HOTween.To(gameObject.GetComponent<tk2dSprite>(), 1.0f, new TweenParms().Prop("color", Color.clear));
		GameManager.Instance.HUD.SoundEffects.Play("KitchenCartDrawer_MoveObjects");	
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
	}
}
