/*
 * Tests two safes. StartSuiteSafe builds the guardian suite safe from three rings that turn on a
 * click, two clipped digits showing the rings' sum, and a handle. SetRing turns a ring until it
 * wraps and then on by a count, so a test can reach a chosen sum from whatever the rings show.
 * StartSafe builds five letter dials of 27 letters, each starting at its entry in Initial, and
 * TurnDial clicks a dial. The tests open each safe, check that a wrong sum or letter keeps it
 * shut, and skip both.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The guardian suite safe and the hidden compartment safe, solved through their dials and skipped.
public class PuzzlesMansionTests : PuzzleCloseUpTest
{
    const string Suite = "EmbedScenes/GuardianSuiteSafe";
    const string Safe = "EmbedScenes/HiddenCompartmentSafePuzzle";
    static readonly string[] Rings = { "Inner", "Middle", "Outer" };
    /// <summary>
    /// Dial d starts at Initial[d]; Dial4 starts at 13, one click shows Letter14 and a second
    /// reaches the answer, as HiddenCompartmentSafeStaysShutOnAWrongLetter checks.
    /// </summary>
    static readonly int[] Initial = { 14, 10, 25, 18, 13 }; // two turns short of P, L, A, T, O

    void StartSuiteSafe()
    {
        // The cabinet door flag is set before StartPuzzle, so the state already has the door open.
        State.IsGuardianSuiteSafeCabinetDoorOpened = true;
        StartPuzzle(Suite,
            new[] { Suite + "/Background | GuardianSuiteSafeSceneController", Suite + "/LeftDigit | tk2dClippedSprite", Suite + "/RightDigit | tk2dClippedSprite",
                    Suite + "/SafeDoorOpen | | inactive", Suite + "/SafeDoorClosed", Suite + "/safedoorhandle | BoxCollider, GuardianSuiteSafeSafeHandleController" }
                .Concat(Rings.Select(r => Suite + "/" + r + "Ring | BoxCollider, GuardianSuiteSafe" + r + "RingController")),
            new[] { "LeftDigit", "RightDigit", "SafeDoorOpen" }.Select(f => Suite + "/Background:GuardianSuiteSafeSceneController." + f + " = " + Suite + "/" + f)
                .Append(Suite + "/Background:GuardianSuiteSafeSceneController.SafeDoorStuff = " + Suite + "/SafeDoorClosed")
                .Concat(Rings.Select(r => Suite + "/Background:GuardianSuiteSafeSceneController." + r + "Ring = " + Suite + "/" + r + "Ring"))
                .Concat(Rings.Select(r => Suite + "/" + r + "Ring:GuardianSuiteSafe" + r + "RingController.Background = " + Suite + "/Background")),
            "GuardianSuiteSafe_ChangeCombo", "GuardianSuiteSafe_UseLatch", "TicketBoothClock_InnerDoorUnlocked", "TrainHallway_GuardianSleeping");
    }

    // The two digits under the dial show the rings' sum
    int ShownSum()
    {
        // Each digit is read from its sprite's clip rectangle as ClipRect.x times 11, rounded; a
        // left x near 0.364 gives 4 and a right x near 0.636 gives 7, so the sum reads 47.
        return Mathf.RoundToInt(Find(Suite + "/LeftDigit").GetComponent<tk2dClippedSprite>().ClipRect.x * 11) * 10
            + Mathf.RoundToInt(Find(Suite + "/RightDigit").GetComponent<tk2dClippedSprite>().ClipRect.x * 11);
    }

    void TurnRing(string ring)
    {
        EngineDriver.Click(Find(Suite + "/" + ring + "Ring"));
        EngineDriver.RunSeconds(0.6f);
    }

    // Turns the ring until its value wraps round to its first (the sum drops), then on by the given turns
    void SetRing(string ring, int turns)
    {
        // The loop stops after the first click that does not raise the sum, the click where the
        // ring went back to its first value, so the turns that follow count from there whatever
        // the ring showed before.
        int before;
        do
        {
            before = ShownSum();
            TurnRing(ring);
        } while (ShownSum() > before);
        for (int i = 0; i < turns; i++) TurnRing(ring);
    }

    [Fact]
    public void GuardianSuiteSafeOpensWhenTheRingsAddUpTo47()
    {
        StartSuiteSafe();
        Assert.True(State.ActiveScene.GetComponent<HOScene>().IsPuzzle);
        SetRing("Outer", 7);  // 24
        SetRing("Middle", 6); // 15
        SetRing("Inner", 7);  // 8
        Assert.Equal(47, ShownSum());
        // With the sum at 47 the handle opens the safe: the open door shows, the closed one hides
        // and the puzzle is counted.
        EngineDriver.Click(Find(Suite + "/safedoorhandle"));
        EngineDriver.RunSeconds(1.5f);
        Assert.True(State.IsGuardianSuiteSafeSafeDoorOpened);
        Assert.True(Find(Suite + "/SafeDoorOpen").activeSelf);
        Assert.False(Find(Suite + "/SafeDoorClosed").activeSelf);
        Assert.Equal(1, State.PuzzlesCompleted);
    }

    [Fact]
    public void GuardianSuiteSafeHandleWontBudgeOnAWrongSum()
    {
        StartSuiteSafe();
        // One turn of the outer ring moves the sum off 47 if the rings start there, so the handle
        // click meets a wrong sum.
        if (ShownSum() == 47) TurnRing("Outer");
        EngineDriver.Click(Find(Suite + "/safedoorhandle"));
        EngineDriver.RunSeconds(1.5f);
        Assert.Equal("The handle isn't budging. The combination must not be right.", Said());
        Assert.False(State.IsGuardianSuiteSafeSafeDoorOpened);
        Assert.Equal(0, State.PuzzlesCompleted);
    }

    void StartSafe()
    {
        // The floating paper flag is set before the scene starts.
        State.IsPoolRoomWaterFloatingPaperTaken = true;
        StartPuzzle(Safe,
            new[] { Safe + "/Background | HiddenCompartmentSafePuzzleSceneController" }
                .Concat(Lines(5, d => Safe + "/Dial" + d + " | BoxCollider, HiddenCompartmentSafePuzzleLetterDialController"))
                .Concat(Enumerable.Range(0, 5).SelectMany(d => Lines(27, l => Safe + "/Dial" + d + "/Letter" + l + " | | inactive"))),
            Lines(5, d => Safe + "/Dial" + d + ":HiddenCompartmentSafePuzzleLetterDialController.Letters = " + List(27, l => Safe + "/Dial" + d + "/Letter" + l))
                .Concat(Lines(5, d => Safe + "/Dial" + d + ":HiddenCompartmentSafePuzzleLetterDialController.Dial = " + d))
                .Concat(Lines(5, d => Safe + "/Dial" + d + ":HiddenCompartmentSafePuzzleLetterDialController.InitialLetter = " + Initial[d])),
            "HiddenCompartmentSafePuzzle_TurnDial");
    }

    void TurnDial(int dial, int clicks)
    {
        // Each click waits 0.4 s so the dial's turn finishes before the next one.
        for (int i = 0; i < clicks; i++)
        {
            EngineDriver.Click(Find(Safe + "/Dial" + dial));
            EngineDriver.RunSeconds(0.4f);
        }
    }

    [Fact]
    public void HiddenCompartmentSafeOpensOnPlato()
    {
        StartSafe();
        Assert.True(State.ActiveScene.GetComponent<HOScene>().IsPuzzle);
        // Two clicks on each dial bring all five from Initial to the answer; Dial2 starts at 25
        // and then shows Letter1, so its letters wrap round past the last.
        for (int d = 0; d < 5; d++) TurnDial(d, 2);
        Assert.True(Find(Safe + "/Dial2/Letter1").activeSelf);
        // The 2 s wait lets the solved safe complete the puzzle once and return to the room.
        EngineDriver.RunSeconds(2f);
        Assert.True(State.IsHiddenCompartmentSafePuzzleComplete);
        Assert.Equal(1, State.PuzzlesCompleted);
        Assert.Same(Find("FillScenes/Room"), State.ActiveScene);
    }

    [Fact]
    public void HiddenCompartmentSafeStaysShutOnAWrongLetter()
    {
        StartSafe();
        for (int d = 0; d < 4; d++) TurnDial(d, 2);
        TurnDial(4, 1);
        Assert.True(Find(Safe + "/Dial4/Letter14").activeSelf); // N, not O
        Assert.False(State.IsHiddenCompartmentSafePuzzleComplete);
        // One more click on Dial4 reaches the right letter and completes the safe.
        TurnDial(4, 1);
        Assert.True(State.IsHiddenCompartmentSafePuzzleComplete);
    }

    [Theory]
    [InlineData("GuardianSuiteSafe")]
    [InlineData("HiddenCompartmentSafe")]
    public void Skipped(string puzzle)
    {
        if (puzzle == "GuardianSuiteSafe") StartSuiteSafe(); else StartSafe();
        SkipWhenFilled(() => puzzle == "GuardianSuiteSafe" ? State.IsGuardianSuiteSafeSafeDoorOpened : State.IsHiddenCompartmentSafePuzzleComplete);
    }
}
