/*
 * Runs the ticket booth clock puzzle. The player places a key, a crank, an hour hand and a minute
 * hand, and each placement is saved in GameManager.Instance.State. Once all four are in,
 * ActivatePuzzle scrambles the hands and marks the parent HOScene as a skippable puzzle. TurnCrank
 * turns the hands at fixed ratios, and TurnKey checks their rotation against four accepted pairs;
 * on a match it tweens the key and then calls OpenInnerDoorHalfway. Solving and skipping both end
 * in DoOpenInnerDoorHalfway, and Navigate rebuilds the same visible state from the saved flags on
 * each visit.
 */
using UnityEngine;
using System;
using Holoville.HOTween;

public class TicketBoothClockSceneController : MonoBehaviour 
{
    public GameObject HourHand;
    public GameObject MinuteHand;
    public GameObject Crank;
    public GameObject CrankHole;
    public GameObject ClockKey;
    public GameObject ClockKeyLock;
    public GameObject ClockClosed;
    public GameObject ClockHalfOpen;
    public GameObject ClockOpen;
    public GameObject Ticket;
    public GameObject HandPin;
    public GameObject Riddle;
    public GameObject BackgroundMusic;
    public GameObject GlassDoorHandle;
    public GameObject GlassDoorClosed;
    public GameObject GlassDoorOpen;

    /// <summary>
    /// Seconds since the current gears-sound cycle began; Update and Navigate reset it to 0.
    /// </summary>
    private float elapsedTime = 0;
    private bool isPlayingGearsSound = false;
    /// <summary>
    /// Hour-hand step in degrees from the last TurnCrank call, worked out as amount * 10.
    /// </summary>
    private float timeRotation = 0;
    /// <summary>
    /// Set when ActivatePuzzle finds all four parts placed, and cleared only by
    /// DoOpenInnerDoorHalfway. It gates cranking and the gears sound, and it stops ActivatePuzzle
    /// from scrambling the hands a second time.
    /// </summary>
    private bool isPuzzleActive = false;
    /// <summary>
    /// Accepted solutions come in pairs: index i here goes with index i of MinuteHandSolution.
    /// IsSolutionConditionMet compares them with the absolute z component of each hand's
    /// localRotation quaternion, not with an angle in degrees.
    /// </summary>
    private float[] HourHandSolution = { 0.44f, 0.84f, 0.64f, 0.947f };
    private float[] MinuteHandSolution = { 0.7f, 0.497f, 0.866f, 0.7f };

    void Update()
    {
        if (isPuzzleActive)
        {
            elapsedTime += Time.deltaTime;         

            // The gears sound starts once 30 seconds have passed, stops at 60, and then the clock
            // resets, so the cycle repeats every 60 seconds of active play. The flag keeps Play
            // from firing on every frame between 30 and 60.
            if (elapsedTime >= 30.0f && !isPlayingGearsSound)
            {
                isPlayingGearsSound = true;
                GameManager.Instance.HUD.SoundEffects.Play("TicketBoothClock_GearsMoving", false, false);
            }
            if (elapsedTime >= 60.0f)
            {
                GameManager.Instance.HUD.SoundEffects.Stop("TicketBoothClock_GearsMoving");
                isPlayingGearsSound = false;
                elapsedTime = 0;
            }
        }
    }

    // accepts a TweenEvent in with a bool param based on ( bIncrementPuzzlesCompleted )
    public void OpenInnerDoorHalfway(Holoville.HOTween.TweenEvent parms)
    {
        // A null event, or one whose first parameter is false, means the solve is not counted; the
        // OnComplete in TurnKey passes true here.
        bool IncrementPuzzlesCompleted = (parms == null)==false && (bool)parms.parms[0]==true;
        
        DoOpenInnerDoorHalfway(IncrementPuzzlesCompleted);
    }

