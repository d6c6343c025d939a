/*
 * Restores the upper deck when Navigate runs. It plays the assigned music, hides the wrench once
 * taken and the whole chair once both nut and wrench are taken, and swaps the raised boat, tarp
 * and crank for the lowered boat and tarp. The lowered boat's collider goes off once the skimmer
 * top is taken, and the ambient loop starts last.
 */
using UnityEngine;

public class UpperDeckSceneController : MonoBehaviour 
{
	public GameObject Wrench;
	public GameObject BoatUp;
	public GameObject BoatDown;
	public GameObject TarpUp;
	public GameObject TarpDown;
	public GameObject BackgroundMusic;
	public GameObject Crank;
	public GameObject Chair;

	private void Start()
	{

	}
	
	private void Update()
	{
		
	}
	
	private void Navigate()
	{
		if (BackgroundMusic != null)
			GameManager.Instance.HUD.SoundEffects.PlayBackgroundMusic(BackgroundMusic.name);

		// If player has taken Wrench from Chair
		if (GameManager.Instance.State.IsUpperDeckChairWrenchTaken)
		{
			Wrench.SetActive(false);
		}
		// This is the same both-items condition that UpperDeckChairSceneController uses to close
		// the chair embed.
		if (GameManager.Instance.State.IsUpperDeckChairNutTaken && GameManager.Instance.State.IsUpperDeckChairWrenchTaken)
		{
			Chair.SetActive(false);
		}
		if (GameManager.Instance.State.IsUpperDeckBoatLeverLifeBoatLowered)
		{
			this.BoatDown.SetActive(true);
			this.TarpDown.SetActive(true);
			
			this.BoatUp.SetActive(false);
			this.TarpUp.SetActive(false);
			this.Crank.SetActive(false);
		}
		if (GameManager.Instance.State.IsUpperDeckLifeBoatSkimmerTopTaken)
		{
			this.BoatDown.collider.enabled = false;
		}

		GameManager.Instance.HUD.SoundEffects.Play("UpperDeck_AmbientNoise", true, true);
	}

    private void ItemAdded(HUDController.InventoryItem item)
    {
        if (transform.parent.gameObject.GetComponent<HOScene>().TypeOfScene == HOScene.SceneType.Embed &&
            item == transform.parent.gameObject.GetComponent<HOScene>().AllItemsFoundReward)
        {
            transform.parent.FindChild("EmbedPanel").GetComponent<EmbedScenePanelController>().CloseEmbed();
        }
    }

    private void HiddenObjectsFound()
    {
		
    }
}
