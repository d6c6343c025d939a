/*
 * Swaps the small poster note for the LargeNote object on click. The large note starts fully
 * transparent and fades to opaque over half a second, and this small note deactivates so it cannot
 * be clicked again.
 */
using UnityEngine;
using Holoville.HOTween;

public class HenrysOfficePosterNoteController : MonoBehaviour {
	public GameObject LargeNote;

	// Use this for initialization
	void Start () {	
	}
	
	// Update is called once per frame
	void Update () {		
	}

	void OnMouseEnter() {
		if (!GameManager.Instance.HUD.IsInputOverGUI) GameManager.Instance.SetActiveCursor(GameManager.CursorType.Hand);
	}
	
	void OnMouseExit() {
		if (!GameManager.Instance.HUD.IsInputOverGUI) GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
	}
	
	void OnMouseUpAsButton() {
		if (!GameManager.Instance.HUD.IsInputOverGUI) {
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
			// Alpha is forced to 0 before activation so the tween below always fades in from
			// invisible, rather than popping in at whatever colour it last had.
			LargeNote.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
			HOTween.To(LargeNote.GetComponent<tk2dSprite>(), 0.5f, new TweenParms().Prop("color", Color.white));
			LargeNote.SetActive(true);
			gameObject.SetActive(false);
		}
	}
}
