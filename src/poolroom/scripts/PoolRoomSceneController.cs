/*
 * Restores the pool room from saved game state when Navigate runs. It starts the assigned
 * background music and the looping ambient noise, hides the pool once the floating paper is taken,
 * and shows the skimmer mask in place of the skimmer embed once the handle is taken. ItemAdded
 * closes the embed panel when the parent HOScene is an embed and the added item is its
 * all-items-found reward.
 */
using UnityEngine;

public class PoolRoomSceneController : MonoBehaviour 
{
	public GameObject Cloud;
	public GameObject BackgroundMusic;
	public GameObject Pool;
	public GameObject SkimmerMask;
	public GameObject SkimmerEmbed;
	
	private void Start()
	{

	}
	
	private void Update()
	{
		
	}
	
	public void Idle()
	{

	}
	
	private void Navigate()
	{
		// Music is optional, so with no BackgroundMusic object assigned only the ambient loop
		// plays.
		if (BackgroundMusic != null)
			GameManager.Instance.HUD.SoundEffects.PlayBackgroundMusic(BackgroundMusic.name);

		GameManager.Instance.HUD.SoundEffects.Play("PoolRoom_AmbientNoise", true, true);

        if (GameManager.Instance.State.IsPoolRoomWaterFloatingPaperTaken)
        {
            Pool.SetActive(false);
        }

		if (GameManager.Instance.State.IsPoolRoomSkimmerSkimmerHandleTaken)
		{
			SkimmerMask.SetActive(true);
			SkimmerEmbed.SetActive(false);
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