    // params are still possible without a TweenEvent
    public void DoOpenInnerDoorHalfway( bool bIncrementPuzzlesCompleted )
    {
        // Clearing the flag first ends the gears cycle in Update and makes any further TurnCrank
        // call do nothing.
        isPuzzleActive = false;

        GameManager.Instance.HUD.SoundEffects.Stop("TicketBoothClock_GearsMoving");
        isPlayingGearsSound = false;

        GameManager.Instance.HUD.SoundEffects.PlayUISound("MiniGameComplete");
        GameManager.Instance.HUD.SoundEffects.Play("TicketBoothClock_InnerDoorOpened");
        
        GameManager.Instance.HUD.HidePuzzleInstructions();
    
        // Saving completion lets Navigate show the opened clock on later visits instead of
        // restarting the puzzle.
        GameManager.Instance.State.IsTicketBoothClockPuzzleCompleted = true;

        // The parent HOScene stops being a skippable puzzle, so the HUD skip button is switched
        // off and its fill paused below.
        HOScene hoScene = GetComponentInParent<HOScene>();
        hoScene.IsPuzzle = false;
        hoScene.IsSkippable = false;
        
        GameManager.Instance.HUD.DeactivateSkipButton();
        GameManager.Instance.HUD.HidePuzzleInstructions();
        GameManager.Instance.HUD.IsSkipFillPaused = true;     
        
        // Only a real solve counts: the TurnKey path passes true and SkipPuzzle passes false.
        if ( bIncrementPuzzlesCompleted )
        {
            GameManager.Instance.State.PuzzlesCompleted++;
        }

        // Hides every puzzle part and shows the half-open clock; Navigate repeats the same set of
        // changes when the puzzle is already complete.
        this.ClockKey.SetActive(false);
        this.ClockClosed.SetActive(false);
        this.ClockHalfOpen.SetActive(true);
        this.CrankHole.SetActive(false);
        this.HandPin.SetActive(false);
        this.HourHand.SetActive(false);
        this.MinuteHand.SetActive(false);
        this.Crank.SetActive(false);
        this.Riddle.SetActive(false);
        this.ClockKeyLock.SetActive(false);

        
    }

    /// <summary>
    /// Each placement handler saves its flag, shows its part and then tries ActivatePuzzle, which
    /// starts only when all four flags are set, in whatever order they arrive.
    /// </summary>
    public void KeyPlaced()
    {
        GameManager.Instance.State.IsTicketBoothClockClockKeyPlaced = true;
        this.ClockKey.SetActive(true);
        this.ActivatePuzzle();
    }

    public void CrankPlaced()
    {
        GameManager.Instance.State.IsTicketBoothClockCrankPlaced = true;
        this.Crank.SetActive(true);
        this.ActivatePuzzle();
    }

