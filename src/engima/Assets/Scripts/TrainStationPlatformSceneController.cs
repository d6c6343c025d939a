/*
 * On each Navigate, marks the platform visited, starts the music and the ambient platform sound,
 * and hides the bench navigation once all three bench items are taken.
 */
using UnityEngine;

public class TrainStationPlatformSceneController : MonoBehaviour {

	public GameObject BenchNav;
	public GameObject BackgroundMusic;
	
	void Start ()
	{
	
	}
	
	void Update ()
	{
	
	}
	
	void Navigate()
	{
		GameManager.Instance.State.IsTrainStationPlatformVisited = true;
		
		if(BackgroundMusic != null)
		{
            GameManager.Instance.HUD.SoundEffects.PlayBackgroundMusic(BackgroundMusic.name);
		}
        GameManager.Instance.HUD.SoundEffects.Play("TrainStationPlatform_AmbientNoise", true);
		
        // The bench hotspot stays active while the clock key, the walnut or the note is still
        // there, so the player can go back to the bench.
        if (GameManager.Instance.State.IsTrainStationPlatformBenchClockKeyTaken && 
			GameManager.Instance.State.IsTrainStationPlatformBenchWalnutTaken && 
			GameManager.Instance.State.IsTrainStationPlatformBenchNoteTaken)
		{
            BenchNav.SetActive(false);
        }
        else
        {
			BenchNav.SetActive(true);
		}	
	}
	
	void ItemAdded(HUDController.InventoryItem item)
	{
		
	}
	
	void HiddenObjectsFound()
	{
		
	}
}
