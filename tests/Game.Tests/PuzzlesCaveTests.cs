/*
 * Tests three puzzles built from strings that name scene objects with their components and the
 * fields that wire them. StartCave sets the torch flag, lays out seven steps and starts the cave.
 * The cave tests press steps in StepOrder and check the rock, the stages and the completion flag,
 * or check that a wrong step resets them. The wall map is clicked three times and then dragged
 * onto its frame. StartAirship builds the airship game, and Steer finds the spot showing the
 * current constellation and presses its button or another one; the last test skips either puzzle.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The cave's sinking steps and its wall map, and the airship's flight by the stars.
public class PuzzlesCaveTests : PuzzleCloseUpTest
{
    const string Cave = "FillScenes/Cave";
    const string Airship = "FillScenes/AirshipGame";
    /// <summary>
    /// Thirteen presses; step 3 appears three times, so from stage 1 it ends at stage 4, as
    /// CaveStepsSunkInTheRiddlesOrder asserts.
    /// </summary>
    static readonly int[] StepOrder = { 1, 2, 3, 2, 3, 4, 3, 4, 5, 6, 5, 6, 7 };
    /// <summary>
    /// The rock's local position at the start and after a reset; a solved cave leaves it 65 units
    /// left of here.
    /// </summary>
    static readonly Vector3 RockHome = new Vector3(-9.5f, 258.5f, 0.7f);

    void StartCave()
    {
        // Set before StartPuzzle, so the state already has the torch used when the scene starts.
        State.IsCaveTorchUsed = true;
        // The lambda lays the steps 100 units apart along x, Step1 at 100 through Step7 at 700,
        // all at z = 1.
        Layout = () => { for (int i = 1; i <= 7; i++) Find(Cave + "/Step" + i).transform.localPosition = new Vector3(i * 100f, 0f, 1f); };
        // Each step is wired with its number (1 to 7) and Stage 1, and the Background gets the
        // seven steps as one list.
        StartPuzzle(Cave,
            new[] { Cave + "/Background | CaveSceneController", Cave + "/Rock", Cave + "/Darkness | tk2dSprite", Cave + "/TorchThrow | tk2dSprite, tk2dSpriteAnimator", Cave + "/TorchLoop | tk2dSprite" }
                .Concat(Lines(7, i => Cave + "/Step" + (i + 1) + " | BoxCollider, CaveStepController"))
                .Concat(Lines(7, i => Cave + "/Step" + (i + 1) + "/Lights | tk2dSprite")),
            new[] { "Rock", "Darkness", "TorchThrow", "TorchLoop" }.Select(f => Cave + "/Background:CaveSceneController." + f + " = " + Cave + "/" + f)
                .Append(Cave + "/Background:CaveSceneController.Steps = " + List(7, i => Cave + "/Step" + (i + 1)))
                .Concat(Lines(7, i => Cave + "/Step" + (i + 1) + ":CaveStepController.Step = " + (i + 1)))
                .Concat(Lines(7, i => Cave + "/Step" + (i + 1) + ":CaveStepController.Stage = 1")),
            "Cave_MoveStep", "Cave_AmbientNoise", "Chapter7_AmbientRocksFalling");
    }

    void StepOn(int step)
    {
        // Each press waits 1.2 s so the step's sinking finishes before the next click.
        EngineDriver.Click(Find(Cave + "/Step" + step));
        EngineDriver.RunSeconds(1.2f);
    }

    [Fact]
    public void CaveStepsSunkInTheRiddlesOrder()
    {
        StartCave();
        Assert.True(State.ActiveScene.GetComponent<HOScene>().IsPuzzle);
        foreach (int step in StepOrder) StepOn(step);
        Assert.True(State.IsCavePuzzleComplete);
        Assert.Equal(1, State.PuzzlesCompleted);
        Assert.Equal(RockHome + new Vector3(-65f, 0f, 0f), Find(Cave + "/Rock").transform.localPosition);
        Assert.Equal(4, Find(Cave + "/Step3").GetComponent<CaveStepController>().Stage);
    }

    [Fact]
    public void CaveWrongStepRaisesThemAllAgain()
    {
        StartCave();
        StepOn(1);
        StepOn(2);
        // Pressing 4 after 1 and 2 breaks the order, since the third press should be 3; the extra
        // 2 s lets the steps rise, after which the rock is home and every stage is back at 1.
        StepOn(4);
        EngineDriver.RunSeconds(2f);
        Assert.Equal(RockHome, Find(Cave + "/Rock").transform.localPosition);
        Assert.All(Lines(7, i => Cave + "/Step" + (i + 1)), s => Assert.Equal(1, Find(s).GetComponent<CaveStepController>().Stage));
        // The full order still solves the cave after a reset.
        foreach (int step in StepOrder) StepOn(step);
        Assert.True(State.IsCavePuzzleComplete);
    }

    [Fact]
    public void CaveWallMapTurnedUprightAndDraggedHome()
    {
        // The wall map has no helper: the Map's solution position is the Frame, and the fill
        // camera's orthographic size of 384 fixes the screen points used for the drag.
        StartPuzzle("FillScenes/CaveWall", new[] { "FillScenes/CaveWall/Background", "FillScenes/CaveWall/Frame | BoxCollider", "FillScenes/CaveWall/Map | BoxCollider, CaveWallMapPuzzle" },
            new[] { "FillScenes/CaveWall/Map:CaveWallMapPuzzle.puzzleSolutionPosition = FillScenes/CaveWall/Frame", "FillCamera:Camera.orthographicSize = 384" });
        GameObject map = Find("FillScenes/CaveWall/Map"), frame = Find("FillScenes/CaveWall/Frame");
        // The frame's collider is made 600 by 400 and the map moved off it to (120, -80), so the
        // drag has a distance to cover.
        frame.GetComponent<BoxCollider>().size = new Vector3(600f, 400f, 1f);
        map.transform.position = new Vector3(120f, -80f, 0f);
        // Three clicks, 0.6 s apart, turn the map; the flag stays false because the map is not on
        // the frame yet.
        for (int i = 0; i < 3; i++)
        {
            EngineDriver.Click(map);
            EngineDriver.RunSeconds(0.6f);
        }
        Assert.False(State.CaveWallMapSolved);
        Camera camera = Camera.main;
        // The mouse starts at the map's screen point, so the drag picks the map up there and drops
        // it on the frame's screen point; the solved map is then hidden.
        EngineDriver.MousePosition = camera.WorldToScreenPoint(map.transform.position);
        EngineDriver.Drag(map, camera.WorldToScreenPoint(frame.transform.position), 10);
        EngineDriver.RunFrames(2);
        Assert.True(State.CaveWallMapSolved);
        Assert.False(map.activeSelf);
    }

    void StartAirship()
    {
        // Left, Center, Right gives each button its index; that index is cast to
        // AirshipGameButton.Direction below, and Steer indexes the same order.
        string[] buttons = { "Left", "Center", "Right" };
        var objects = new List<string> { Airship + "/Background | AirshipGameController", Airship + "/Cloud | tk2dSprite", Airship + "/Wheel | tk2dSprite",
            Airship + "/InstructionsVideo | MeshRenderer, AVProWindowsMediaMovie, AlphaVideoObject" };
        objects.AddRange(buttons.Select(b => Airship + "/" + b + "Flag"));
        objects.AddRange(buttons.Select(b => Airship + "/" + b + "Button | tk2dSprite, BoxCollider, AirshipGameButton"));
        objects.AddRange(Lines(3, i => Airship + "/Spot" + i + " | tk2dSprite"));
        objects.AddRange(Lines(7, i => Airship + "/Constellation" + i + " | tk2dSprite | inactive"));
        var fields = new List<string> { Airship + ":HOScene.IsPuzzle = true", Airship + ":HOScene.IsSkippable = true",
            Airship + "/Background:AirshipGameController.constellationSpots = " + List(3, i => Airship + "/Spot" + i),
            Airship + "/Background:AirshipGameController.correctConstellations = " + List(3, i => Airship + "/Constellation" + i),
            Airship + "/Background:AirshipGameController.incorrectConstellations = " + List(4, i => Airship + "/Constellation" + (i + 3)),
            Airship + "/Background:AirshipGameController.cloud = " + Airship + "/Cloud", Airship + "/Background:AirshipGameController.wheel = " + Airship + "/Wheel",
            Airship + "/Background:AirshipGameController.exitScene = FillScenes/Room",
            Airship + "/Background:AirshipGameController.instructionsVideo = " + Airship + "/InstructionsVideo" };
        fields.AddRange(buttons.Select(b => Airship + "/Background:AirshipGameController." + b.ToLower() + "Flag = " + Airship + "/" + b + "Flag"));
        fields.AddRange(buttons.Select(b => Airship + "/Background:AirshipGameController." + b.ToLower() + "Button = " + Airship + "/" + b + "Button"));
        fields.AddRange(buttons.Select(b => Airship + "/" + b + "Button:AirshipGameButton.controller = " + Airship + "/Background"));
        fields.AddRange(Lines(3, i => Airship + "/" + buttons[i] + "Button:AirshipGameButton.direction = " + (AirshipGameButton.Direction)i));
        // Constellation i gets sprite id i + 1, and Constellation0 to 2 are the correct ones, so
        // the correct constellation for phase p has sprite id p + 1.
        fields.AddRange(Lines(7, i => Airship + "/Constellation" + i + ":tk2dSprite.spriteId = " + (i + 1)));
        StartPuzzle(Airship, objects, fields, "AirshipMove", "AirshipWheelTurn");
        EngineDriver.RunSeconds(4f); // the instructions video, then the first stars
    }

    // Steers towards the spot showing the phase's constellation, or away from it
    void Steer(int phase, bool right)
    {
        // Single finds the one spot whose sprite id is phase + 1, and it throws if none or several
        // show it.
        int spot = Enumerable.Range(0, 3).Single(i => Find(Airship + "/Spot" + i).GetComponent<tk2dSprite>().spriteId == phase + 1);
        // Steering right presses the button at that spot's index; otherwise it presses the next
        // one round, so spot 2 gives Left (index 0).
        EngineDriver.Click(Find(Airship + "/" + new[] { "Left", "Center", "Right" }[right ? spot : (spot + 1) % 3] + "Button"));
        EngineDriver.RunSeconds(4.5f);
    }

    [Fact]
    public void AirshipFollowsTheThreeConstellations()
    {
        StartAirship();
        // Three correct phases complete the game once; after 2 s the exitScene wired above, the
        // room, is active.
        for (int phase = 0; phase < 3; phase++) Steer(phase, true);
        Assert.True(State.AirshipMiniGameCompleted);
        Assert.Equal(1, State.PuzzlesCompleted);
        EngineDriver.RunSeconds(2f);
        Assert.Same(Find("FillScenes/Room"), State.ActiveScene);
    }

    [Fact]
    public void AirshipWrongDirectionStartsTheFlightOver()
    {
        StartAirship();
        Steer(0, true);
        // Steering away at phase 1 is wrong: the player is told so and the flight starts over, so
        // the next correct steer is phase 0 again.
        Steer(1, false);
        Assert.Equal("That wasn't the right direction...", Said());
        Steer(0, true); // the first constellation again
        Assert.False(State.AirshipMiniGameCompleted);
    }

    [Theory]
    [InlineData("Cave")]
    [InlineData("Airship")]
    public void Skipped(string puzzle)
    {
        if (puzzle == "Cave") StartCave(); else StartAirship();
        // The flag that is checked belongs to the puzzle started on the line above.
        SkipWhenFilled(() => puzzle == "Cave" ? State.IsCavePuzzleComplete : State.AirshipMiniGameCompleted);
    }
}
