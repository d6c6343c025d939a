/*
 * Runs the sphinx wall sliding puzzle. Each entry of slots holds one SphinxWallPiece as its first
 * child, and State.SphinxWallPuzzleSlots stores, per slot index, the startingSlot of the piece
 * placed there. ScramblePuzzle writes a random order into that array and RestoreState re-parents
 * the pieces to match it, which lets OnEnable rebuild a saved layout. Update switches the parent
 * HOScene into puzzle mode once the puzzle becomes available and polls for completion, and
 * clicking the star object rescrambles the wall.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class SphinxWallPuzzleController : MonoBehaviour
{
	public List<SphinxWallSlot> slots = new List<SphinxWallSlot>();

	public GameObject starUp;
	public GameObject starDown;

	private bool m_bCanScramble = true;
	private bool m_bEnded = false;

	public bool IsPuzzleEnabled()
	{
		// Available only after talking to Thomas and placing both mirrors, and no longer once
		// solved, which also stops the star from rescrambling.
		return (GameManager.Instance.State.TalkedToThomasSphinxRoom && GameManager.Instance.State.BothMirrorsPlaced && !GameManager.Instance.State.SphinxWallPuzzleSolved);
	}

	private void OnEnable()
	{
		// Nothing happens without a GameState, and a solved puzzle keeps the arrangement the scene
		// already has.
		if (GameManager.Instance.State != null)
		{
			if (!GameManager.Instance.State.SphinxWallPuzzleGenerated)
			{
				ScramblePuzzle(false);
			}
			else if (!GameManager.Instance.State.SphinxWallPuzzleSolved)
			{
				RestoreState(false);
			}
		}
	}

	void Update()
	{
		// The IsPuzzle check makes this setup run once instead of every frame.
		if (IsPuzzleEnabled() && !GetComponentInParent<HOScene>().IsPuzzle)
		{
			HOScene scene = GetComponentInParent<HOScene>();
			scene.IsPuzzle = true;
			scene.IsSkippable = true;
			GameManager.Instance.HUD.ActivateSkipButton();
			GameManager.Instance.HUD.ShowPuzzleInstructions();
			GameManager.Instance.HUD.IsSkipFillPaused = false;
		}

		// m_bEnded keeps EndPuzzle from starting more than once, and SkipPuzzle sets it so a
		// skipped puzzle does not also run EndPuzzle.
		if (!m_bEnded && GameManager.Instance.State.SphinxWallPuzzleGenerated && IsPuzzleCompleted())
		{
			m_bEnded = true;
			Debug.Log("Sphinx wall puzzle completed");
			StartCoroutine(EndPuzzle());
		}
	}

	private IEnumerator EndPuzzle()
	{
		yield return new WaitForSeconds(1);
		GameManager.Instance.HUD.QueueDialog("An oasis? Hmm...");

		GameManager.Instance.State.SphinxWallPuzzleSolved = true;
		GameManager.Instance.State.PuzzlesCompleted++;
		GameManager.Instance.HUD.SoundEffects.PlayUISound("MiniGameComplete");

		HOScene scene = GetComponentInParent<HOScene>();
		scene.IsPuzzle = false;
		scene.IsSkippable = false;
		GameManager.Instance.HUD.DeactivateSkipButton();
		GameManager.Instance.HUD.HidePuzzleInstructions();
		GameManager.Instance.HUD.IsSkipFillPaused = true;
	}

	public void SkipPuzzle()
	{
		// Puts the piece whose startingSlot is i + 1 into slot i with no tween; for example, the
		// piece that started in slot 3 goes to slots[2].
		Dictionary<int,SphinxWallPiece> tempDict = new Dictionary<int, SphinxWallPiece>();
		for (int i = 0; i < slots.Count; i++)
		{
			tempDict.Add(slots[i].GetPiece().startingSlot, slots[i].GetPiece());
			// Every piece is collected and detached before any is re-parented.
			slots[i].transform.GetChild(0).parent = null;
		}

		for (int i = 0; i < slots.Count; i++)
		{
			SphinxWallPiece piece = tempDict[i + 1];
			piece.transform.parent = slots[i].transform;
			piece.transform.localPosition = Vector3.zero;
		}

		GameManager.Instance.HUD.QueueDialog("An oasis? Hmm...");

		GameManager.Instance.State.SphinxWallPuzzleSolved = true;
		m_bEnded = true;

		HOScene scene = GetComponentInParent<HOScene>();
		scene.IsPuzzle = false;
		scene.IsSkippable = false;
		GameManager.Instance.HUD.DeactivateSkipButton();
		GameManager.Instance.HUD.HidePuzzleInstructions();
		GameManager.Instance.HUD.IsSkipFillPaused = true;
	}

	private bool IsPuzzleCompleted()
	{
		for (int i = 0; i < slots.Count; i++)
		{
			if (!slots[i].IsPieceCorrect())
			{
				return false;
			}
		}
		return true;
	}

	private void RestoreState(bool tween)
	{
		// Keys are startingSlot values; two pieces sharing one make Dictionary.Add throw.
		Dictionary<int, SphinxWallPiece> tempDict = new Dictionary<int, SphinxWallPiece>();
		for (int i = 0; i < slots.Count; i++)
		{
			tempDict.Add(slots[i].GetPiece().startingSlot, slots[i].GetPiece());
			slots[i].transform.GetChild(0).parent = null;
		}

		for (int i = 0; i < slots.Count; i++)
		{
			// For example, if the saved array is {3, 1, 2, 5, 4}, slots[0] gets the piece whose
			// startingSlot is 3 and slots[1] gets the one whose startingSlot is 1.
			SphinxWallPiece piece = tempDict[GameManager.Instance.State.SphinxWallPuzzleSlots[i]];
			piece.transform.parent = slots[i].transform;
			if (tween)
			{
				Holoville.HOTween.TweenParms pieceParms = new Holoville.HOTween.TweenParms();
				// An absolute tween to the slot origin that starts after 0.5 s and lasts 0.5 s, so
				// pieces slide from where they were when re-parented.
				pieceParms.Prop("localPosition", new Vector3(0, 0, 0), false);
				pieceParms.Delay(0.5f);
				Holoville.HOTween.HOTween.To(piece.transform, 0.5f, pieceParms);
			}
			else
			{
				piece.transform.localPosition = Vector3.zero;
			}
		}
	}
	
	private void ScramblePuzzle(bool tween)
	{
		// Expects five slots whose pieces have startingSlot values 1 to 5, because the loop below
		// reads slotOrder[i] for each slot.
		int[] solvedOrder = { 1, 2, 3, 4, 5 };
		List<int> slotOrder = new List<int>(solvedOrder);

		// Reshuffles until the order differs from 1, 2, 3, 4, 5, so a scramble never returns that
		// home order; starting from it forces at least one shuffle.
		while (slotOrder[0] == 1 &&
		       slotOrder[1] == 2 &&
		       slotOrder[2] == 3 &&
		       slotOrder[3] == 4 &&
		       slotOrder[4] == 5)
		{
			// Sorting by a fresh Random.value per element gives a random permutation.
			slotOrder = slotOrder.OrderBy(x => Random.value).ToList<int>();
		}

		for (int i = 0; i < slots.Count; i++)
		{
			GameManager.Instance.State.SphinxWallPuzzleSlots[i] = slotOrder[i];
		}

		RestoreState(tween);

		// Set after the layout is applied, so from now on OnEnable restores the layout instead of
		// scrambling it.
		GameManager.Instance.State.SphinxWallPuzzleGenerated = true;
	}

	public SphinxWallSlot GetNearbySlot(Vector3 point, float radius)
	{
		for (int i = 0; i < slots.Count; i++)
		{
			// Vector2.Distance ignores z; the first slot in list order strictly within radius
			// wins, and null means no slot is close enough.
			if (Vector2.Distance(slots[i].transform.position, point) < radius)
			{
				return slots[i];
			}
		}
		return null;
	}

	void OnMouseDown()
	{
		if (IsPuzzleEnabled())
		{
			starUp.SetActive(false);
			starDown.SetActive(true);
		}
	}

	/// <summary>
	/// Leaving the star while it is pressed restores the raised image, the same as a release.
	/// </summary>
	void OnMouseExit()
	{
		OnMouseUp();
	}
	
	void OnMouseUp()
	{
		if (IsPuzzleEnabled())
		{
			starUp.SetActive(true);
			starDown.SetActive(false);
		}
	}

	private IEnumerator DisableScramble()
	{
		// Blocks rescrambling for 1.5 s, longer than the 0.5 s delay plus the 0.5 s slide of the
		// tweened RestoreState.
		m_bCanScramble = false;
		yield return new WaitForSeconds(1.5f);
		m_bCanScramble = true;
	}

	void OnMouseUpAsButton()
	{
		if (IsPuzzleEnabled())
		{
			OnMouseUp();

			if (m_bCanScramble)
			{
				GameManager.Instance.HUD.SoundEffects.Play("Pyramid Room Wall", false);
				StartCoroutine(DisableScramble());
				ScramblePuzzle(true);
			}
		}
	}
}
