/*
 * Runs the restaurant map jigsaw. Two inventory items feed it: the paper scraps add sixteen pieces
 * and the middle scrap adds the piece at index 7. Only when both sets are in does
 * ActivatePuzzlePieces enable the colliders and start the HUD puzzle mode. Pieces call
 * IsDependencyInPlace before snapping and PuzzlePiecePlaced after. Once every piece reports
 * complete, CompletedMapVisible swaps them for the finished map, and saved state flags drive Start
 * and Navigate to rebuild the pieces on a revisit.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;


public class RestaurantPuzzleSceneController : MonoBehaviour {
	/// <summary>
	/// Written by the drag/rotate toggle buttons through IsDragActive.
	/// </summary>
	private bool isDragActive = true;
	
	public GameObject[] PuzzlePieces;
	public GameObject CompletedPuzzle;
	public GameObject StartingPiece;
	
	/// <summary>
	/// Set in Start from saved flags and consumed by Navigate, which re-adds the pieces without
	/// sound effects.
	/// </summary>
	private bool m_bDeferredAddDrainPiece;
	private bool m_bDeferredAddPieces;
	
	// Use this for initialization
	void Start () {
		
		// The starting piece stays visible only while the puzzle is neither assembled nor
		// completed.
		if (!GameManager.Instance.State.IsRestaurantPuzzleCompleted && !GameManager.Instance.State.IsRestaurantPuzzleAssembled) {
			if (GameManager.Instance.State.IsRestaurantPuzzlePiecePlaced) {
				m_bDeferredAddDrainPiece = true;
			}
			if (GameManager.Instance.State.IsRestaurantPuzzlePiecesPlaced) {
				m_bDeferredAddPieces = true;
			}
			StartingPiece.SetActive(true);
		} else {
			StartingPiece.SetActive(false);
		}
	}
	
	void ItemAdded(HUDController.InventoryItem item) {
		
	}
	
	/// <summary>
	/// Shows the discover-plans task three seconds after a bare-handed click.
	/// </summary>
	IEnumerator DelayShowTask() {
		yield return new WaitForSeconds(3);
		GameManager.Instance.HUD.ShowTask(TaskPanelController.Task.C1DiscoverKidnappersPlans);
	}
	
    void OnMouseEnter() {
        if (GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None) {
	        // The magnifier appears only with no item selected and at least one of the two piece
	        // sets still missing.
	        if (!(GameManager.Instance.State.IsRestaurantPuzzlePiecePlaced && GameManager.Instance.State.IsRestaurantPuzzlePiecesPlaced)) {
                GameManager.Instance.SetActiveCursor(GameManager.CursorType.Magnifier);
	        }
        }
    }

    void OnMouseExit() {
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
    }

    void OnMouseUpAsButton() {
		Debug.Log ("RestaurantPuzzleSceneController: Click");
        // Each scrap item adds its pieces and is removed from the inventory; any other item is
        // refused and returned.
        if (GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.PaperScraps) {
			GameManager.Instance.HUD.ShowTask(TaskPanelController.Task.C1DiscoverKidnappersPlans);
			AddMapPuzzlePieces(true);
            GameManager.Instance.HUD.RemoveItemFromInventory(HUDController.InventoryItem.PaperScraps);
        } else if (GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.MiddlePaperScrap) {
			GameManager.Instance.HUD.ShowTask(TaskPanelController.Task.C1DiscoverKidnappersPlans);
            AddMapPuzzlePiece(true);
            GameManager.Instance.HUD.RemoveItemFromInventory(HUDController.InventoryItem.MiddlePaperScrap);
        } else if (GameManager.Instance.HUD.SelectedItem != HUDController.InventoryItem.None) {
			GameManager.Instance.HUD.QueueDialog("I don't think I can use that on this.");
			GameManager.Instance.HUD.ReturnSelectedItem();
		} else {
			// Exactly one set placed gives the missing-pieces line, and neither placed gives the
			// first-look line. With both placed, the click does nothing.
			if (GameManager.Instance.State.IsRestaurantPuzzlePiecePlaced && !GameManager.Instance.State.IsRestaurantPuzzlePiecesPlaced ||
				!GameManager.Instance.State.IsRestaurantPuzzlePiecePlaced && GameManager.Instance.State.IsRestaurantPuzzlePiecesPlaced) {
				
				StartCoroutine(DelayShowTask());
                GameManager.Instance.HUD.QueueDialog("I think I'm still missing some pieces.");
			} else if (!GameManager.Instance.State.IsRestaurantPuzzlePiecePlaced && !GameManager.Instance.State.IsRestaurantPuzzlePiecesPlaced) {

				StartCoroutine(DelayShowTask());
                GameManager.Instance.HUD.QueueDialog("There's some writing on this torn piece...somebody must not want this information out.");
			}
		}
    }
	
	void CompletedMapVisibleComplete() {
		
	}
	
	/// <summary>
	/// Marks the puzzle assembled and leaves puzzle mode. It hides the starting piece and every
	/// loose piece, fades the finished map to white over one second and makes it clickable. Only a
	/// solved puzzle, not a skipped one, adds to PuzzlesCompleted.
	/// </summary>
	void CompletedMapVisible(bool bSkipped) {
		GameManager.Instance.State.IsRestaurantPuzzleAssembled = true;
		GameManager.Instance.HUD.DeactivatePuzzle();
		
		StartingPiece.SetActive(false);
		
		
        CompletedPuzzle.SetActive(true);
		Holoville.HOTween.HOTween.To(CompletedPuzzle.GetComponent<tk2dSprite>(),
			1.0f,
			new Holoville.HOTween.TweenParms()
				.Prop ("color", Color.white)
				.OnComplete (CompletedMapVisibleComplete)
		);
		
		for (int i = 0; i < PuzzlePieces.Length; i++) {
			PuzzlePieces[i].SetActive(false);
		}
		
		CompletedPuzzle.collider.enabled = true;
		
		if (!bSkipped) {
			GameManager.Instance.State.PuzzlesCompleted++;
		}
	}
	
	/// <summary>
	/// Finishes the puzzle as if solved but does not count it in PuzzlesCompleted.
	/// </summary>
	public void SkipPuzzle() {
		CompletedMapVisible(true);
	}
	
	public void PuzzlePiecePlaced(GameObject o) {
		// Pieces set IsComplete before calling here, so this test passes on the call for the last
		// piece. The index 7 piece counts too, since All walks the whole array.
		if (PuzzlePieces.All(p => p.GetComponent<RestaurantPuzzlePieceController>().IsComplete == true)) {
			Debug.Log("RestaurantPuzzleSceneController: Complete");
			CompletedMapVisible(false);
		} else {
			// Flashes the piece toward a colour three quarters white and one quarter yellow and
			// back, as two half-second yoyo loops.
			Holoville.HOTween.HOTween.To(
				o.GetComponent<tk2dSprite>(),
				0.5f,
				new Holoville.HOTween.TweenParms().Prop("color", Color.Lerp(Color.yellow, Color.white, 0.75f)).Loops(2, Holoville.HOTween.LoopType.Yoyo)
			);
			
            // Integer Random.Range excludes its upper bound, so result is 0 to 10 and always
            // matches one of the eleven cases.
            int result = Random.Range(0, 11);
            switch (result) {
            case 0:
                GameManager.Instance.HUD.QueueDialog("I think that fits there nicely.");
                break;
            case 1:
                GameManager.Instance.HUD.QueueDialog("Aha! There it goes.");
                break;
            case 2:
                GameManager.Instance.HUD.QueueDialog("This looks right.");
                break;
            case 3:
                GameManager.Instance.HUD.QueueDialog("I'm pretty sure this is in the right spot.");
                break;
            case 4:
                GameManager.Instance.HUD.QueueDialog("That fits perfectly!");
                break;
            case 5:
                GameManager.Instance.HUD.QueueDialog("That seems about right.");
                break;
            case 6:
                GameManager.Instance.HUD.QueueDialog("There we go.");
                break;
            case 7:
                GameManager.Instance.HUD.QueueDialog("This piece seems to go there.");
                break;
            case 8:
                GameManager.Instance.HUD.QueueDialog("Bingo.");
                break;
            case 9:
                GameManager.Instance.HUD.QueueDialog("Making progress!");
                break;
            case 10:
                GameManager.Instance.HUD.QueueDialog("That seems like the right spot for this piece.");
                break;
            }
		}
		
	}
	
	public bool IsDragActive {
		get {
			return isDragActive;
		}
		set {
			isDragActive = value;
		}
	}
	
	private void AddMapPuzzlePieces(bool bSfx) {
		
        if (bSfx) {
            GameManager.Instance.HUD.SoundEffects.Play("RestaurantPuzzle_PiecePlaced");
        }
        
		// The list holds every index from 0 to 16 except 7, which belongs to the drain scrap.
		// Shuffling it changes the order of InitPuzzle calls, so the depth stacking each call's
		// ReOrder produces varies between runs.
		List<int> l = new List<int>{0,1,2,3,4,5,6,8,9,10,11,12,13,14,15,16};
		
		foreach (int i in l.OrderBy(x => Random.value)) {	
			PuzzlePieces[i].SetActive(true);
			// Colliders stay off until ActivatePuzzlePieces sees both sets placed.
			PuzzlePieces[i].collider.enabled = false;
			PuzzlePieces[i].GetComponent<RestaurantPuzzlePieceController>().InitPuzzle(new Rect(-150, 150, 300, 300));
		}
		
		GameManager.Instance.State.IsRestaurantPuzzlePiecesPlaced = true;
		
		ActivatePuzzlePieces();
	}
	
	private void AddMapPuzzlePiece(bool bSfx) {
		
        if (bSfx) {
            GameManager.Instance.HUD.SoundEffects.Play("RestaurantPuzzle_PiecePlaced");
        }
        
		// Unlike AddMapPuzzlePieces, this does not call InitPuzzle, so the piece keeps its current
		// position and rotation.
		PuzzlePieces[7].SetActive(true);
		PuzzlePieces[7].collider.enabled = false;
		GameManager.Instance.State.IsRestaurantPuzzlePiecePlaced = true;
		
		ActivatePuzzlePieces();
	}
	
	private void ActivatePuzzlePieces() {
		// Needs both flags. It enables colliders at indexes 0 to 16, so PuzzlePieces must hold at
		// least 17 entries.
		if (GameManager.Instance.State.IsRestaurantPuzzlePiecesPlaced && GameManager.Instance.State.IsRestaurantPuzzlePiecePlaced) {	
			for (int i = 0; i < 17; i++) {
				PuzzlePieces[i].collider.enabled = true;
			}
			
			GameManager.Instance.HUD.ActivatePuzzle();
		}		
	}

    // Update is called once per frame
    void Update () {
    }
	
	/// <summary>
	/// Rebuilds the puzzle from saved flags, running the deferred adds from Start first. The index
	/// 7 piece and the other sixteen are then laid out again if their set is placed and the puzzle
	/// is unassembled, and hidden otherwise. An assembled but uncompleted puzzle shows the
	/// clickable finished map instead.
	/// </summary>
	void Navigate () {
		if (m_bDeferredAddDrainPiece) {
			AddMapPuzzlePiece(false);
			m_bDeferredAddDrainPiece = false;
		}
		
		if (m_bDeferredAddPieces) {
			AddMapPuzzlePieces(false);
			m_bDeferredAddPieces = false;
		}
		
		
		// Runs after the deferred adds above, so InitPuzzle scatters the piece again and adds a
		// further random rotation to its current one.
		if (GameManager.Instance.State.IsRestaurantPuzzlePiecePlaced && !GameManager.Instance.State.IsRestaurantPuzzleAssembled) {
			PuzzlePieces[7].SetActive(true);
			PuzzlePieces[7].collider.enabled = false;
			PuzzlePieces[7].GetComponent<RestaurantPuzzlePieceController>().InitPuzzle(new Rect(-150, 150, 300, 300));
			ActivatePuzzlePieces();
		} else {
			PuzzlePieces[7].SetActive(false);
		}
		
		if (GameManager.Instance.State.IsRestaurantPuzzlePiecesPlaced && !GameManager.Instance.State.IsRestaurantPuzzleAssembled) {
			List<int> l = new List<int>{0,1,2,3,4,5,6,8,9,10,11,12,13,14,15,16};
			foreach (int i in l.OrderBy(x => Random.value)) {	
				PuzzlePieces[i].SetActive(true);
				PuzzlePieces[i].collider.enabled = false;
				PuzzlePieces[i].GetComponent<RestaurantPuzzlePieceController>().InitPuzzle(new Rect(-150, 150, 300, 300));
			}
			
			ActivatePuzzlePieces();
		} else {
			List<int> l = new List<int>{0,1,2,3,4,5,6,8,9,10,11,12,13,14,15,16};
			foreach (int i in l) {	
				PuzzlePieces[i].SetActive(false);
			}
		}
		
		if (GameManager.Instance.State.IsRestaurantPuzzleAssembled && !GameManager.Instance.State.IsRestaurantPuzzleCompleted) {
			StartingPiece.SetActive(false);
			
			CompletedPuzzle.SetActive(true);
			CompletedPuzzle.collider.enabled = true;
		}
	}
	
	void HiddenObjectsFound() {
		
	}
	
	// Any dependency checks to avoid ordering interference will make puzzle unsolvable.  Only dependency chains where
	// chaining has been checked are present and accounted for.
	public bool IsDependencyInPlace(GameObject o) {
		// Returns true when any one listed neighbour has its collider disabled, which after
		// activation means it has snapped into place. Piece2, Piece3, Piece7 and Piece8 need
		// nothing, and a name not in the switch returns false.
		bool b = false;	
		switch (o.name) {
		case "Piece2": 
			b = true; break;
		case "Piece3":
			b = true; break;
		case "Piece4":
			// The break sits outside the if, so each case ends here whether or not b was set.
			if (!PuzzlePieces[1].collider.enabled || !PuzzlePieces[7].collider.enabled || !PuzzlePieces[3].collider.enabled || !PuzzlePieces[4].collider.enabled)
				b = true; break;
		case "Piece5":
			if (!PuzzlePieces[2].collider.enabled || !PuzzlePieces[4].collider.enabled || !PuzzlePieces[7].collider.enabled || !PuzzlePieces[8].collider.enabled || !PuzzlePieces[14].collider.enabled)
				b = true; break;
		case "Piece6":
			if (!PuzzlePieces[2].collider.enabled || !PuzzlePieces[3].collider.enabled || !PuzzlePieces[8].collider.enabled)
				b = true; break;
		case "Piece7":
			b = true; break;
		case "Piece8":
			b = true; break;
		case "Piece9":
			if (!PuzzlePieces[1].collider.enabled || !PuzzlePieces[2].collider.enabled || !PuzzlePieces[3].collider.enabled || !PuzzlePieces[6].collider.enabled || !PuzzlePieces[11].collider.enabled || !PuzzlePieces[13].collider.enabled || !PuzzlePieces[14].collider.enabled)
				b = true; break;
		case "Piece10":
			if (!PuzzlePieces[3].collider.enabled || !PuzzlePieces[4].collider.enabled || !PuzzlePieces[14].collider.enabled || !PuzzlePieces[15].collider.enabled)
				b = true; break;
		case "Piece11":
			if (!PuzzlePieces[5].collider.enabled || !PuzzlePieces[10].collider.enabled || !PuzzlePieces[12].collider.enabled)
				b = true; break;
		case "Piece12":
			if (!PuzzlePieces[5].collider.enabled || !PuzzlePieces[9].collider.enabled || !PuzzlePieces[6].collider.enabled || !PuzzlePieces[11].collider.enabled || !PuzzlePieces[12].collider.enabled)
				b = true; break;
		case "Piece13":
			if (!PuzzlePieces[6].collider.enabled || !PuzzlePieces[7].collider.enabled || !PuzzlePieces[10].collider.enabled || !PuzzlePieces[12].collider.enabled || !PuzzlePieces[13].collider.enabled)
				b = true; break;
		case "Piece14":
			if (!PuzzlePieces[9].collider.enabled || !PuzzlePieces[10].collider.enabled || !PuzzlePieces[11].collider.enabled || !PuzzlePieces[13].collider.enabled)
				b = true; break;
		case "Piece15":
			if (!PuzzlePieces[4].collider.enabled || !PuzzlePieces[11].collider.enabled || !PuzzlePieces[12].collider.enabled || !PuzzlePieces[14].collider.enabled || !PuzzlePieces[15].collider.enabled || !PuzzlePieces[16].collider.enabled)
				b = true; break;
		case "Piece16":
			if (!PuzzlePieces[3].collider.enabled || !PuzzlePieces[7].collider.enabled || !PuzzlePieces[8].collider.enabled || !PuzzlePieces[13].collider.enabled || !PuzzlePieces[15].collider.enabled)
				b = true; break;
		case "Piece17":
			if (!PuzzlePieces[8].collider.enabled || !PuzzlePieces[13].collider.enabled || !PuzzlePieces[14].collider.enabled || !PuzzlePieces[16].collider.enabled)
				b = true; break;
		case "Piece18":
			if (!PuzzlePieces[13].collider.enabled || !PuzzlePieces[15].collider.enabled)
				b = true; break;	
		}
		return b;
	}
}
