/*
 * Restores and advances the flower pot close-up from saved State flags. Navigate re-shows the bowl
 * and the later-stage objects. ItemAdded closes the embedded view when its reward item arrives. A
 * click with the bowl selected places it, which the dig spot needs before any digging.
 */
using UnityEngine;

public class UpperDeckHallwayFlowerPotSceneController : MonoBehaviour {
	
	public GameObject Bowl;
	public GameObject Dirt2;
	public GameObject Scoop2;
	public GameObject LockingDevice;
	public GameObject Key;
	public GameObject LeatherRing;
	
	// Use this for initialization
	void Start () {}
	
	// Update is called once per frame
	void Update () {}
	
	void Navigate() {
		if(GameManager.Instance.State.IsUpperDeckHallwayFlowerPotBowlPlaced) {
			Bowl.SetActive(true);
		}
		
		// This block shows the key and ring. The ring-cut and key-taken checks below must come
		// after it so they can hide them again.
		if(GameManager.Instance.State.IsUpperDeckHallwayFlowerPotDirtRemoved) {
			Dirt2.SetActive(true);
			Scoop2.SetActive(true);
			LockingDevice.SetActive(true);
			Key.SetActive(true);
			LeatherRing.SetActive(true);
		}
		
		if(GameManager.Instance.State.IsUpperDeckHallwayFlowerPotLeatherRingCut) {
			LeatherRing.SetActive(false);
		}
		
		if(GameManager.Instance.State.IsUpperDeckHallwayFlowerPotSuiteKeyTaken) {
			Key.SetActive(false);
		}
	} //end Navigate
	
	void ItemAdded(HUDController.InventoryItem item) {
		// Closes only when the parent HOScene is an embed and the added item is its
		// AllItemsFoundReward. The parent's EmbedPanel child does the closing.
		if(gameObject.transform.parent.gameObject.GetComponent<HOScene>().TypeOfScene == HOScene.SceneType.Embed &&
			item == gameObject.transform.parent.gameObject.GetComponent<HOScene>().AllItemsFoundReward) {
			gameObject.transform.parent.FindChild("EmbedPanel").GetComponent<EmbedScenePanelController>().CloseEmbed();
		}
	}
	
	void HiddenObjectsFound() {
	}
	
	void OnMouseEnter() {
	} //end OnMouseEnter
	
	void OnMouseExit() {
	} //end OnMouseExit
	
	void OnMouseUpAsButton() {
		// Any other selected item is ignored, with no dialog.
		if(GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.Bowl) {
			GameManager.Instance.State.IsUpperDeckHallwayFlowerPotBowlPlaced = true;
			GameManager.Instance.HUD.SoundEffects.Play("UpperDeckHallwayFlowerPot_PlaceBowl");
			GameManager.Instance.HUD.RemoveItemFromInventory(HUDController.InventoryItem.Bowl);
			Bowl.SetActive(true);
		}
	} //end OnMouseUpAsButton
}
