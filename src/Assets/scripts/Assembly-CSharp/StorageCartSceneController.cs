/*
 * Scene hooks for the storage cart. Navigate starts the background music named after the
 * BackgroundMusic object, if one is set, hides the crate once the barbital is taken and hides the
 * bucket once the lard is taken. ItemAdded closes the embed panel when this is an embed scene and
 * the added item is the scene's all-items reward.
 */
using Holoville.HOTween;
using Holoville.HOTween.Core;
using UnityEngine;

public class StorageCartSceneController : MonoBehaviour {
	public GameObject Crate;
	public GameObject Bucket;
	public GameObject BackgroundMusic;
	
	// Use this for initialization
	private void Start () {
	
	}
	
	// Update is called once per frame
	private void Update () {
	
	}

	private void Navigate() {
		if (BackgroundMusic != null)
			GameManager.Instance.HUD.SoundEffects.PlayBackgroundMusic(BackgroundMusic.name);
		
		if (GameManager.Instance.State.IsStorageCartBarbitalTaken)
			Crate.SetActive(false);
		if (GameManager.Instance.State.IsStorageCartBucketLardTaken)
			Bucket.SetActive(false);
	}

	private void ItemAdded(HUDController.InventoryItem item) {
		//if embed show embed reward panel
		if (gameObject.transform.parent.gameObject.GetComponent<HOScene>().TypeOfScene == HOScene.SceneType.Embed && item == gameObject.transform.parent.gameObject.GetComponent<HOScene>().AllItemsFoundReward) {
			GameObject embedPanel = gameObject.transform.parent.FindChild("EmbedPanel").gameObject;
			embedPanel.GetComponent<EmbedScenePanelController>().CloseEmbed();
		}
	}

	private void HiddenObjectsFound()
	{
	}
}
