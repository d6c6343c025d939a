/*
 * Runs a sliding-block puzzle on a 7×7 grid, where a ball moves one cell at a time and, when
 * linked to a block, pushes that block ahead of it. Board holds each cell's active flag and the
 * piece standing on it. MoveBall checks a move with IsLegalMoveForBall, updates Board at once and
 * tweens the pieces; MoveBallComplete runs when the ball's tween ends, tests for a solution and
 * refreshes which blocks can be linked. InitializeBoard must run before ResetPieces, which writes
 * pieces into the new Board, and Navigate and Reset call them in that order. Once solved,
 * PuzzleComplete records the result and ExitScene winds the gears down and navigates away.
 */
using UnityEngine;
using System.Collections;

public class CenterIslandPuzzleSceneController : MonoBehaviour {
	public GameObject Ball;
	public GameObject[] Blocks;
	public GameObject[] Gears;
	public GameObject ResetButton;
	public GameObject CenterIslandNav;
	public GameObject BackgroundMusic;

	/// <summary>
	/// Indexed as Board[x, y] with the x and y of a piece's BoardPosition, so each row of the
	/// literal in InitializeBoard is one x value.
	/// </summary>
	private GameSpace[,] Board;

	/// <summary>
	/// One grid cell: IsActive marks a cell pieces may enter, and Piece is the ball or block
	/// standing on it, or null.
	/// </summary>
	private class GameSpace {
		public GameObject Piece;
		public bool IsFinish;
		public bool IsActive;

		public GameSpace(bool isFinish, bool isActive) {
			this.IsFinish = isFinish;
			this.IsActive = isActive;
		}
	}
	
	private void Start () {
		// The periods 7.2, 5.4 and 3.6 seconds give 50, 66.7 and 100 degrees per second (360 / 7.2
		// = 50), with the second and third gears turning the other way.
		Holoville.HOTween.HOTween.To(Gears[0].transform, 7.2f, new Holoville.HOTween.TweenParms().Prop("localRotation", new Vector3(0f, 0f, 360f), true).Loops(-1, Holoville.HOTween.LoopType.Restart).Ease(Holoville.HOTween.EaseType.Linear));
		Holoville.HOTween.HOTween.To(Gears[1].transform, 5.4f, new Holoville.HOTween.TweenParms().Prop("localRotation", new Vector3(0f, 0f, -360f), true).Loops(-1, Holoville.HOTween.LoopType.Restart).Ease(Holoville.HOTween.EaseType.Linear));
		Holoville.HOTween.HOTween.To(Gears[2].transform, 3.6f, new Holoville.HOTween.TweenParms().Prop("localRotation", new Vector3(0f, 0f, -360f), true).Loops(-1, Holoville.HOTween.LoopType.Restart).Ease(Holoville.HOTween.EaseType.Linear));
	}
	
	private void Update () {
	
	}

	private void InitializeBoard() {
		// Only the inner cells are active, and the outer ring is all inactive, so a one-step move
		// from any active cell stays inside the 0–6 index range. IsFinish is true at [2,1], [2,3],
		// [4,1] and [4,3], the same four cells IsPuzzleSolved tests.
		Board = new GameSpace[,] {
        {new GameSpace(false, false), new GameSpace(false, false), new GameSpace(false, false), new GameSpace(false, false), new GameSpace(false, false), new GameSpace(false, false), new GameSpace(false, false)},
        {new GameSpace(false, false), new GameSpace(false, true), new GameSpace(false, true), new GameSpace(false, true), new GameSpace(false, false), new GameSpace(false, false), new GameSpace(false, false)},
        {new GameSpace(false, false), new GameSpace(true, true), new GameSpace(false, true), new GameSpace(true, true), new GameSpace(false, true), new GameSpace(false, true), new GameSpace(false, false)},
        {new GameSpace(false, false), new GameSpace(false, true), new GameSpace(false, true), new GameSpace(false, true), new GameSpace(false, true), new GameSpace(false, true), new GameSpace(false, false)},
        {new GameSpace(false, false), new GameSpace(true, true), new GameSpace(false, true), new GameSpace(true, true), new GameSpace(false, false), new GameSpace(false, false), new GameSpace(false, false)},
        {new GameSpace(false, false), new GameSpace(false, true), new GameSpace(false, true), new GameSpace(false, true), new GameSpace(false, false), new GameSpace(false, false), new GameSpace(false, false)},
        {new GameSpace(false, false), new GameSpace(false, false), new GameSpace(false, false), new GameSpace(false, false), new GameSpace(false, false), new GameSpace(false, false), new GameSpace(false, false)}
		};
	}

