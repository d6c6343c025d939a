/*
 * Sets up, restores and checks the oil pouring puzzle. On first enable it scrambles the pieces by
 * pressing a random set of buttons without tweening and saves each piece's angle by list index.
 * Later enables reapply the saved angles, so the order of the pieces list must stay the same. Once
 * the puzzle piece is placed, Update makes the enclosing scene a skippable puzzle. A click tilts
 * the pitcher and runs Oilflow, which completes the puzzle only if every piece reports correct.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Holoville.HOTween;

[RequireComponent(typeof(Collider))]
public class OilPuzzleController : MonoBehaviour 
{
	public List<OilPuzzlePiece> pieces = new List<OilPuzzlePiece>();
	public List<OilPuzzleButton> buttons = new List<OilPuzzleButton>();	
	public Transform pitcherRotateObject = null;
	
	void OnEnable()
	{
		if(GameManager.Instance.State != null)
		{
			if(GameManager.Instance.State.PyramidOilPuzzleGenerated == false)
			{
				// Example: difficulty 0 presses 2 buttons and difficulty 2 presses 6; Take stops
				// at the number of buttons available.
				int iPiecesToChange = (GameManager.Instance.State.DifficultyLevel + 1) * 2;
				// Ordering by a random value shuffles the buttons, so each one is picked at most
				// once.
				List<OilPuzzleButton> buttonsToPress = new List<OilPuzzleButton>(buttons.OrderBy(x => UnityEngine.Random.value).Take(iPiecesToChange));
				
				for(int iButton = 0; iButton < buttonsToPress.Count; iButton++)
				{
					// Integer Random.Range excludes its upper bound, so each chosen button is
					// pressed once or twice.
					int iNumberOfRotations = Random.Range(1, 3);
					
					for(int iRotation = 0; iRotation < iNumberOfRotations; iRotation++)
					{
						buttonsToPress[iButton].RotatePieces(false);	
					}					
				}
				
				for(int iPiece = 0; iPiece < pieces.Count; iPiece++)
				{					
					// Saved rotations are indexed by piece position, so the saved array needs at
					// least as many entries as there are pieces.
					GameManager.Instance.State.PyramidOilPuzzleRotations[iPiece] = pieces[iPiece].rotation;					
				}
				
				GameManager.Instance.State.PyramidOilPuzzleGenerated = true;
			}
			else
			{
				for(int iPiece = 0; iPiece < pieces.Count; iPiece++)
				{					
					pieces[iPiece].RotateTo(GameManager.Instance.State.PyramidOilPuzzleRotations[iPiece]);					
				}
			}
		}
	}
	
	void Update()
	{
		
		if (GameManager.Instance.State.OilPuzzlePiecePlaced == true)
		{
			HOScene hoScene = GetComponentInParent <HOScene>();
			
			// Guards the one-time setup, since Update runs every frame.
			if (hoScene.IsPuzzle == false)
			{
				hoScene.IsPuzzle = true;
				hoScene.IsSkippable = true;
				GameManager.Instance.HUD.ActivateSkipButton();
				GameManager.Instance.HUD.ShowPuzzleInstructions();
				GameManager.Instance.HUD.IsSkipFillPaused = false;
			}
		}
		
	}
	
	private bool AllPiecesCorrect()
	{		
		for(int iPiece = 0; iPiece < pieces.Count; iPiece++)
		{
			if(pieces[iPiece].IsCorrect() == false)
			{
				return false;	
			}
		}				
		
		return true;
	}
	
	/// <summary>
	/// Completes the puzzle without adding to PuzzlesCompleted.
	/// </summary>
	public void SkipPuzzle()
	{
		
		GameManager.Instance.HUD.SoundEffects.Play("Oil Flow", false);
		GameManager.Instance.State.PyramidOilPuzzleCompleted = true;
		
	}
	
	/// <summary>
	/// Tilts the pitcher 90 degrees over 0.5 s and waits 1 s, then either completes the puzzle or
	/// tilts the pitcher back to 0.
	/// </summary>
	private IEnumerator Oilflow()
	{
		TweenParms parms = new TweenParms();
		parms.Prop("localRotation", new Vector3(0, 0, 90), false);
		HOTween.To(pitcherRotateObject, 0.5f, parms);
		yield return new WaitForSeconds(1.0f);
		if(AllPiecesCorrect() == true)
		{			
			GameManager.Instance.HUD.SoundEffects.Play("Oil Flow", false);
			GameManager.Instance.State.PyramidOilPuzzleCompleted = true;
			GameManager.Instance.State.PuzzlesCompleted++;
			GameManager.Instance.HUD.SoundEffects.PlayUISound("MiniGameComplete");
		}
		else
		{
			parms = new TweenParms();
			parms.Prop("localRotation", new Vector3(0, 0, 0), false);
			HOTween.To(pitcherRotateObject, 0.5f, parms);
		}			
	}
	
	private void OnMouseEnter()
	{
		if((enabled == true) && (GameManager.Instance.HUD.IsInputOverGUI == false))
		{
			if(GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None)
			{				
				if(GameManager.Instance.State.OilPuzzlePiecePlaced == true)
				{
					GameManager.Instance.SetActiveCursor(GameManager.CursorType.Hand);
				}
				else
				{
					GameManager.Instance.SetActiveCursor(GameManager.CursorType.Magnifier);
				}
			}			
		}
	}
	
	/// <summary>
	/// Reuses the enter logic on every frame, so the cursor follows whether the piece has been
	/// placed.
	/// </summary>
	private void OnMouseOver()
	{
		OnMouseEnter();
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
				if(GameManager.Instance.State.OilPuzzlePiecePlaced == true)
				{
					StartCoroutine(Oilflow());
				}
				else
				{
					GameManager.Instance.HUD.QueueDialog("What is she pouring?");
				}
			}
		}
	}	
	
}