    #region Clock Puzzle Methods
    public void TurnKey()
    {
        // The hands are checked where they stand; on a miss nothing moves and the player only gets
        // a dialog line.
        if( this.IsSolutionConditionMet() )
        {
            GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);

            // Play unlock sound
            GameManager.Instance.HUD.SoundEffects.Play("TicketBoothClock_InnerDoorUnlocked");
            
            // Reset position of Hour Hand and Minute Hand
            HOTween.To(HourHand.transform, 1.0f, new TweenParms().Prop("rotation", new Vector3(0, 0, 0)).Ease(EaseType.Linear));
            // Both hands tween back to zero rotation over one second, while the key turn below
            // runs at the same time.
            HOTween.To(MinuteHand.transform, 1.0f, new TweenParms().Prop("rotation", new Vector3(0, 0, 0)).Ease(EaseType.Linear));

            // Turn Key
            HOTween.To( ClockKey.transform, 1.0f, new TweenParms().Prop("rotation", new Vector3(0, 0, 720), true )
                .Ease(EaseType.Linear)
                .OnComplete(OpenInnerDoorHalfway, true ));
            
        }
        else
        {
            GameManager.Instance.HUD.QueueDialog("It won't turn.");
        }
    }

    public void HourHandPlaced()
    {
        GameManager.Instance.State.IsTicketBoothClockHourHandPlaced = true;
        HourHand.SetActive(true);

        GameManager.Instance.HUD.SoundEffects.Play("TicketBoothClock_PlaceHand");

        this.ActivatePuzzle();
    }

    public void MinuteHandPlaced()
    {
        GameManager.Instance.State.IsTicketBoothClockMinuteHandPlaced = true;
        MinuteHand.SetActive(true);

        GameManager.Instance.HUD.SoundEffects.Play("TicketBoothClock_PlaceHand");

        this.ActivatePuzzle();
    }
    #endregion

    /// <summary>
    /// Restores the scene from saved state on each visit. The glass door is shown open as soon as
    /// any one of the four parts has been placed.
    /// </summary>
    void Navigate()
    {
        // Resetting the clock here makes the gears sound wait a full 30 seconds after each visit.
        elapsedTime = 0;

        if (BackgroundMusic != null)
        {
            GameManager.Instance.HUD.SoundEffects.PlayBackgroundMusic(BackgroundMusic.name);
        }

        if (GameManager.Instance.State.IsTicketBoothClockClockKeyPlaced
        || GameManager.Instance.State.IsTicketBoothClockCrankPlaced
        || GameManager.Instance.State.IsTicketBoothClockHourHandPlaced
        || GameManager.Instance.State.IsTicketBoothClockMinuteHandPlaced)
        {
            GlassDoorHandle.SetActive(false);
            GlassDoorClosed.SetActive(false);
            GlassDoorOpen.SetActive(true);
        }   

        // Applies the same teardown as DoOpenInnerDoorHalfway, but without its sounds, state
        // writes or puzzle count.
        if ( GameManager.Instance.State.IsTicketBoothClockPuzzleCompleted )
        {
            GameManager.Instance.HUD.HidePuzzleInstructions();
            HOScene hoScene = GetComponentInParent<HOScene>();
            hoScene.IsPuzzle = false;
            hoScene.IsSkippable = false;
        
            GameManager.Instance.HUD.DeactivateSkipButton();
            GameManager.Instance.HUD.HidePuzzleInstructions();
            GameManager.Instance.HUD.IsSkipFillPaused = true;

            this.ClockKey.SetActive(false);
            this.ClockClosed.SetActive(false);
            this.ClockHalfOpen.SetActive(true);
            this.CrankHole.SetActive(false);
            this.HandPin.SetActive(false);
            this.HourHand.SetActive(false);
            this.MinuteHand.SetActive(false);
            this.Crank.SetActive(false);
            this.Riddle.SetActive(false);
            this.ClockKeyLock.SetActive(false);

            // Once the ticket has been taken, the clock is shown fully open with no ticket inside.
            if ( GameManager.Instance.State.IsTicketBoothClockTrainTicketTaken )
            {
                this.ClockHalfOpen.SetActive(false);
                this.ClockOpen.SetActive(true);
                this.Ticket.SetActive(false);
            }
        }
        else
        {     
            if(GameManager.Instance.State.IsTicketBoothClockHourHandPlaced)
            {
                this.HourHand.SetActive(true);
            }
            if (GameManager.Instance.State.IsTicketBoothClockMinuteHandPlaced)
            {
               this.MinuteHand.SetActive(true);
            }
            if (GameManager.Instance.State.IsTicketBoothClockCrankPlaced)
            {
                this.Crank.SetActive(true);
            }
            if (GameManager.Instance.State.IsTicketBoothClockClockKeyPlaced)
            {
                this.ClockKey.SetActive(true);
            }
            // Placed parts are shown again before ActivatePuzzle is tried. Because isPuzzleActive
            // stays true once set, an unsolved puzzle is not scrambled again on a return visit.
            this.ActivatePuzzle();
        }
    }

    #region Internal Methods

    /// <summary>
    /// amount times 10 gives the hour step in degrees; the minute hand turns 12 times that and the
    /// crank and crank hole 20 times, all with the opposite sign about the forward axis. Example:
    /// amount 0.5 gives timeRotation 5, so the hour hand turns -5°, the minute hand -60° and the
    /// crank -100°. Calls are ignored until the puzzle is active.
    /// </summary>
    public void TurnCrank( float amount )
    {
        if( this.isPuzzleActive )
        {
            timeRotation = amount * 10;
            // Rotate hour hand at 1 x rate
            HourHand.transform.Rotate( Vector3.forward * -timeRotation );
            
            // Rotate minute hand at 12 x rate
            MinuteHand.transform.Rotate( Vector3.forward * (-timeRotation * 12f) );
            
            // 20.0 x rate
            Crank.transform.Rotate( Vector3.forward * (-timeRotation  * 20f) );
            CrankHole.transform.Rotate( Vector3.forward * (-timeRotation  * 20f) );
        }
    }
    
    private void ActivatePuzzle()
    {
        // The isPuzzleActive check means repeated calls from the placement handlers or Navigate
        // start the puzzle only once.
        if( isPuzzleActive == false &&
        GameManager.Instance.State.IsTicketBoothClockCrankPlaced &&
        GameManager.Instance.State.IsTicketBoothClockHourHandPlaced &&
        GameManager.Instance.State.IsTicketBoothClockMinuteHandPlaced &&
            GameManager.Instance.State.IsTicketBoothClockClockKeyPlaced)
        {
            Debug.Log("TicketBoothClockSceneController: Puzzle active");

            HOScene hoScene = GetComponentInParent<HOScene>();
            hoScene.IsPuzzle = true;
            hoScene.IsSkippable = true;

            GameManager.Instance.HUD.ActivateSkipButton();
            GameManager.Instance.HUD.ShowPuzzleInstructions();
            GameManager.Instance.HUD.IsSkipFillPaused = false;

            isPuzzleActive = true;
            
            // Random.value lies in 0 to 1, so amount falls between -180 and 0 and the hour hand
            // turns up to +1800°. For example, 0.5 gives amount -90 and timeRotation -900, so the
            // hour hand turns +900° and the minute hand +10800°. This call must come after
            // isPuzzleActive is set, because TurnCrank ignores calls while it is false.
            TurnCrank( ( -UnityEngine.Random.value ) * 180 );
        }
    }

    private bool IsSolutionConditionMet()
    {
        bool isConditionMet = false;
        
        // Minute hand is backspinning @ 12x rapid
        float minuteAmount = Math.Abs( this.MinuteHand.transform.localRotation.z );
        
        // Hour hand is spinning 1x
        float hourAmount = Math.Abs( this.HourHand.transform.localRotation.z );
        
        // Both bounds are strict. Example: hourAmount 0.445 falls inside index 0 (0.43 to 0.45),
        // so minuteAmount must then lie strictly between 0.65 and 0.75.
        float hourTolerance = 0.01f;
        float minuteTolerance = 0.05f;
            
        // Iterate our solutions for a match
        for( int i=0; i<4; i++)
        {
            Debug.Log( "Checking Hour " + hourAmount + " > " + (HourHandSolution[i] - hourTolerance) + " && " + hourAmount + " < " + (HourHandSolution[i] + hourTolerance));
            // The minute value at the same index is checked only when the hour matches, and the
            // first full match ends the loop.
            if( hourAmount > (HourHandSolution[i] - hourTolerance) &&
                hourAmount < (HourHandSolution[i] + hourTolerance) )
            {
                Debug.Log( "Checking Minute " + minuteAmount + " > " + (MinuteHandSolution[i] - minuteTolerance) + " && " + minuteAmount + " < " + (MinuteHandSolution[i] + minuteTolerance));
                if( minuteAmount > (MinuteHandSolution[i] - minuteTolerance) &&
                    minuteAmount < (MinuteHandSolution[i] + minuteTolerance) )
                {
                    isConditionMet = true;
                    break;
                }
            }
        }
        
        return isConditionMet;
    }

    #endregion
    #region Hidden Object Scene Methods
    /// <summary>
    /// Skipping opens the door the same way as solving, but does not add to PuzzlesCompleted.
    /// </summary>
    public void SkipPuzzle()
    {    
        DoOpenInnerDoorHalfway( false );
    }

    /// <summary>
    /// If the direct parent's HOScene is an embedded scene and the item just added is its
    /// AllItemsFoundReward, the embed is closed through the parent's child named EmbedPanel. The
    /// direct parent must carry an HOScene.
    /// </summary>
    void ItemAdded(HUDController.InventoryItem item)
    {
        GameObject embedScene = gameObject.transform.parent.gameObject;
        HOScene parent = embedScene.GetComponent<HOScene>();
        if (parent.TypeOfScene == HOScene.SceneType.Embed && item == parent.AllItemsFoundReward)
        {
            embedScene.transform.FindChild("EmbedPanel").GetComponent<EmbedScenePanelController>().CloseEmbed();
        }
    }

    void HiddenObjectsFound()   
    {

    }
    #endregion
}
