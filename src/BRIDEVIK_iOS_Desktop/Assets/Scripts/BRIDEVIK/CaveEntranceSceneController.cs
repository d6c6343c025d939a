/*
 * Sets up the cave entrance scene when Navigate runs. It starts the optional background music and
 * the looping falling-rocks ambience. It shows Thomas if the saved-Thomas flag is set and Adena
 * otherwise, each only until that character has been spoken to. It also closes the scene's embed
 * panel once an embedded scene's all-items reward reaches the inventory.
 */
using UnityEngine;

public class CaveEntranceSceneController : MonoBehaviour
{
public GameObject Thomas;

public GameObject Adena;

public GameObject BackgroundMusic;

private void Start()
{
}

private void Update()
{
}

private void Navigate()
{
	if (this.BackgroundMusic != null)
	{
		GameManager.Instance.HUD.SoundEffects.PlayBackgroundMusic(this.BackgroundMusic.name);
	}
	if (GameManager.Instance.State.IsCenterIslandChoiceThomasSaved)
	{
		if (!GameManager.Instance.State.IsCaveEntranceThomasSpokenTo)
		{
			this.Thomas.SetActive(true);
		}
		else
		{
			this.Thomas.SetActive(false);
		}
	}
	else if (!GameManager.Instance.State.IsCaveEntranceAdenaSpokentTo)
	{
		this.Adena.SetActive(true);
	}
	else
	{
		this.Adena.SetActive(false);
	}
	GameManager.Instance.HUD.SoundEffects.Play("Chapter7_AmbientRocksFalling", true, true);
}

private void ItemAdded(HUDController.InventoryItem item)
{
	// The panel closes only in an Embed scene and only for the exact reward item; any other item
	// added leaves it open.
	if (base.gameObject.transform.parent.gameObject.GetComponent<HOScene>().TypeOfScene == HOScene.SceneType.Embed && item == base.gameObject.transform.parent.gameObject.GetComponent<HOScene>().AllItemsFoundReward)
	{
		base.gameObject.transform.parent.FindChild("EmbedPanel").GetComponent<EmbedScenePanelController>().CloseEmbed();
	}
}

private void HiddenObjectsFound()
{
}
}
