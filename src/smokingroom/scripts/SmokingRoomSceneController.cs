/*
 * Restores the smoking room when Navigate runs. It starts the assigned background music and the
 * looping ambient noise, then hides the Table object once the cigar cutter is taken and the Clock
 * object once the die is taken. ItemAdded closes the parent embed when the added item is that
 * HOScene's all-items-found reward.
 */
using UnityEngine;

public class SmokingRoomSceneController : MonoBehaviour 
{
	public GameObject BackgroundMusic;
	public GameObject Table;
	public GameObject Clock;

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

		GameManager.Instance.HUD.SoundEffects.Play("SmokingRoom_AmbientNoise", true, true);

        if (GameManager.Instance.State.IsSmokingRoomTableCigarCutterTaken)
        {
            Table.SetActive(false);
        }

		if (GameManager.Instance.State.IsSmokingRoomClockDieTaken)
		{
			Clock.SetActive(false);
		}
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
