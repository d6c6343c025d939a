/*
 * A quit button with idle and hover looks: Start finds its child images and shows only the idle
 * one, hovering swaps it for the hover image, and a click quits the application.
 */
using UnityEngine;

public class ExitDemoButtonController : MonoBehaviour {
	
	private GameObject Idle;
	private GameObject Hover;
	private GameObject Pressed;
		
	// Use this for initialization
	void Start()
	{
		// FindChild returns null when a child with this name is missing, so .gameObject then
		// throws and Start stops early.
		this.Idle = this.gameObject.transform.FindChild("CloseIdle").gameObject;
		this.Hover = this.gameObject.transform.FindChild("CloseHover").gameObject;
		this.Pressed = this.gameObject.transform.FindChild("CloseClick").gameObject;
		
		this.Idle.SetActive(true);
		this.Hover.SetActive(false);
		this.Pressed.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	/**
	 * @see MonoBehaviour#OnMouseEnter()
	 */
	void OnMouseEnter() 
	{
		if(!GameManager.Instance.HUD.IsInputOverGUI)
		{
			this.Hover.SetActive(true);
			this.Idle.SetActive(false);
			this.Pressed.SetActive(false);
		}
	}
	
	/**
	 * @see MonoBehaviour#OnMouseExit()
	 */
	void OnMouseExit() 
	{
		if(!GameManager.Instance.HUD.IsInputOverGUI)
		{
			this.Idle.SetActive(true);
			this.Hover.SetActive(false);
			this.Pressed.SetActive(false);
		}
	}

	/**
	 * @see MonoBehaviour#OnMouseUpAsButton()
	 */
	void OnMouseUpAsButton()
	{
		if(!GameManager.Instance.HUD.IsInputOverGUI)
		{
			// Application.Quit has no effect inside the Unity editor.
			Application.Quit();
		}
	}
}
