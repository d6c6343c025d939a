/*
 * Handles the hour hand stuck above the station door, which the player knocks down with the cane.
 * A click with an empty hand or a wrong item only gives dialog. With the Cane selected, it marks
 * the hand as on the ground, uses up the cane, shows the cane object and plays the sequence built
 * in Start. When the sequence ends, a sound and a line play, both objects hide and the embed
 * closes.
 */
using UnityEngine;
using Holoville.HOTween;

public class TrainStationFrontDoorHourHandController : MonoBehaviour {
	
	public GameObject Cane;
	
	private Sequence sequence;
	
	void Start ()
	{
		SequenceParms SequenceParameters = new SequenceParms();
		// AutoKill(true) disposes of the sequence once it completes, so it plays through only
		// once.
		SequenceParameters.AutoKill(true);
		SequenceParameters.OnComplete(HourHandKnockedDownCompleted);
		
		sequence = new Sequence(SequenceParameters);
		// The cane moves to (-170, -310, 0.4) over 1 s. From t=1 the cane and the hand both slide
		// 131 to the right over 0.5 s. From t=1.5 the hand drops 600 while spinning -360 degrees,
		// finishing at t=2.
		sequence.Append(HOTween.To(Cane.transform, 1f, new TweenParms().Prop("localPosition", new Vector3(-170f, -310f, 0.4f))));
		sequence.Append(HOTween.To(Cane.transform, 0.5f, new TweenParms().Prop("localPosition", new Vector3(131f, 0, 0), true)));
		sequence.Insert(1f, HOTween.To(gameObject.transform, 0.5f, new TweenParms().Prop("localPosition", new Vector3(131f,0,0), true)));
		sequence.Append(HOTween.To(gameObject.transform, 0.5f, new TweenParms().Prop("localPosition", new Vector3(0,-600,0), true)));
		sequence.Insert(1.5f, HOTween.To(gameObject.transform, 0.5f, new TweenParms().Prop("localRotation", new Vector3(0,0,-360), true)));
	}
	
	void Update ()
	{
	
	}
	
	private void OnMouseEnter()
	{
        GameManager.Instance.SetActiveCursor(GameManager.CursorType.Hand);
	}
	
	private void OnMouseExit()
	{
        GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
	}
	
	private void OnMouseUpAsButton()
	{		
        if (GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None)
		{			
            GameManager.Instance.HUD.QueueDialog("It is too high for me to reach it above the door.");
        }
        else if (GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.Cane)
		{
            // This flag is set when the click happens, before the animation plays. The station
            // front reads it to show the hand on the ground.
            GameManager.Instance.State.IsTrainStationFrontDoorHourHandOnGround = true;
            GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
            GameManager.Instance.HUD.RemoveItemFromInventory(HUDController.InventoryItem.Cane);
			Cane.SetActive(true);
			sequence.Play();
        }
        else
        {
            GameManager.Instance.HUD.QueueDialog("I don't think I can use this to reach it.");
            GameManager.Instance.HUD.ReturnSelectedItem();
        }
	}
	
	private void HourHandKnockedDownCompleted()
	{
        GameManager.Instance.HUD.SoundEffects.Play("TrainStationFrontDoor_HourHandFall");
        GameManager.Instance.HUD.QueueDialog("Got it!");
        
        Cane.SetActive(false);
        gameObject.SetActive(false);
        gameObject.transform.parent.FindChild("EmbedPanel").GetComponent<EmbedScenePanelController>().CloseEmbed();
	}
}
