/*
 * Hover and click handling for the chip on the end table: the cursor turns into a magnifier over
 * it, and a click shows a hint line only while the glue pan has not yet been placed on the end
 * table; after that, clicks do nothing here.
 */
using UnityEngine;

public class EllysApartmentEndTableCupChipController : MonoBehaviour {

	public GameObject ChipOnCup;
	public GameObject Cup;

	// Use this for initialization
	void Start ()
	{
		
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
		// Hover and click are ignored while the pointer is over the HUD, so the HUD's own cursor
		// is not replaced.
		if(!GameManager.Instance.HUD.IsInputOverGUI)
		{
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Magnifier);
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
			if(!GameManager.Instance.State.IsEllysApartmentEndTableGluePanPlacedOnEndTable)
			{
				GameManager.Instance.HUD.QueueDialog("This chip looks like it could fit in the cup, if I had a way to glue it.");
			}
		}
	}
}