	/// <summary>
	/// Drops any current link first, so the ball does not start out tied to a block.
	/// </summary>
	private void ResetPieces() {
		// Reset ball to start
		if(Ball.GetComponent<CenterIslandPuzzleBallController>().LinkedBlock != null) {
			Ball.GetComponent<CenterIslandPuzzleBallController>().LinkedBlock.GetComponent<CenterIslandPuzzleBlockController>().RemoveLink();
		}
		// BoardPositionToLocalPosition maps (2, 5) to x = -285 + 2·99 = -87 and y = 316 - 5·99 =
		// -179, keeping the ball's own z.
		Ball.GetComponent<CenterIslandPuzzleBallController>().BoardPosition = new Vector2(2f, 5f);
		Ball.transform.localPosition = this.BoardPositionToLocalPosition(new Vector2(2f, 5f), Ball.transform.localPosition);
		// Runs the usual end-of-move checks here, while the fresh Board has no pieces, so
		// IsPuzzleSolved returns false and only the legal moves and link icons are refreshed.
		this.MoveBallComplete();

		// Reset blocks
		Blocks[0].GetComponent<CenterIslandPuzzleBlockController>().BoardPosition = new Vector2(2f, 2f);
		Blocks[0].transform.localPosition = this.BoardPositionToLocalPosition(new Vector2(2f, 2f), Blocks[0].transform.localPosition);
		Blocks[1].GetComponent<CenterIslandPuzzleBlockController>().BoardPosition = new Vector2(3f, 1f);
		Blocks[1].transform.localPosition = this.BoardPositionToLocalPosition(new Vector2(3f, 1f), Blocks[1].transform.localPosition);
		Blocks[2].GetComponent<CenterIslandPuzzleBlockController>().BoardPosition = new Vector2(4f, 2f);
		Blocks[2].transform.localPosition = this.BoardPositionToLocalPosition(new Vector2(4f, 2f), Blocks[1].transform.localPosition);
		Blocks[3].GetComponent<CenterIslandPuzzleBlockController>().BoardPosition = new Vector2(3f, 3f);
		Blocks[3].transform.localPosition = this.BoardPositionToLocalPosition(new Vector2(3f, 3f), Blocks[1].transform.localPosition);

		// Set the piece on the game space for reference
		Board[2, 5].Piece = Ball;
		Board[2, 2].Piece = Blocks[0];
		Board[3, 1].Piece = Blocks[1];
		Board[4, 2].Piece = Blocks[2];
		Board[3, 3].Piece = Blocks[3];
	}
	
	private bool IsPuzzleSolved()
	{
		bool result = false;
		
		// Solved when each of the four finish cells holds a piece that is not the ball, which
		// means a block.
		if(Board[2, 1].Piece != Ball && Board[2, 1].Piece != null && 
		   Board[4, 1].Piece != Ball && Board[4, 1].Piece != null && 
		   Board[2, 3].Piece != Ball && Board[2, 3].Piece != null && 
		   Board[4, 3].Piece != Ball && Board[4, 3].Piece != null) {
			result = true;
		}
		
		return result;
	}
	
