/*
 * Makes a clickable button for the oil puzzle that turns each linked piece by one step, with a
 * tween when clicked. Clicks are ignored until the game state marks the puzzle as generated.
 * OilPuzzleController also calls RotatePieces with tweening off to scramble the pieces.
 */
using UnityEngine;
using System.Collections.Generic;

[RequireComponent(typeof(Collider))]
public class OilPuzzleButton : MonoBehaviour 
{
	/// <summary>
	/// Pieces this button turns, in order; a piece listed twice is turned twice per press.
	/// </summary>
	public List<OilPuzzlePiece> pieces = new List<OilPuzzlePiece>();
	
	void Update()
	{
		
	}
	
	
	/// <summary>
	/// Rotates the pieces that this button is linked to
	/// </summary>
	/// <param name="tween">true for tween, false for instant</param>
	public void RotatePieces(bool tween)
	{
		for(int iPiece = 0; iPiece < pieces.Count; iPiece++)
		{
			pieces[iPiece].RotatePiece(tween);	
		}
	}
	
	private void OnMouseEnter()
	{
		if((enabled == true) && (GameManager.Instance.HUD.IsInputOverGUI == false))
		{
			if(GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None)
			{
				GameManager.Instance.SetActiveCursor(GameManager.CursorType.Hand);
			}			
		}
	}
	
	private void OnMouseOver()
	{
		if((enabled == true) && (GameManager.Instance.HUD.IsInputOverGUI == false))
		{
			if(GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None)
			{
				GameManager.Instance.SetActiveCursor(GameManager.CursorType.Hand);
			}			
		}
	}
	
	private void OnMouseExit()
	{
		if((enabled == true) && (GameManager.Instance.HUD.IsInputOverGUI == false))
		{
			if(GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None)
			{
				GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default) ;
			}			
		}
	}
	
	private void OnMouseUpAsButton()
	{
		if((enabled == true) && (GameManager.Instance.HUD.IsInputOverGUI == false))
		{
			if(GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None)
			{
				// Ignores presses until the controller has scrambled the pieces and saved their
				// angles.
				if(GameManager.Instance.State.PyramidOilPuzzleGenerated == true)
				{
					RotatePieces(true);
				}
			}
		}
	}	
	
}
