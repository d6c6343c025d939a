/*
 * Runs the gate dial puzzle. OnEnable scrambles pieces once and stores their rotations in the game
 * state, or restores them on later visits. Update waits for GatePuzzlePlayable and then starts
 * BeginPuzzle, which sets up the scene and HUD and makes the puzzle playable after 1 s. Recheck
 * maps wrong pieces by dial to three images and finishes the puzzle when all three are correct.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using Holoville.HOTween;

public class GatePuzzleController : MonoBehaviour
{
    [SerializeField]
    private List<GatePuzzlePiece> pieces = new List<GatePuzzlePiece>();
    [SerializeField]
    private GameObject image1;
    [SerializeField]
    private GameObject image2;
    [SerializeField]
    private GameObject image3;
    /// <summary>
    /// m_bPlayableStarted makes BeginPuzzle start only once. m_bPlayableReady is set one second
    /// later, and IsPlayable reports it.
    /// </summary>
    private bool m_bPlayableStarted;
    private bool m_bPlayableReady;

    void Update()
    {
        if (!m_bPlayableStarted && GameManager.Instance.State.GatePuzzlePlayable)
        {
            StartCoroutine(BeginPuzzle());
        }
    }

    private IEnumerator BeginPuzzle()
    {
        m_bPlayableStarted = true;
        // Checking at once lets an arrangement that is already solved complete without any move.
        Recheck();
        yield return new WaitForSeconds(1f);
        m_bPlayableReady = true;
        HOScene scene;
        scene = GetComponentInParent<HOScene>();
        scene.IsPuzzle = true;
        scene.IsSkippable = true;
        GameManager.Instance.HUD.ActivateSkipButton();
        GameManager.Instance.HUD.ShowPuzzleInstructions();
        GameManager.Instance.HUD.IsSkipFillPaused = false;
    }

    public bool IsPlayable()
    {
        return m_bPlayableReady;
    }

    public void Recheck()
    {
        // Each call starts its own coroutine, so calls in quick succession each run a check 0.5 s
        // later.
        StartCoroutine(RecheckCoroutine());
    }

    private IEnumerator RecheckCoroutine()
    {
        yield return new WaitForSeconds(.5f);
        bool image1Correct = true;
        bool image2Correct = true;
        bool image3Correct = true;
        // Dial 1 affects image 1, dial 2 images 1 and 2, dial 3 images 2 and 3, and dial 4 image
        // 3. If only a dial-2 piece is wrong, images 1 and 2 are hidden and image 3 shows.
        for (int i = 0; i < pieces.Count; i++)
        {
            if (!pieces[i].IsCorrect())
            {
                if (pieces[i].dial == 1)
                {
                    image1Correct = false;
                }
                else if (pieces[i].dial == 2)
                {
                    image1Correct = false;
                    image2Correct = false;
                }
                else if (pieces[i].dial == 3)
                {
                    image2Correct = false;
                    image3Correct = false;
                }
                else if (pieces[i].dial == 4)
                {
                    image3Correct = false;
                }
                else
                {
                    // An unknown dial is only logged. It does not stop the puzzle from completing.
                    Debug.LogError("Unknown gate puzzle dial " + pieces[i].dial);
                }
            }
        }
        if (image1 != null)
        {
            image1.SetActive(image1Correct);
        }
        if (image2 != null)
        {
            image2.SetActive(image2Correct);
        }

        if (image3 != null)
        {
            image3.SetActive(image3Correct);
        }
        
        if (image1Correct && image2Correct && image3Correct)
        {
           
                StartCoroutine(OnComplete());
        }
    }

    public void SkipPuzzle()
    {
        // Completes the task and sets the flag, but skips the PuzzlesCompleted count and the sound
        // that OnComplete gives.
        GameManager.Instance.HUD.TaskPanel.GetComponent<TaskPanelController>().CompleteTask(TaskPanelController.Task.C6UnlockTheShield);
        GameManager.Instance.State.GatePuzzleCompleted = true;
    }

    private IEnumerator OnComplete()
    {
        for(int i = 0; i < pieces.Count; i++) {
            pieces[i].SetComplete();
        }
        // The pieces switch to their completed state first, and the task and flags follow 2 s
        // later.
        yield return new WaitForSeconds(2);
        GameManager.Instance.HUD.TaskPanel.GetComponent<TaskPanelController>().CompleteTask(TaskPanelController.Task.C6UnlockTheShield);
        GameManager.Instance.State.GatePuzzleCompleted = true;
        GameManager.Instance.State.PuzzlesCompleted++;
        GameManager.Instance.HUD.SoundEffects.PlayUISound("MiniGameComplete");
    }

    void OnEnable()
    {
        // Skips setup when enabled before the GameManager or its state exists.
        if (GameManager.Instance == null || GameManager.Instance.State == null)
        {
            return;
        }
        if (!GameManager.Instance.State.GatePuzzleGenerated)
        {
            int piecesToMove;
            // Difficulty 0 scrambles 4 pieces, 1 scrambles 6 and 2 scrambles 8. Take stops at
            // pieces.Count.
            piecesToMove = GameManager.Instance.State.DifficultyLevel * 2 + 4;
            foreach (var piece in pieces.OrderBy(x => Random.value).Take(piecesToMove))
            {
                int dir;
                // Random.Range with ints excludes the maximum, so this gives 1 or 2, that is 90 or
                // 180 degrees.
                dir = Random.Range(1, 3)*90;
                piece.RotateTo(dir);
            }

            for (int i = 0; i < pieces.Count; i++)
            {
                // Saved so later enables restore the same scramble. GatePuzzlePieceRotations must
                // hold at least pieces.Count entries.
                GameManager.Instance.State.GatePuzzlePieceRotations[i] = pieces[i].GetRotation();
            }
            GameManager.Instance.State.GatePuzzleGenerated = true;
        }
        else
        {
            for (int i = 0; i < pieces.Count; i++)
            {
                pieces[i].RotateTo(GameManager.Instance.State.GatePuzzlePieceRotations[i]);
            }
        }
        // Returning to a scene that is already playable reapplies the scene and HUD setup that
        // BeginPuzzle does.
        if (GameManager.Instance.State.GatePuzzlePlayable)
        {
            HOScene scene;
            scene = GetComponentInParent<HOScene>();
            scene.IsPuzzle = true;
            scene.IsSkippable = true;
            GameManager.Instance.HUD.ActivateSkipButton();
            GameManager.Instance.HUD.ShowPuzzleInstructions();
            GameManager.Instance.HUD.IsSkipFillPaused = false;
        }
    }
}
