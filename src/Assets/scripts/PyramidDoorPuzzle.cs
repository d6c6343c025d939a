/*
 * Runs the gem door puzzle. It picks a random order of the three colors once the first gem is
 * placed. It restores that order and any placed gems when re-enabled, and it turns the scene into
 * a skippable puzzle once all gems are in. A click on the door slides a piece and drops the
 * slotted gems one after another; CheckGems then compares each slot's gem with the stored color. A
 * full match completes the puzzle and navigates to destinationScene, and anything else sends the
 * gems back.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Holoville.HOTween;

public class PyramidDoorPuzzle : MonoBehaviour
{	
	
	public PyramidDoorSlot slot1;
	public PyramidDoorSlot slot2;
	public PyramidDoorSlot slot3;
	public Transform sliderPiece;
	/// <summary>
	/// False from a click until CheckGems finishes, so a new attempt cannot start while gems are
	/// dropping or returning.
	/// </summary>
	private bool m_bCanTryAgain = true;
	public HOScene destinationScene;
	
	void OnEnable()
	{
		if(GameManager.Instance.State != null)
		{
			if(GameManager.Instance.State.PyramidDoorPuzzleGenerated == true)
			{
				// Stored values are 1 to 3 and are cast directly to the gem color enum.
				slot1.SetCorrectColor((PyramidDoorGem.Color) GameManager.Instance.State.PyramidDoorGem1Slot);
				slot2.SetCorrectColor((PyramidDoorGem.Color) GameManager.Instance.State.PyramidDoorGem2Slot);
				slot3.SetCorrectColor((PyramidDoorGem.Color) GameManager.Instance.State.PyramidDoorGem3Slot);
				
				// Restored gems go into fixed slots by color: red in slot1, blue in slot2 and
				// yellow in slot3.
				if(GameManager.Instance.State.RedGemPlacedInDoor == true)
				{
					slot1.SetGem(PyramidDoorGem.Color.Red);
				}
				
				if(GameManager.Instance.State.BlueGemPlacedInDoor == true)
				{
					slot2.SetGem(PyramidDoorGem.Color.Blue);
				}
				
				if(GameManager.Instance.State.YellowGemPlacedInDoor == true)
				{
					slot3.SetGem(PyramidDoorGem.Color.Yellow);
				}
			}
			
			if(GameManager.Instance.State.AllGemsPlacedInDoor == true)
			{
				HOScene hoScene = GetComponentInParent <HOScene>();
				hoScene.IsPuzzle = true;
				hoScene.IsSkippable = true;
				GameManager.Instance.HUD.ActivateSkipButton();
				GameManager.Instance.HUD.ShowPuzzleInstructions();
				GameManager.Instance.HUD.IsSkipFillPaused = false;
			}
		}
	}
	
	void Update()
	{		
		// Generation waits for the first gem to be placed in the door. It happens once, because
		// the stored flag then stops it.
		if(GameManager.Instance.State.PyramidDoorPuzzleGenerated == false && GameManager.Instance.State.AnyGemPlacedInDoor == true)
		{            
			var list = new List<int>(3);
            list.Add(1);
            list.Add(2);
            list.Add(3);
            // Shuffles 1, 2 and 3. Example: a result of 3, 1, 2 makes slot1 expect yellow, slot2
            // red and slot3 blue.
            list = list.OrderBy(x => UnityEngine.Random.value).ToList();
			
			GameManager.Instance.State.PyramidDoorGem1Slot = list[0];
			GameManager.Instance.State.PyramidDoorGem2Slot = list[1];
			GameManager.Instance.State.PyramidDoorGem3Slot = list[2];
			
			slot1.SetCorrectColor((PyramidDoorGem.Color) list[0]);
			slot2.SetCorrectColor((PyramidDoorGem.Color) list[1]);
			slot3.SetCorrectColor((PyramidDoorGem.Color) list[2]);
			
			GameManager.Instance.State.PyramidDoorPuzzleGenerated = true;			
		}
		
		if(GameManager.Instance.State.AllGemsPlacedInDoor == true)
		{
			HOScene hoScene = GetComponentInParent <HOScene>();
			
			// Update runs every frame, so IsPuzzle marks this setup as done.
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
	
	/// <summary>
	/// Returns the slot's distance from the position using x and y only. A missing or filled slot
	/// gets float.MaxValue, so it is never chosen.
	/// </summary>
	private float CheckGem(PyramidDoorSlot slot, Vector3 position)
	{
		if(slot == null || slot.HasGem() == true)
		{
			return float.MaxValue;	
		}
		
		return Vector2.Distance(slot.transform.position, position);
	}
	
	/// <summary>
	/// Picks the closest free slot strictly inside radius, or null if there is none. Example:
	/// radius 40 with slot1 at 30 and slot2 at 25 gives slot2; on a tie the earlier slot stays.
	/// </summary>
	public PyramidDoorSlot GetNearbySlot(Vector3 position, float radius)
	{
		PyramidDoorSlot returnSlot = null;
		
		float distance = CheckGem(slot1, position);
		if(distance < radius)
		{
			returnSlot = slot1;
		}
		
		float otherDistance = CheckGem(slot2, position);
		if(otherDistance < radius && otherDistance < distance)
		{
			returnSlot = slot2;
			distance = otherDistance;
		}
		
		otherDistance = CheckGem(slot3, position);
		if(otherDistance < radius && otherDistance < distance)
		{
			returnSlot = slot3;
		}
		
		return returnSlot;
	}
	
	/// <summary>
	/// Marks the puzzle done and navigates without a transition; unlike a solved puzzle, it does
	/// not add to PuzzlesCompleted.
	/// </summary>
	public void SkipPuzzle()
	{
		GameManager.Instance.State.PyramidDoorPuzzleCompleted = true;
		NavigationContext nav = new NavigationContext();
		nav.DestinationScene = this.destinationScene;
		nav.TransitionType = NavigationContext.NavigationTransition.None;
		nav.Origin = Vector3.zero;
		GameManager.Instance.BeginNavigation(nav);
	}
	
	/// <summary>
	/// The 2 s wait lets the slider and the staggered drops finish before the check. On a match,
	/// two more 1 s waits separate the completion sound from the fade to destinationScene.
	/// </summary>
	private IEnumerator CheckGems()
	{
		yield return new WaitForSeconds(2f);
		
		if(slot1.HasGem() == true && slot2.HasGem() == true && slot3.HasGem() == true)
		{
			if((int)slot1.GetGem().gemColor == GameManager.Instance.State.PyramidDoorGem1Slot
			&& (int)slot2.GetGem().gemColor == GameManager.Instance.State.PyramidDoorGem2Slot
			&& (int)slot3.GetGem().gemColor == GameManager.Instance.State.PyramidDoorGem3Slot)
			{
				yield return new WaitForSeconds(1.0f);
				GameManager.Instance.State.PyramidDoorPuzzleCompleted = true;
				GameManager.Instance.State.PuzzlesCompleted++;
				GameManager.Instance.HUD.SoundEffects.PlayUISound("MiniGameComplete");				
				NavigationContext nav = new NavigationContext();
				nav.DestinationScene = this.destinationScene;
				nav.TransitionType = NavigationContext.NavigationTransition.Fade;
				nav.Origin = Vector3.zero;
				yield return new WaitForSeconds(1.0f);
				GameManager.Instance.BeginNavigation(nav);	
			}
			else
			{
				ReturnGems();
			}
		}
		else
		{
			ReturnGems();	
		}
		
		// Reached on both outcomes, so clicking again is allowed even after a success.
		this.m_bCanTryAgain = true;
	}
	
	private void ReturnGems()
	{
		// Returns the gems in the same slot3-to-slot1 order as the drops.
		StartCoroutine(slot3.ReturnGem());
		StartCoroutine(slot2.ReturnGem());
		StartCoroutine(slot1.ReturnGem());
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
		if(m_bCanTryAgain == true && GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None)
		{
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
			this.m_bCanTryAgain = false;
			TweenParms parms = new TweenParms();
			// The x move is relative; two yoyo loops of 1 s each take the slider out 400 units and
			// back.
			parms.Prop("localPosition", new Vector3(-400.0f, 0.0f, 0.0f), true).Loops(2, LoopType.Yoyo).Ease(EaseType.EaseInOutCubic);
			HOTween.To(this.sliderPiece, 1f, parms);
			
			if(slot1.HasGem() == true || slot2.HasGem() == true || slot3.HasGem() == true)
			{
				GameManager.Instance.HUD.SoundEffects.Play("Gem Drop", false, false, 0.75f);								
			}
			
			// Drops start 0.2, 0.5 and 0.8 s in, going from slot3 to slot1.
			StartCoroutine(slot3.DropGem(0.2f));
			StartCoroutine(slot2.DropGem(0.5f));
			StartCoroutine(slot1.DropGem(0.8f));
			StartCoroutine(CheckGems());			
		}
	}

}
