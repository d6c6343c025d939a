/*
 * Rebuilds the station front from saved state on each Navigate: the music, the fallen hour hand,
 * the bird at the bath and the tree embed. On the first visit it blocks input, then after one
 * second marks the front visited and shows the catch-the-train task.
 */
using UnityEngine;
using System.Collections;

public class TrainStationFrontSceneController : MonoBehaviour {

	public GameObject HourHandGround;
	public GameObject HourHandDoor;
	public GameObject DoorEmbed;
	public GameObject Bird;
	public GameObject BirdBath;
	public GameObject TreeEmbed;
	public GameObject BackgroundMusic;
	
	void Start ()
	{
	
	}
	
	void Update ()
	{
	
	}
		
	private IEnumerator DelayTask()
	{	
		// The visited flag is set only after the one-second wait, so a Navigate within that second
		// still sees the front as unvisited.
		yield return new WaitForSeconds(1);
		GameManager.Instance.State.IsTrainStationFrontVisited = true;
        GameManager.Instance.HUD.ShowTask(TaskPanelController.Task.C2CatchTheTrain);
	}
	
	private void Navigate()
	{
		if(BackgroundMusic != null)
		{
            GameManager.Instance.HUD.SoundEffects.PlayBackgroundMusic(BackgroundMusic.name);
		}
		
		if(!GameManager.Instance.State.IsTrainStationFrontVisited)
		{
            GameManager.Instance.HUD.BlockInput();
			StartCoroutine(DelayTask());
		}

		// Once the hand has fallen, the door embed and the hand above the door hide. The hand on
		// the ground shows until it is picked up.
		if(GameManager.Instance.State.IsTrainStationFrontDoorHourHandOnGround)
		{
			DoorEmbed.SetActive(false);
			HourHandDoor.SetActive(false);
			
			if(!GameManager.Instance.State.IsTrainStationFrontHourHandTaken)
			{
				HourHandGround.SetActive(true);
			} else {
				HourHandGround.SetActive(false);
			}
		} else {
			HourHandGround.SetActive(false);
		}
		
		if(GameManager.Instance.State.IsTrainStationFrontBirdBathCrackedWalnutsPlaced)
		{
			Bird.SetActive(true);
			BirdBath.SetActive(false);
			
			// The queued flag is cleared first so the fly-down plays only once. Later visits go
			// straight to the EatWalnuts clip.
			if(GameManager.Instance.State.IsTrainStationFrontBirdAnimationQueued)
			{
				GameManager.Instance.State.IsTrainStationFrontBirdAnimationQueued = false;

			    Bird.GetComponent<tk2dSpriteAnimator>().AnimationCompleted = BirdFlyingCompleteDelegate;
				Bird.GetComponent<tk2dSpriteAnimator>().Play("FlyDown");
			} else {
				Bird.GetComponent<tk2dSpriteAnimator>().Play("EatWalnuts");
			}
		}
		
		if(GameManager.Instance.State.IsTrainStationFrontTreeMinuteHandTaken)
		{
			TreeEmbed.SetActive(false);
		}
		
    }
    
	private void BirdFlyingCompleteDelegate(tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip)
	{
		sprite.Play("EatWalnuts");
	}
	
	private void ItemAdded(HUDController.InventoryItem item)
	{
		
	}
	
	private void HiddenObjectsFound()
	{
		
	}
}
