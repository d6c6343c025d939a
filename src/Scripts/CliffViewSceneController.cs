/*
 * Restores the cliff view on each navigation: it plays the background music and shows both rope
 * pieces once the rope is placed, or the look-down hotspot if not. It closes its embed panel when
 * the scene's all-items reward is added.
 */
using UnityEngine;

public class CliffViewSceneController : MonoBehaviour {

	public GameObject Rope1;
	public GameObject Rope2;
	public GameObject BackgroundMusic;
	public GameObject LookDown;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	private void Navigate()
	{
		if (BackgroundMusic != null)
		{
			GameManager.Instance.HUD.SoundEffects.PlayBackgroundMusic(BackgroundMusic.name);
		}

		// The look-down hotspot and the ropes are exclusive, so once the rope is placed the
		// descent replaces the look-down hotspot.
		if (GameManager.Instance.State.IsCliffRockRopePlaced)
		{
			Rope1.SetActive(true);
			Rope2.SetActive(true);
			LookDown.SetActive(false);
		}
		else
		{
			LookDown.SetActive(true);
		}
	}

	private void ItemAdded(HUDController.InventoryItem item) {
		if (gameObject.transform.parent.gameObject.GetComponent<HOScene>().TypeOfScene == HOScene.SceneType.Embed && item == gameObject.transform.parent.gameObject.GetComponent<HOScene>().AllItemsFoundReward) {
			gameObject.transform.parent.FindChild("EmbedPanel").GetComponent<EmbedScenePanelController>().CloseEmbed();
		}
	}
	
	private void HiddenObjectsFound() {
	}
}
