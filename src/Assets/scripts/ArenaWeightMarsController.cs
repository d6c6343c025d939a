/*
 * Pick-up for the Mars weight. Any click takes it regardless of the selected item: it sets the
 * saved flag, shows the Mars inventory dialog and hides the object. Start hides it on load once
 * taken, and ArenaSceneController also hides it on Navigate from the same flag.
 */
using UnityEngine;

public class ArenaWeightMarsController : MonoBehaviour {
	
	// Use this for initialization
    void Start() {
		if (GameManager.Instance.State.IsArenaWeightMarsTaken == true ) {
			this.gameObject.SetActive(false);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnMouseEnter() {
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Hand);
	}
					
	void OnMouseExit() {
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);		
	}
	
    void OnMouseUpAsButton() {
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
		GameManager.Instance.State.IsArenaWeightMarsTaken = true;
		GameManager.Instance.HUD.ShowInventoryDialog(HUDController.InventoryItem.Mars);
		this.gameObject.SetActive(false);
    }	
}