	IEnumerator ExitScene() {
		// Stops the endless spin from Start before new rotation tweens are added on the same
		// transforms.
		Holoville.HOTween.HOTween.Kill(Gears[0].transform);
		Holoville.HOTween.HOTween.Kill(Gears[1].transform);
		Holoville.HOTween.HOTween.Kill(Gears[2].transform);
		
		// Each gear then turns half a second's worth of its spin speed: 50 × 0.5 = 25, -66.7 × 0.5
		// ≈ -33.4 and -100 × 0.5 = -50 degrees, slowing to a stop over one second.
		float t = 1f/2f;
		
		Holoville.HOTween.HOTween.To(Gears[0].transform, 1f, new Holoville.HOTween.TweenParms().Prop("localRotation", new Vector3(0f, 0f, 50f * t), true).Ease(Holoville.HOTween.EaseType.EaseOutSine));
		Holoville.HOTween.HOTween.To(Gears[1].transform, 1f, new Holoville.HOTween.TweenParms().Prop("localRotation", new Vector3(0f, 0f, -66.7f * t), true).Ease(Holoville.HOTween.EaseType.EaseOutSine));
		Holoville.HOTween.HOTween.To(Gears[2].transform, 1f, new Holoville.HOTween.TweenParms().Prop("localRotation", new Vector3(0f, 0f, -100f * t), true).Ease(Holoville.HOTween.EaseType.EaseOutSine));

		GameManager.Instance.HUD.BlockInput();
		// Input stays blocked for this wait, which runs past the one-second gear tweens, and is
		// allowed again only after navigation has begun.
		yield return new WaitForSeconds(1.5f);
		NavigationContext nav = new NavigationContext();
		nav.DestinationScene = CenterIslandNav.GetComponent<NavigationController>().DestinationScene.GetComponent<HOScene>();
		nav.TransitionType = CenterIslandNav.GetComponent<NavigationController>().TransitionType;
		GameManager.Instance.BeginNavigation(nav);
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
		GameManager.Instance.HUD.AllowInput();
	}

	/// <summary>
	/// bSkip is true from SkipPuzzle; the scene is still marked completed then, but
	/// PuzzlesCompleted is not increased.
	/// </summary>
	private void PuzzleComplete(bool bSkip) {
        ResetButton.collider.enabled = false;
        GameManager.Instance.HUD.DeactivatePuzzle();
        if(Ball.GetComponent<CenterIslandPuzzleBallController>().LinkedBlock != null)
        {
            Ball.GetComponent<CenterIslandPuzzleBallController>().LinkedBlock.GetComponent<CenterIslandPuzzleBlockController>().RemoveLink();
        }
        // Once this flag is set, IsLegalMoveForBall returns false for any target and Reset does
        // nothing.
        GameManager.Instance.State.IsCenterIslandPuzzleCompleted = true;
        
        if(!bSkip)
            ++GameManager.Instance.State.PuzzlesCompleted;
        
        Ball.GetComponent<CenterIslandPuzzleBallController>().GetLegalMoves();
        
        for(int i = 0; i < Blocks.Length; ++i) {
            // Fades each block's Box sprite to opaque white over half a second.
            Holoville.HOTween.HOTween.To(Blocks[i].GetComponent<CenterIslandPuzzleBlockController>().Box.GetComponent<tk2dSprite>(), 0.5f, new Holoville.HOTween.TweenParms().Prop("color", new Color(1, 1, 1, 1)));
        }
        
        StartCoroutine(ExitScene());
    }

