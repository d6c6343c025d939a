/*
 * Closes the parent's EmbedPanel when an item is added while the parent scene is embedded, and
 * marks the medicine-cabinet introduction complete once the hidden objects are found.
 */
using UnityEngine;

public class BathroomMedicineCabinetSceneController : MonoBehaviour {
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	private void Navigate() {

	}
	
	private void ItemAdded(HUDController.InventoryItem item) {
		if (transform.parent.gameObject.GetComponent<HOScene>().TypeOfScene == HOScene.SceneType.Embed) {
			transform.parent.FindChild("EmbedPanel").GetComponent<EmbedScenePanelController>().CloseEmbed();
		}
	}
	
	private void HiddenObjectsFound() {
		GameManager.Instance.State.IsIntroductionMedicineCabinetComplete = true;
	}
}
