/*
 * On each Navigate, shows the tree's bird only until walnuts are placed in the bath, and the
 * minute hand only until it is taken. ItemAdded closes the embed when the parent scene's all-items
 * reward is added.
 */
using UnityEngine;

public class TrainStationFrontTreeSceneController : MonoBehaviour {

	public GameObject Bird;
	public GameObject MinuteHand;
	
	void Start ()
	{
	
	}
	
	void Update ()
	{
	
	}
	
	void Navigate()
	{
		Debug.Log("TrainStationFrontDoorSceneController: Navigate");
		
		if(GameManager.Instance.State.IsTrainStationFrontBirdBathCrackedWalnutsPlaced)
		{
			// Once fed, the bird leaves the tree; TrainStationFrontSceneController shows it at the
			// bath instead.
			Bird.SetActive(false);
		} else {
			Bird.SetActive(true);
		}
		
		if(GameManager.Instance.State.IsTrainStationFrontTreeMinuteHandTaken)
		{
			MinuteHand.SetActive(false);
		} else {
			MinuteHand.SetActive(true);
		}
	}
	
	void ItemAdded(HUDController.InventoryItem item)
	{
        if (gameObject.transform.parent.gameObject.GetComponent<HOScene>().TypeOfScene == HOScene.SceneType.Embed && item == gameObject.transform.parent.gameObject.GetComponent<HOScene>().AllItemsFoundReward)
        {
            gameObject.transform.parent.FindChild("EmbedPanel").GetComponent<EmbedScenePanelController>().CloseEmbed();
        }
	}
	
	void HiddenObjectsFound()
	{
		
	}
}
