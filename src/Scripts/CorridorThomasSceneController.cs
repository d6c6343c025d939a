/*
 * Restores the corridor Thomas embed on navigation, hiding both Thomas figures after he departs
 * and the machete once it is taken. It closes its embed panel when the scene's all-items reward is
 * added.
 */
using UnityEngine;

public class CorridorThomasSceneController : MonoBehaviour {
	
	public GameObject Thomas;
	public GameObject Machete;
	public GameObject AnimatedThomas;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	private void Navigate()
	{
		// The static and animated figures are hidden together, because either may be the one
		// showing.
		if (GameManager.Instance.State.IsCorridorThomasDeparted) {
			Thomas.SetActive(false);
			AnimatedThomas.SetActive(false);
		}
		if (GameManager.Instance.State.IsCorridorThomasMacheteTaken)
			Machete.SetActive(false);
	}
	
	private void ItemAdded(HUDController.InventoryItem item) {
		// The panel closes only for an embed parent scene and that scene's all-items reward,
		// looked up by the child name "EmbedPanel".
		if (gameObject.transform.parent.gameObject.GetComponent<HOScene>().TypeOfScene == HOScene.SceneType.Embed && item == gameObject.transform.parent.gameObject.GetComponent<HOScene>().AllItemsFoundReward) {
			gameObject.transform.parent.FindChild("EmbedPanel").GetComponent<EmbedScenePanelController>().CloseEmbed();
		}
	}
	
	private void HiddenObjectsFound() {
	}
}
