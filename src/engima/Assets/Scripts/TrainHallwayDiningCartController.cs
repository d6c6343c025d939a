/*
 * Plays the door-opening sound when the dining cart door is clicked, and changes no game state.
 */
using UnityEngine;

public class TrainHallwayDiningCartController : MonoBehaviour {

	void Start ()
	{
	
	}
	
	void Update ()
	{
	
	}

    private void OnMouseUpAsButton()
    {
        GameManager.Instance.HUD.SoundEffects.Play("TrainHallway_OpenDoor");
    }
}