	/// <summary>
	/// direction is a one-cell step added to the ball's BoardPosition. When the ball is linked, the
	/// target must be the linked block's cell, and the block moves one further cell the same way.
	/// </summary>
	public void MoveBall(GameObject ball, Vector2 direction) {
		Vector2 targetPosition =  Ball.GetComponent<CenterIslandPuzzleBallController>().BoardPosition + direction;
		if(!this.IsLegalMoveForBall(targetPosition)) {
			return;
		}
		
		GameManager.Instance.HUD.SoundEffects.Play("CenterIslandPuzzle_BallRolling");
		
		if(ball.GetComponent<CenterIslandPuzzleBallController>().LinkedBlock != null) {
			GameManager.Instance.HUD.SoundEffects.Play("CenterIslandPuzzle_BlockSliding");
			Vector2 blockToPosition = Ball.GetComponent<CenterIslandPuzzleBallController>().LinkedBlock.GetComponent<CenterIslandPuzzleBlockController>().BoardPosition + direction;
			// The block's old cell is cleared before its new cell is set, and the ball then takes
			// that old cell as its target.
			Board[(int)ball.GetComponent<CenterIslandPuzzleBallController>().LinkedBlock.GetComponent<CenterIslandPuzzleBlockController>().BoardPosition.x, (int)ball.GetComponent<CenterIslandPuzzleBallController>().LinkedBlock.GetComponent<CenterIslandPuzzleBlockController>().BoardPosition.y].Piece = null;
			
			Holoville.HOTween.HOTween.To(ball.GetComponent<CenterIslandPuzzleBallController>().LinkedBlock.transform, 0.5f, new Holoville.HOTween.TweenParms().Prop("localPosition", this.BoardPositionToLocalPosition(blockToPosition, ball.GetComponent<CenterIslandPuzzleBallController>().LinkedBlock.transform.localPosition)));
			Board[(int)blockToPosition.x, (int)blockToPosition.y].Piece = ball.GetComponent<CenterIslandPuzzleBallController>().LinkedBlock;
			ball.GetComponent<CenterIslandPuzzleBallController>().LinkedBlock.GetComponent<CenterIslandPuzzleBlockController>().BoardPosition = blockToPosition;
		}
		
		// The ball's old cell is cleared only while it still refers to the ball, so a piece
		// already written there is not erased.
		if (Board[(int)ball.GetComponent<CenterIslandPuzzleBallController>().BoardPosition.x, (int)ball.GetComponent<CenterIslandPuzzleBallController>().BoardPosition.y].Piece == ball) {
			Board[(int)ball.GetComponent<CenterIslandPuzzleBallController>().BoardPosition.x, (int)ball.GetComponent<CenterIslandPuzzleBallController>().BoardPosition.y].Piece = null;
		}
		// Board and BoardPosition change right away while the 0.5 s tween runs; MoveBallComplete
		// fires when the ball arrives.
		Holoville.HOTween.HOTween.To(ball.transform, 0.5f, new Holoville.HOTween.TweenParms().Prop("localPosition", this.BoardPositionToLocalPosition(targetPosition, ball.transform.localPosition)).OnComplete(this.MoveBallComplete));
		Board[(int)targetPosition.x, (int)targetPosition.y].Piece = ball;
		ball.GetComponent<CenterIslandPuzzleBallController>().BoardPosition = targetPosition;
	}
	
	private void MoveBallComplete() {
		if(!this.IsPuzzleSolved()) {
			Ball.GetComponent<CenterIslandPuzzleBallController>().GetLegalMoves();
			// Determine if block is linkable (adjacent to ball)
			for (int i=0; i< Blocks.Length; ++i) {
				// The linked block is skipped, so its link icon is left as it is.
				if(Blocks[i] != Ball.GetComponent<CenterIslandPuzzleBallController>().LinkedBlock) {
					// Show/Hide link/unlink icons for blocks
					if(Vector2.Distance(Ball.GetComponent<CenterIslandPuzzleBallController>().BoardPosition, Blocks[i].GetComponent<CenterIslandPuzzleBlockController>().BoardPosition) == 1) {
						Blocks[i].GetComponent<CenterIslandPuzzleBlockController>().IsLinkable = true;
						Holoville.HOTween.HOTween.To(Blocks[i].GetComponent<CenterIslandPuzzleBlockController>().Unlink.GetComponent<tk2dSprite>(), 0.5f, new Holoville.HOTween.TweenParms().Prop("color", new Color(1, 1, 1, 1)));
					} else {
						Blocks[i].GetComponent<CenterIslandPuzzleBlockController>().IsLinkable = false;
						Holoville.HOTween.HOTween.To(Blocks[i].GetComponent<CenterIslandPuzzleBlockController>().Unlink.GetComponent<tk2dSprite>(), 0.5f, new Holoville.HOTween.TweenParms().Prop("color", new Color(1, 1, 1, 0)));
					}
				}
			}
		}
		else {
			PuzzleComplete(false);
		}
	}
	
	public void LinkBlockToBall(GameObject block) {
		// Only one block may be linked: every other linked block, matched by name, is unlinked
		// from both sides before the new link is made.
		for(int i = 0; i < Blocks.Length; ++i) {
			if(Blocks[i].name != block.name) {
				if (Blocks[i].GetComponent<CenterIslandPuzzleBlockController>().IsLinked) {
					Blocks[i].GetComponent<CenterIslandPuzzleBlockController>().RemoveLink();
					Ball.GetComponent<CenterIslandPuzzleBallController>().UnlinkFromBlock(Blocks[i]);
				}
			}
		}
		Ball.GetComponent<CenterIslandPuzzleBallController>().LinkToBlock(block);
		Ball.GetComponent<CenterIslandPuzzleBallController>().GetLegalMoves();
	}
	
	public void UnlinkFromBall(GameObject block) {
		Ball.GetComponent<CenterIslandPuzzleBallController>().UnlinkFromBlock(block);
		Ball.GetComponent<CenterIslandPuzzleBallController>().GetLegalMoves();
	}
	
