/*
 * Swaps between idle, hover and pressed child sprites as the pointer moves over a close button,
 * and on a click closes the parent's embed scene. Every handler does nothing while input is over
 * GUI.
 */
using UnityEngine;

public class EmbedCloseButtonController : MonoBehaviour 
{

	GameObject Idle;
	GameObject Hover;
	GameObject Pressed;

	void Start () 
	{
		Idle = gameObject.transform.FindChild("CloseIdle").gameObject;
		Hover = gameObject.transform.FindChild("CloseHover").gameObject;
		Pressed = gameObject.transform.FindChild("CloseClick").gameObject;
		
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
		// A click also needs IsInputAllowed. While an item is held it returns the item instead of
		// closing and leaves the sprites as they are.
		if (!GameManager.Instance.HUD.IsInputOverGUI && GameManager.Instance.HUD.IsInputAllowed()) 
		{
			if (GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None)
			{
				Idle.SetActive (true);
				Hover.SetActive (false);
				Pressed.SetActive (false);
				
				gameObject.transform.parent.GetComponent<EmbedScenePanelController>().CloseEmbed();
			}
			else
			{
				GameManager.Instance.HUD.ReturnSelectedItem();
			}
		}
	}	
}
