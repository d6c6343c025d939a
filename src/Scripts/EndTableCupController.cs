/*
 * The cup on the end table can be picked up only once the chip has been placed. Taking it sets the
 * mug-taken flag, shows the empty cup as an inventory item and hides both the cup and the chip.
 * Start hides them again when the scene loads after the mug was already taken.
 */
using UnityEngine;
using Holoville.HOTween;

/**
 * Controls the end table cup object.
 */
public class EndTableCupController : MonoBehaviour {
	
	public GameObject Chip;
	
	// Use this for initialization
	void Start()
	{
		if(GameManager.Instance.State.IsEllysApartmentMugTaken)
		{
			this.gameObject.SetActive(false);
			this.Chip.SetActive(false);
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	
	/**
	 * @see MonoBehaviour#OnMouseEnter()
	 */
	void OnMouseEnter() 
	{
		if(!GameManager.Instance.HUD.IsInputOverGUI)
		{
			// A hand cursor shows the cup can be taken; a magnifier means a click only gives a
			// hint.
			if(GameManager.Instance.State.IsEllysApartmentEndTableChipPlaced)
			{
				GameManager.Instance.SetActiveCursor(GameManager.CursorType.Hand);
			}
			else
			{
				GameManager.Instance.SetActiveCursor(GameManager.CursorType.Magnifier);
			}
		}
	}
	
	/**
	 * @see MonoBehaviour#OnMouseExit()
	 */
	void OnMouseExit() 
	{
		if(!GameManager.Instance.HUD.IsInputOverGUI)
		{
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
		}
	}
	
	/**
	 * @see MonoBehaviour#OnMouseUpAsButton()
	 */
	void OnMouseUpAsButton()
	{
		if(!GameManager.Instance.HUD.IsInputOverGUI)
		{
			if(GameManager.Instance.State.IsEllysApartmentEndTableChipPlaced)
			{
				// The flag is set before hiding so that Start keeps the cup and chip hidden on
				// later loads.
				GameManager.Instance.State.IsEllysApartmentMugTaken = true;
				GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
				GameManager.Instance.HUD.ShowInventoryDialog(HUDController.InventoryItem.CupEmpty);
				this.Chip.SetActive(false);
				this.gameObject.SetActive(false);
			}
			else
			{
				GameManager.Instance.HUD.QueueDialog("I should fix this cup somehow, before I try carrying it.");
			}
		}
	}
}
