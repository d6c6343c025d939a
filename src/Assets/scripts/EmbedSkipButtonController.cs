/*
 * Runs a skip button whose meter fills over time once ActivateSkip is called, at a rate set by
 * difficulty. Update enables the button, drawn white, only when the meter reads exactly 100, and
 * disables it, drawn gray, otherwise. Hover sprites change only while enabled. A click when
 * enabled empties the meter, and a click when disabled queues a dialog line.
 */
using UnityEngine;


public class EmbedSkipButtonController : MonoBehaviour
{
		

	GameObject Idle;
	GameObject Hover;
	GameObject Pressed;

	// the skip button must be activated and its meter full before it is enabled
	private bool isSkipEnabled;
	/// <summary>
	/// Set by ActivateSkip and never cleared here; until then the meter neither fills nor enables
	/// the button.
	/// </summary>
	private bool isSkipActivated;

	private float SkipFillValue = 0.0f;

	void Start () 
	{
		Idle = gameObject.transform.FindChild("SkipIdle").gameObject;
		Hover = gameObject.transform.FindChild("SkipHover").gameObject;
		Pressed = gameObject.transform.FindChild("SkipClick").gameObject;
		
		Idle.SetActive (true);
		Hover.SetActive (false);
		Pressed.SetActive (false);

		//disable the button at first.
		Idle.GetComponent<tk2dSprite>().color = Color.gray;

	}
	
	void Update () 
	{
	if (isSkipActivated) {
			// The clamp in UpdateSkipFillValue lets the meter land on exactly 100, so this
			// equality can hold.
			if (SkipFillValue == 100.0f) {
				if (!isSkipEnabled) {
					isSkipEnabled = true;
					Idle.GetComponent<tk2dSprite> ().color = Color.white;
				}
			} else {
				if (isSkipEnabled) {
					isSkipEnabled = false;
					Idle.GetComponent<tk2dSprite> ().color = Color.gray;
				}
			}
			UpdateSkipFillValue ();
		}
	}

	public void ActivateSkip() {
		Debug.Log ("EmbedSkipButtonController: ActivateSkip");
		isSkipActivated = true;
	}

	void UpdateSkipFillValue() {

		if (SkipFillValue < 100.0f) {
			float fillRate = 0.0f;
			// Easy adds 100/30, about 3.33 per second, so an empty meter fills in 30 seconds. Hard
			// and unlisted levels add nothing, so the meter stays where it is.
			switch (GameManager.Instance.State.DifficultyLevel) {
			case (int)DifficultyLevel.Easy: 
				// 30.0f seconds to fill meter
				fillRate = 100.0f/30.0f;
				break;
			case (int)DifficultyLevel.Normal: 
				// 90.0f seconds to fill meter
				fillRate = 100.0f/90.0f;
				break;
			case (int)DifficultyLevel.Hard:
				fillRate = 0.0f;
				break;
			default: 
				break;
			}

			SkipFillValue += Time.deltaTime * fillRate;
			
			if (SkipFillValue > 100.0f) {
				SkipFillValue = 100.0f;
			}
		}

	}	

	void OnMouseEnter() 
	{
		if (!GameManager.Instance.HUD.IsInputOverGUI)
		{
			if (isSkipEnabled) {
				Hover.SetActive (true);
				Idle.SetActive (false);
				Pressed.SetActive (false);
			}
		}
	}

	void OnMouseExit() 
	{
		if (!GameManager.Instance.HUD.IsInputOverGUI)
		{
			if (isSkipEnabled) {
				Idle.SetActive (true);
				Hover.SetActive (false);
				Pressed.SetActive (false);
			}
		}
	}

	void OnMouseUpAsButton() 
	{
		if (!GameManager.Instance.HUD.IsInputOverGUI) 
		{
			if (isSkipEnabled){
				// Emptying the meter makes the next Update disable the button and draw it gray.
				SkipFillValue = 0.0f;

				Idle.SetActive (true);
				Hover.SetActive (false);
				Pressed.SetActive (false);


                Debug.LogError("EmbedSkipButtonController should be defunct.");
			}
			else {
				GameManager.Instance.HUD.QueueDialog("My intuition is currently tapped.  I may need to give it more time.");
			}
		}
	}	
}
