/*
 * Guards the minute hand in the station-front tree with a bird. Before walnuts are placed in the
 * bath, a click pauses the idle bird and plays the peck animation and sound. When the peck
 * finishes, its callback stops it, queues a complaint and resumes the idle bird. Once walnuts are
 * placed, a click takes the minute hand into the inventory and hides it.
 */
using UnityEngine;

public class TrainStationFrontTreeMinuteHandController : MonoBehaviour {
	
	public tk2dSpriteAnimator BirdIdle;
	
	public tk2dSpriteAnimator BirdPeck;
	
	void Start ()
	{
		// The handler is added with += in Start, so it runs at the end of every peck clip.
		BirdPeck.AnimationCompleted += OnPeckingDone;
	}
	
	void Update ()
	{
	
	}
	
	private void OnMouseEnter()
	{
		if (!GameManager.Instance.HUD.IsInputOverGUI)
		{
            GameManager.Instance.SetActiveCursor(GameManager.CursorType.Hand);
		}
	}
	
	private void OnMouseExit()
	{
        if (!GameManager.Instance.HUD.IsInputOverGUI)
		{
            GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
		}
	}
	
	private void OnPeckingDone(tk2dSpriteAnimator caller, tk2dSpriteAnimationClip currentClip)
	{
		BirdPeck.Stop();
        GameManager.Instance.HUD.QueueDialog("Ouch! That bird is preventing me from grabbing that shiny thing.");
		BirdIdle.Resume();
	}
	
	private void OnMouseUpAsButton()
	{
		if (!GameManager.Instance.HUD.IsInputOverGUI)
		{
			if (!GameManager.Instance.State.IsTrainStationFrontBirdBathCrackedWalnutsPlaced)
            {
                BirdIdle.Pause();
                BirdPeck.Play();
                GameManager.Instance.HUD.SoundEffects.Play("TrainStationFrontTree_BirdPeck");
            }
			else {
                GameManager.Instance.State.IsTrainStationFrontTreeMinuteHandTaken = true;
                GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
                GameManager.Instance.HUD.SoundEffects.Play("TrainStationFrontTree_TakeMinuteHand");
                GameManager.Instance.HUD.ShowInventoryDialog(HUDController.InventoryItem.MinuteHand);
                gameObject.SetActive(false);
            }
		}
	}
}
