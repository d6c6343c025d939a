/*
 * Each time the train hallway is entered, starts the background music named by the BackgroundMusic
 * object and hides the pencil sharpener if it has been taken.
 */
using UnityEngine;

public class TrainHallwaySceneController : MonoBehaviour {

	public GameObject BackgroundMusic;
	public GameObject PencilSharpener;

	void Start ()
	{

	}
	
	void Update ()
	{
	
	}
	
	private void Navigate()
	{
		if(BackgroundMusic != null)
		{
            GameManager.Instance.HUD.SoundEffects.PlayBackgroundMusic(BackgroundMusic.name);
		}
		
		if(GameManager.Instance.State.IsTrainHallwayPencilSharpenerTaken)
		{
			PencilSharpener.SetActive(false);
		}
	}
	
	private void ItemAdded(HUDController.InventoryItem item)
	{	
		// When this scene is shown as an embed, receiving the parent HOScene's AllItemsFoundReward
		// closes the embed panel; in other scene types nothing happens.
		if(gameObject.transform.parent.gameObject.GetComponent<HOScene>().TypeOfScene == HOScene.SceneType.Embed && item == gameObject.transform.parent.gameObject.GetComponent<HOScene>().AllItemsFoundReward)
		{
			gameObject.transform.parent.FindChild("EmbedPanel").GetComponent<EmbedScenePanelController>().CloseEmbed();
		}
	}
	
	private void HiddenObjectsFound()
	{
		
	}
}
