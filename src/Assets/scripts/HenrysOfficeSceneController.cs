/*
 * Sets up Henry's office each time Navigate runs. It starts the background music named after the
 * BackgroundMusic object when one is assigned, loops the ambient noise, and hides the poster once
 * its note has been taken.
 */
using UnityEngine;
using Holoville.HOTween;

public class HenrysOfficeSceneController : MonoBehaviour {
	
	public GameObject BackgroundMusic;
	public GameObject Desk;
	public GameObject Poster;

	// Use this for initialization
	void Start () {	
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	private void Navigate()
	{
		if(BackgroundMusic != null)
			GameManager.Instance.HUD.SoundEffects.PlayBackgroundMusic(BackgroundMusic.name);
		GameManager.Instance.HUD.SoundEffects.Play("HenrysOffice_AmbientNoise", true);
		
		if (GameManager.Instance.State.IsHenrysOfficePosterNoteTaken)
		{
			Poster.SetActive(false);
		}
	}
	
	private void ItemAdded(HUDController.InventoryItem item)
	{
		// Closes the embed only when the parent HOScene is an Embed scene and the added item
		// equals that scene's AllItemsFoundReward.
		if (this.gameObject.transform.parent.gameObject.GetComponent<HOScene>().TypeOfScene ==  HOScene.SceneType.Embed && item == this.gameObject.transform.parent.gameObject.GetComponent<HOScene>().AllItemsFoundReward)
		{
			this.gameObject.transform.parent.FindChild("EmbedPanel").GetComponent<EmbedScenePanelController>().CloseEmbed();
		}
	}
	
		/*  Called when a hidden object is found */
	private void HiddenObjectsFound() 
	{
		
	}
}
