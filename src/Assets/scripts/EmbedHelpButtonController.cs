/*
 * Shows idle, hover or pressed child sprites for a help button as the pointer enters, presses,
 * releases and leaves. On a completed click it resets to idle and calls ShowHelp on the parent's
 * panel controller. No handler acts while input is over GUI.
 */
using UnityEngine;

public class EmbedHelpButtonController : MonoBehaviour 
{

	GameObject Idle;
	GameObject Hover;
	GameObject Pressed;

	void Start () 
	{
		Idle = gameObject.transform.FindChild("HelpIdle").gameObject;
		Hover = gameObject.transform.FindChild("HelpHover").gameObject;
		Pressed = gameObject.transform.FindChild("HelpClick").gameObject;
		
		Idle.SetActive (true);
		Hover.SetActive (false);
		Pressed.SetActive (false);
	}
	
	void Update () 
	{
		
	}

	void OnMouseEnter() 
	{
		if (!GameManager.Instance.HUD.IsInputOverGUI)
		{
			Hover.SetActive (true);
			Idle.SetActive (false);
			Pressed.SetActive (false);
		}
	}

	void OnMouseExit() 
	{
		if (!GameManager.Instance.HUD.IsInputOverGUI)
		{
			Idle.SetActive (true);
			Hover.SetActive (false);
			Pressed.SetActive (false);
		}
	}

	void OnMouseUpAsButton() 
	{
		if (!GameManager.Instance.HUD.IsInputOverGUI) 
		{
			Idle.SetActive (true);
			Hover.SetActive (false);
			Pressed.SetActive (false);
		
			gameObject.transform.parent.GetComponent<EmbedScenePanelController>().ShowHelp();

		}
	}

	void OnMouseDown()
	{
		if (!GameManager.Instance.HUD.IsInputOverGUI)
		{
			Pressed.SetActive (true);
			Idle.SetActive (false);
			Hover.SetActive (false);
		}
	}

	/// <summary>
	/// Release shows the hover sprite, since the pointer may still be over the button.
	/// </summary>
	void OnMouseUp()
	{
		if (!GameManager.Instance.HUD.IsInputOverGUI)
		{
			Hover.SetActive (true);
			Idle.SetActive (false);
			Pressed.SetActive (false);
		}
	}
	
}
