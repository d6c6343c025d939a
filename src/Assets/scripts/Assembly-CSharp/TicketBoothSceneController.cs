/*
 * On Navigate, starts the scene's background music named after the BackgroundMusic object when one
 * is set. It also makes the nutcracker clickable only while the cracked walnut has not been taken.
 */
using Holoville.HOTween;
using Holoville.HOTween.Core;
using UnityEngine;

public class TicketBoothSceneController : MonoBehaviour {
	public GameObject Nutcracker;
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
		
		if (GameManager.Instance.State.IsTicketBoothNutcrackerWalnutCrackedTaken) {
			Nutcracker.collider.enabled = false;
		}
		else {
			Nutcracker.collider.enabled = true;
		}
	}

	private void ItemAdded(HUDController.InventoryItem item) {
	}
	
	private void HiddenObjectsFound()
	{
	}
}
