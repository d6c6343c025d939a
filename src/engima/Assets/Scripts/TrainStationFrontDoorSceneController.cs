/*
 * Each time the door embed is entered, shows the static hour hand above the door unless the saved
 * state says it is already on the ground. ItemAdded closes the embed when the parent scene's
 * all-items reward is added.
 */
using UnityEngine;

public class TrainStationFrontDoorSceneController : MonoBehaviour {

	public GameObject HourHandStatic;
	public GameObject HourHandFalling;
	
	void Start ()
	{
	
	}
	
	void Update ()
	{
	
	}
	
	void Navigate()
	{
		Debug.Log("TrainStationFrontDoorSceneController: Navigate");
		
		if(GameManager.Instance.State.IsTrainStationFrontDoorHourHandOnGround)
		{
			HourHandStatic.SetActive(false);
		} else {
			HourHandStatic.SetActive(true);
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
