/*
 * Drives the bucket close-up. Start restores either the scooped-lard look or a closed lid with an
 * unclickable lard. OpenLid starts a timed frame animation that Update steps through: Lid1 to Lid4
 * are shown one at a time as elapsed time passes 0.1, 0.2 and 0.3 seconds, and at 0.5 seconds the
 * last frame is hidden and the lard becomes clickable. ItemAdded closes the embed panel when this
 * is an embed scene and the item is its all-items reward.
 */
using Holoville.HOTween;
using UnityEngine;

public class StorageCartBucketSceneController : MonoBehaviour {
	public GameObject LardScooped;
	public GameObject Lard;
	public GameObject Lid1;
	public GameObject Lid2;
	public GameObject Lid3;
	public GameObject Lid4;

	//lid animation perposes
	private bool isOpening;
	private float elapsedTime;

	// Use this for initialization
	private void Start () {
		if (GameManager.Instance.State.IsStorageCartBucketLardTaken) {
			LardScooped.SetActive(true);
			Lid1.SetActive(false);
		} 
		else {
			Lard.collider.enabled = false;
		}
	}
	
	// Update is called once per frame
	private void Update () {
		//if lid is opening
		if (isOpening) {
			elapsedTime += Time.deltaTime;
			// The activeSelf check makes each swap happen once, even though several frames fall
			// inside each 0.1-second window.
			if (elapsedTime >= 0.1f && elapsedTime < 0.2f && !Lid2.activeSelf) {
				Lid1.SetActive(false);
				Lid2.SetActive(true);
			}
			if (elapsedTime >= 0.2f && elapsedTime < 0.3f && !Lid3.activeSelf) {
				Lid2.SetActive(false);
				Lid3.SetActive(true);
			}
			if (elapsedTime >= 0.3f && elapsedTime < 0.4f && !Lid4.activeSelf) {
				Lid3.SetActive(false);
				Lid4.SetActive(true);
			}
			if (elapsedTime >= 0.5f) {
				Lid4.SetActive(false);
				Lard.collider.enabled = true;
				isOpening = false;
			}
		}
	}

	private void Navigate() {
		Debug.Log("StorageCartBucketSceneController: Navigate");
	}

	private void ItemAdded(HUDController.InventoryItem item) {
		if (gameObject.transform.parent.gameObject.GetComponent<HOScene>().TypeOfScene == HOScene.SceneType.Embed && item == gameObject.transform.parent.gameObject.GetComponent<HOScene>().AllItemsFoundReward) {
			GameObject embedPanel = gameObject.transform.parent.FindChild("EmbedPanel").gameObject;
			embedPanel.GetComponent<EmbedScenePanelController>().CloseEmbed();
		}
	}

	private void HiddenObjectsFound()
	{
	}

	public void OpenLid() {
		isOpening = true;
		GameManager.Instance.HUD.SoundEffects.Play("StorageCartBucket_GetLard");
	}
}
