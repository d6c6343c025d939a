/*
 * Runs the lock-picking puzzle with two tools, the ice pick and the hair pin. LockClick places a
 * tool from the HUD's selected item and sets a flag in GameManager state. Once both flags are set,
 * the puzzle is activated and the first pin sprite is shown. The hair-pin arrows call
 * ChangePinArrowState, and ChangePickArrowState sets the pick's direction. EvaluateState checks
 * the pair against the current stage's solution. It either advances puzzleState with a pin
 * animation or sends both tools back, and PickToCenterComplete and PinToCenterComplete reset the
 * states and check whether all stages are done.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;

public class BasementWindowSceneController : MonoBehaviour
{

  /// <summary>
  /// Normal means no direction is chosen, and EvaluateState ignores any pair where either tool is
  /// still Normal.
  /// </summary>
  public enum ArrowState
  {
    Normal = 0,
    Up = 1,
    Down = 2,
    Left = 3,
    Right = 4
  }

  /// <summary>
  /// Sizes both solution arrays and LockPinState's first dimension; when puzzleState reaches this
  /// value, the puzzle is solved.
  /// </summary>
  private const int PUZZLE_STAGES = 4;
  
  /// <summary>
  /// Set by ChangePickArrowState and ChangePinArrowState, and put back to Normal by the matching
  /// ToCenterComplete method.
  /// </summary>
  private ArrowState pickState = ArrowState.Normal;
  private ArrowState pinState = ArrowState.Normal;
  
  public IcePickController IcePick;
  public HairPinController HairPin;
  public LockController Lock;
  
  /// <summary>
  /// The stage being solved, from 0 to PUZZLE_STAGES; it only reaches PUZZLE_STAGES after the last
  /// correct move or SkipPuzzle.
  /// </summary>
  private int puzzleState = 0;
  /// <summary>
  /// Index i pairs with pinSolution[i]; for example, stage 2 needs pick Left with pin Right.
  /// </summary>
  private ArrowState[] pickSolution = new ArrowState[PUZZLE_STAGES] { ArrowState.Up,
                                                          ArrowState.Down,
                                                          ArrowState.Left,
                                                          ArrowState.Left };
  private ArrowState[] pinSolution = new ArrowState[PUZZLE_STAGES] { ArrowState.Up,
                                                         ArrowState.Down,
                                                         ArrowState.Right,
                                                         ArrowState.Right };
  /// <summary>
  /// Columns 0 to 2 are one pin's three animation steps; the code keeps one step white and clears
  /// the rest.
  /// </summary>
  public GameObject[,] LockPinState = new GameObject[PUZZLE_STAGES, 3];

  /// <summary>
  /// Shows each tool only if its placement flag is already set in GameManager state.
  /// </summary>
  void Start()
  {
    if ( GameManager.Instance.State.IsIntroductionHairPinPlaced )
    {
      HairPin.gameObject.SetActive(true);
    } 
    else
    {
      HairPin.gameObject.SetActive(false);
    }

    if ( GameManager.Instance.State.IsIntroductionIcePickPlaced )
    {
      IcePick.gameObject.SetActive(true);
    }
    else
    {
      IcePick.gameObject.SetActive(false);
    }

    InitPinState();
  }

  // Update is called once per frame
  void Update()
  {
  }

  private void InitPinState()
  {
    // This cell is filled last, so a non-null value means the whole table was looked up before and
    // the lookups are skipped.
    if ( LockPinState[PUZZLE_STAGES-1,2] == null )
    {
      // Each lookup goes through the parent's "Pins" child by name; if a name is absent, FindChild
      // returns null and .gameObject throws.
      LockPinState[0,0] = transform.parent.FindChild("Pins").FindChild("Pin1Step1").gameObject;
      LockPinState[0,1] = transform.parent.FindChild("Pins").FindChild("Pin1Step2").gameObject;
      LockPinState[0,2] = transform.parent.FindChild("Pins").FindChild("Pin1Step3").gameObject;
      
      LockPinState[1,0] = transform.parent.FindChild("Pins").FindChild("Pin2Step1").gameObject;
      LockPinState[1,1] = transform.parent.FindChild("Pins").FindChild("Pin2Step2").gameObject;
      LockPinState[1,2] = transform.parent.FindChild("Pins").FindChild("Pin2Step3").gameObject;
      
      LockPinState[2,0] = transform.parent.FindChild("Pins").FindChild("Pin3Step1").gameObject;
      LockPinState[2,1] = transform.parent.FindChild("Pins").FindChild("Pin3Step2").gameObject;
      LockPinState[2,2] = transform.parent.FindChild("Pins").FindChild("Pin3Step3").gameObject;
      
      LockPinState[3,0] = transform.parent.FindChild("Pins").FindChild("Pin4Step1").gameObject;
      LockPinState[3,1] = transform.parent.FindChild("Pins").FindChild("Pin4Step2").gameObject;
      LockPinState[3,2] = transform.parent.FindChild("Pins").FindChild("Pin4Step3").gameObject;
    }
    
    // Clears every step so that only the current stage's first step is lit below.
    for(int i = 0; i < PUZZLE_STAGES; i++)
    {
      for(int j = 0; j < 3; j++)
      {
        LockPinState[i,j].GetComponent<tk2dSprite>().color = Color.clear;
      }
    }
    
    // Lights a step only when both tools are placed; for example, puzzleState 2 lights Pin3Step1.
    if ( GameManager.Instance.State.IsIntroductionHairPinPlaced && GameManager.Instance.State.IsIntroductionIcePickPlaced )
    {
      LockPinState[puzzleState,0].GetComponent<tk2dSprite>().color = Color.white;
    }
  }

  /// <summary>
  /// Re-shows the placed tools and, if both are placed, starts the puzzle with InitPinState instead
  /// of LockClick's fade.
  /// </summary>
  private void Navigate()
  {
    if ( GameManager.Instance.State.IsIntroductionIcePickPlaced )
    {
      IcePick.gameObject.SetActive(true);
    }

    if ( GameManager.Instance.State.IsIntroductionHairPinPlaced )
    {
      HairPin.gameObject.SetActive(true);
    }

    if ( GameManager.Instance.State.IsIntroductionHairPinPlaced && GameManager.Instance.State.IsIntroductionIcePickPlaced )
    {
      GameManager.Instance.HUD.ActivatePuzzle();
      // With the collider off, the lock stops getting mouse events while the puzzle runs.
      Lock.gameObject.collider.enabled = false;

      HairPin.Activate();
      IcePick.Activate();
      InitPinState();
    }
  }

  void HiddenObjectsFound()
  {
  }

  /// <summary>
  /// The final block runs after whichever branch was taken, so placing the second tool starts the
  /// puzzle in the same click.
  /// </summary>
  public void LockClick()
  {
    if ( GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.IcePick )
    {
      IcePick.gameObject.SetActive(true);
      GameManager.Instance.HUD.SoundEffects.Play("BasementWindow_PickLock");
      GameManager.Instance.State.IsIntroductionIcePickPlaced = true;
      GameManager.Instance.HUD.RemoveItemFromInventory(HUDController.InventoryItem.IcePick);
    }
    else if ( GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.HairPin )
    {
      HairPin.gameObject.SetActive(true);
      GameManager.Instance.HUD.SoundEffects.Play("BasementWindow_PickLock");
      GameManager.Instance.State.IsIntroductionHairPinPlaced = true;
      GameManager.Instance.HUD.RemoveItemFromInventory(HUDController.InventoryItem.HairPin);
    }
    else if ( !GameManager.Instance.State.IsIntroductionHairPinPlaced && !GameManager.Instance.State.IsIntroductionIcePickPlaced )
    {
      Lock.ShakeLock();
      GameManager.Instance.HUD.QueueDialog("If I can get this lock open, I can probably escape through this window.");
    }
    else if ( !GameManager.Instance.State.IsIntroductionHairPinPlaced || !GameManager.Instance.State.IsIntroductionIcePickPlaced )
    {
      // Reached only when exactly one tool is placed, since the previous branch handled neither;
      // with both placed, no line is queued.
      GameManager.Instance.HUD.QueueDialog("I think I'm missing something.");
    }
    
    if ( GameManager.Instance.State.IsIntroductionHairPinPlaced && GameManager.Instance.State.IsIntroductionIcePickPlaced )
    {
      GameManager.Instance.HUD.ActivatePuzzle();
      Lock.gameObject.collider.enabled = false;
      
      HairPin.Activate();
      IcePick.Activate();
      // Fades stage 0's first step in over one second, where InitPinState sets it at once.
      HOTween.To( LockPinState[0,0].GetComponent<tk2dSprite>(), 1.0f, new TweenParms().Prop ("color", Color.white) );
    }
  }
  
  public void HairPinClick()
  {
    IcePick.Deselect();
  }
  
  public void IcePickClick()
  {
    HairPin.Deselect();
  }
  
  /// <summary>
  /// Runs when the sequence ends, after EvaluateState has already incremented puzzleState, so
  /// puzzleState-1 is the stage just solved. After stage 3, puzzleState is 4 and no new step
  /// lights.
  /// </summary>
  private void PinAnimationComplete()
  {
    LockPinState[puzzleState-1,2].GetComponent<tk2dSprite>().color = Color.clear;
    if ( puzzleState < PUZZLE_STAGES )
      LockPinState[puzzleState,0].GetComponent<tk2dSprite>().color = Color.white;
  }
  
  /// <summary>
  /// Does nothing until both tools have a direction. A correct pair animates, advances the stage
  /// and returns the tools with true; a wrong pair returns them with false and stays on the stage.
  /// </summary>
  public void EvaluateState()
  {
    if ( pinState != ArrowState.Normal && pickState != ArrowState.Normal )
    {
      if ( pinSolution[puzzleState] == pinState && pickSolution[puzzleState] == pickState )
      {
        GameManager.Instance.HUD.QueueDialog("I think that is working.");
        GameManager.Instance.HUD.SoundEffects.Play("BasementWindow_StageCorrect");
        // Pin Animation.
        SequenceParms seqPins = new SequenceParms();
        seqPins.AutoKill(true);
        seqPins.OnComplete(PinAnimationComplete);
        // Timeline: wait 0.4 s, instantly swap step 0 for step 1, wait 0.4 s, swap to step 2, then
        // wait 0.2 s before PinAnimationComplete.
        Sequence pinAnimations = new Sequence(seqPins);
        pinAnimations.AppendInterval(0.4f);
        // The sprite targets are read while puzzleState still names the solved stage, so the
        // increment below doesn't change what animates.
        pinAnimations.Append( HOTween.To( LockPinState[puzzleState,0].GetComponent<tk2dSprite>(), 0.0f,
                                          new TweenParms ().Prop ("color", Color.clear) ) );
        pinAnimations.Append( HOTween.To( LockPinState[puzzleState,1].GetComponent<tk2dSprite>(), 0.0f,
                                          new TweenParms ().Prop ("color", Color.white) ) );
        pinAnimations.AppendInterval(0.4f);
        pinAnimations.Append( HOTween.To( LockPinState[puzzleState,1].GetComponent<tk2dSprite>(), 0.0f,
                                          new TweenParms ().Prop ("color", Color.clear) ) );
        pinAnimations.Append( HOTween.To( LockPinState[puzzleState,2].GetComponent<tk2dSprite>(), 0.0f,
                                          new TweenParms ().Prop ("color", Color.white) ) );
        pinAnimations.AppendInterval(0.2f);
        pinAnimations.Play();
        
        Debug.Log("EvaluateState: 1");
        // Show next pins
        puzzleState++;
        if ( puzzleState < PUZZLE_STAGES )
        {
          Debug.Log("EvaluateState: 2");
        }
        Debug.Log("EvaluateState: 3");
        
        // The flag passed to each tool tells it whether the move was correct.
        HairPin.MoveBackToCenter(pinState, true);
        IcePick.MoveBackToCenter(pickState, true);
        
        Debug.Log("EvaluateState: 4");
      }
      else
      {
        GameManager.Instance.HUD.QueueDialog("I don't think that did anything.");
        HairPin.MoveBackToCenter(pinState, false);
        IcePick.MoveBackToCenter(pickState, false);
      }
    }
  }
  
  /// <summary>
  /// Until a new direction is set, EvaluateState ignores the pick, and the completion check can
  /// pass once the pin is also Normal.
  /// </summary>
  public void PickToCenterComplete()
  {
    pickState = ArrowState.Normal;
    CheckPuzzleComplete(false);
  }
  
  public void PinToCenterComplete()
  {
    pinState = ArrowState.Normal;
    CheckPuzzleComplete(false);
  }

  /// <summary>
  /// Needs every stage done and both tools back at Normal, so after the last stage it passes only
  /// when the second of the two ToCenterComplete calls arrives.
  /// </summary>
  private void CheckPuzzleComplete(bool bSkipped)
  {
    if ( puzzleState == PUZZLE_STAGES && 
         pinState == ArrowState.Normal && pickState == ArrowState.Normal )
    // Puzzle Complete!
    {
      GameManager.Instance.HUD.TaskPanel.GetComponent<TaskPanelController>().CompleteTask(TaskPanelController.Task.IntroEscapeTheBasement);
      GameManager.Instance.State.IsIntroductionBasementLockOpened = true;

      // A skip completes the task and opens the lock but isn't counted in PuzzlesCompleted.
      if (!bSkipped)
      {
        GameManager.Instance.State.PuzzlesCompleted++;
      }

      IcePick.gameObject.SetActive(false);
      HairPin.gameObject.SetActive(false);
      GameManager.Instance.HUD.SoundEffects.Play("Basement_WindowOpening");
      GameManager.Instance.HUD.SoundEffects.PlayUISound("MiniGameComplete");
      GameManager.Instance.HUD.HidePuzzleInstructions();

      Lock.Unlock();
    }
  }

  /// <summary>
  /// Only stores and moves; EvaluateState is not called from here.
  /// </summary>
  public void ChangePickArrowState(ArrowState state)
  {
    pickState = state;
    IcePick.MoveIcePick(state);
  }
  
  public void ChangePinArrowState(ArrowState state)
  {
    pinState = state;
    HairPin.MoveHairPin(state);
  }

  public void SkipPuzzle()
  {
    // Setting every stage done with both tools centred makes CheckPuzzleComplete's condition hold.
    puzzleState = PUZZLE_STAGES;
    pinState = ArrowState.Normal;
    pickState = ArrowState.Normal;

    GameManager.Instance.HUD.RemoveItemFromInventory(HUDController.InventoryItem.HairPin);
    GameManager.Instance.HUD.RemoveItemFromInventory(HUDController.InventoryItem.IcePick);

    CheckPuzzleComplete(true);
  }

}
