/*
 * Opens the storage crate with the screwdriver and keeps the barbital locked behind it. Start
 * restores state: for an opened crate, the boards, cracks and screwdriver are hidden and the
 * barbital is hidden or clickable depending on whether it was taken; otherwise the barbital's
 * collider is off. Using the screwdriver saves the opened flag, consumes the screwdriver and plays
 * a four-step sequence (fade in, dip, twist, fade out; 2.75 seconds in total), while the placed
 * boards fade after 2.2 seconds and the break sound plays at 1.8 seconds. CrateOpeningComplete
 * then hides the cracked boards and makes the barbital clickable.
 */
using System.Collections;
using Holoville.HOTween;
using UnityEngine;

public class StorageCartCrateCrateController : MonoBehaviour {
	public GameObject LeftPlaced;
	public GameObject RightPlaced;
	public GameObject LeftCracked;
	public GameObject RightCracked;
	public GameObject Barbital;
	public GameObject Screwdriver;
	
	// Use this for initialization
	private void Start () {
		//init state
		if (GameManager.Instance.State.IsStorageCartCrateOpened) {
			gameObject.collider.enabled = false;
			LeftPlaced.SetActive(false);
			RightPlaced.SetActive(false);
			LeftCracked.SetActive(false);
			RightCracked.SetActive(false);
			Screwdriver.SetActive(false);
			if (GameManager.Instance.State.IsStorageCartBarbitalTaken) {
				Barbital.SetActive(false);
			}
			else {
				Barbital.collider.enabled = true;
			}
		}
		else {
			// Until the crate is opened, the barbital lies under the boards and must not react to
			// clicks.
			Barbital.collider.enabled = false;
		}
	}
	
	// Update is called once per frame
	private void Update () {
	
	}
	
	private void OnMouseEnter() {
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Hand);
	}
	
	private void OnMouseExit() {
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
	}

	//coroutine to delay playing a sfx
	private IEnumerator DelaySfx() {
		yield return new WaitForSeconds(1.8f);
		GameManager.Instance.HUD.SoundEffects.Play("StorageCartCrate_BreakBoards");
	}
	
	private void OnMouseUpAsButton() {
		//if using screwdriver
		if (GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.Screwdriver) {
			// The flag is saved before the animation runs, so a later Start restores the opened
			// layout even if the sequence never finished.
			GameManager.Instance.State.IsStorageCartCrateOpened = true;

			GameManager.Instance.HUD.RemoveItemFromInventory(HUDController.InventoryItem.Screwdriver);
			collider.enabled = false;
			
			HOTween.To(LeftPlaced.GetComponent<tk2dSprite>(),1.0f, new TweenParms().Delay(2.2f).Prop("color", Color.clear));
			HOTween.To(RightPlaced.GetComponent<tk2dSprite>(),1.0f, new TweenParms().Delay(2.2f).Prop("color", Color.clear));
			
			StartCoroutine(DelaySfx());
			
			Sequence seq = new Sequence(new SequenceParms().OnComplete(CrateOpeningComplete));
			//play screwdriver animation
			//screwdriver fade in
			seq.Append(HOTween.To(Screwdriver.GetComponent<tk2dSprite>(),0.5f, new TweenParms().Prop("color", Color.white).Ease(EaseType.Linear)));
			//screwdriver dips in to crack wood
			seq.Append(HOTween.To(Screwdriver.transform,0.75f, new TweenParms().Prop("localPosition", new Vector3(-28.5f, 16.5f, 0.125f)).Ease(EaseType.Linear)));
			//screwdriver rotates to clear wood
			seq.Append(HOTween.To(Screwdriver.transform,1.0f, new TweenParms().Prop("localRotation", new Vector3(0.0f, 0.0f, -5.0f)).Ease(EaseType.Linear)));			
			//screwdriver fade out
			seq.Append(HOTween.To(Screwdriver.GetComponent<tk2dSprite>(),0.5f, new TweenParms().Prop("color", Color.clear).Ease(EaseType.Linear)));
			
			seq.Play();
		}
		else if (GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None) {
			// With no item selected, only a hint is queued and nothing is returned to the
			// inventory.
			GameManager.Instance.HUD.QueueDialog("I need something to help me pry the wood open.");
		}
		else { 
			GameManager.Instance.HUD.QueueDialog("I don't think I can use this on that.");
			GameManager.Instance.HUD.ReturnSelectedItem();
		}
	}
	
	private void CrateOpeningComplete() {
		LeftCracked.SetActive(false);
		RightCracked.SetActive(false);
		Barbital.collider.enabled = true;
	}
}