	public bool IsLegalMoveForBall(Vector2 toBoardPosition)  {
		bool result = false;
		
		if(GameManager.Instance.State.IsCenterIslandPuzzleCompleted == false) {

			if(Ball.GetComponent<CenterIslandPuzzleBallController>().LinkedBlock == null) {
				// Unlinked, the ball may only step onto an empty, active cell.
				if(Board[(int)toBoardPosition.x, (int)toBoardPosition.y].Piece == null && Board[(int)toBoardPosition.x, (int)toBoardPosition.y].IsActive == true) {
					result = true;
				}
			}
			else {
				// Linked, the ball may only move into its block's cell. The block is pushed one
				// cell further along the block-minus-ball direction, and that cell must be empty
				// and active; for example, with the ball at (2,3) and the block at (3,3), the
				// direction is (1,0) and (4,3) is checked.
				if (Board[(int)toBoardPosition.x, (int)toBoardPosition.y].Piece == Ball.GetComponent<CenterIslandPuzzleBallController>().LinkedBlock ) {
					Vector2 direction = Ball.GetComponent<CenterIslandPuzzleBallController>().LinkedBlock.GetComponent<CenterIslandPuzzleBlockController>().BoardPosition - Ball.GetComponent<CenterIslandPuzzleBallController>().BoardPosition;
					Vector2 checkBoardPosition = Ball.GetComponent<CenterIslandPuzzleBallController>().LinkedBlock.GetComponent<CenterIslandPuzzleBlockController>().BoardPosition + direction;
					if(Board[(int)checkBoardPosition.x, (int)checkBoardPosition.y].Piece == null && Board[(int)checkBoardPosition.x, (int)checkBoardPosition.y].IsActive == true)  {
						result = true;
					}
				}
			}
		}
		return result;
	}
	
	/// <summary>
	/// Keeps the caller's z so only x and y change as the piece moves.
	/// </summary>
	private Vector3 BoardPositionToLocalPosition(Vector2 boardPosition, Vector3 localPosition)  {
		Vector3 result;
		Vector2 loweLeftLocalPosition = this.BoardPositionToLocalPosition(boardPosition);
		result = new Vector3(loweLeftLocalPosition.x, loweLeftLocalPosition.y, localPosition.z);
		return result;
	}
	
	private Vector2 BoardPositionToLocalPosition(Vector2 boardPosition) {
		// Cells are 99 units apart, with (0,0) at (-285, 316); y grows downward on the board and
		// upward locally, so it is subtracted.
		return new Vector2(-285f + (boardPosition.x * 99f), 316f - (boardPosition.y * 99f));
	}

    public void Reset()
    {
        // After completion the board is left as it is and nothing is reset.
        if(GameManager.Instance.State.IsCenterIslandPuzzleCompleted == false) {
            Debug.Log("CenterIslandPuzzleSceneController: Reset");
            this.InitializeBoard();
            this.ResetPieces();
        }
    }

	private void SkipPuzzle() {
		this.PuzzleComplete(true);
	}
	
	private void Navigate() {
		if(BackgroundMusic != null) {
			GameManager.Instance.HUD.SoundEffects.PlayBackgroundMusic(BackgroundMusic.name);
		}
		// Plays the crystal sound alongside the background music each time the scene is entered,
		// then rebuilds the puzzle from the start.
		GameManager.Instance.HUD.SoundEffects.Play("CenterIsland_CrystalNoise", true, false, 0f, 0.5f);
		
		this.InitializeBoard();
		this.ResetPieces();
    GameManager.Instance.HUD.IsSkipFillPaused = false;
	}

  private void ItemAdded(HUDController.InventoryItem item) {
    // Close the scene if it's embed and all items are found
    if(this.gameObject.transform.parent.gameObject.GetComponent<HOScene>().TypeOfScene == HOScene.SceneType.Embed &&
       item == this.gameObject.transform.parent.gameObject.GetComponent<HOScene>().AllItemsFoundReward) {
      
      this.gameObject.transform.parent.FindChild("EmbedPanel").GetComponent<EmbedScenePanelController>().CloseEmbed();
    }
  }

  private void HiddenObjectsFound() {
  }
}
