/*
 * Keeps the platform bench embed in step with its three pickups: walnut, note and clock key.
 */
using UnityEngine;

public class TrainStationBenchSceneController : MonoBehaviour {

	public GameObject NotePlaced;
	public GameObject UnfoldedNote;
	
	void Start ()
	{
	
	}
	
	void Update ()
	{
	
	}
	
	void Navigate()
	{
        // After the clock key is taken, and while the note is still there, the placed note is
        // swapped for its unfolded version.
        if (GameManager.Instance.State.IsTrainStationPlatformBenchClockKeyTaken && !GameManager.Instance.State.IsTrainStationPlatformBenchNoteTaken)
		{
			NotePlaced.SetActive(false);
			UnfoldedNote.SetActive(true);
		}
	}
		
	void ItemAdded(HUDController.InventoryItem item)
	{
		// The embed closes only when it is an Embed scene and all three bench flags are set,
		// whatever item was just added.
		if (gameObject.transform.parent.gameObject.GetComponent<HOScene>().TypeOfScene == HOScene.SceneType.Embed && 
			GameManager.Instance.State.IsTrainStationPlatformBenchWalnutTaken && 
			GameManager.Instance.State.IsTrainStationPlatformBenchNoteTaken &&
			GameManager.Instance.State.IsTrainStationPlatformBenchClockKeyTaken)
        {
            gameObject.transform.parent.FindChild("EmbedPanel").GetComponent<EmbedScenePanelController>().CloseEmbed();
		}
	}
	
	void HiddenObjectsFound()
	{
		
	}
}
