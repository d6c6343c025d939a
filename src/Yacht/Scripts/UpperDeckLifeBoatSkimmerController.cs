using UnityEngine;

/// <summary>
/// Picks up the skimmer net once. The object hides itself after the click.
/// </summary>
public class UpperDeckLifeBoatSkimmerController : MonoBehaviour {
	
	// Use this for initialization
	void Start () {}
	
	// Update is called once per frame
	void Update () {}
	
	void OnMouseEnter() {
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Hand);
	} //end OnMouseEnter
	
	void OnMouseExit() {
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
	} //end OnMouseExit
	
	void OnMouseUpAsButton() {
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
		
		GameManager.Instance.State.IsUpperDeckLifeBoatSkimmerTopTaken = true;
		
		GameManager.Instance.HUD.ShowInventoryDialog(HUDController.InventoryItem.SkimmerNet);
		
		this.gameObject.SetActive(false);
	} //end OnMouseUpAsButton
}
