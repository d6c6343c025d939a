using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// J32 to J35: the underground city's puzzles, solved through their pieces and skipped through the HUD.
public class PuzzlesUndergroundTests : PuzzleSceneTest
{
    const string Pillars = "FillScenes/CourtyardPillars";

    // The weights by planet, with the name their slot copies carry (WeightOne1..12 for Mercury, ...)
    static readonly string[][] Planets = { new[] { "Mercury", "One" }, new[] { "Venus", "Two" }, new[] { "Mars", "Four" }, new[] { "Jupiter", "Five" }, new[] { "Saturn", "Six" } };

    void StartPillars()
    {
        string bg = Pillars + "/Background";
        var objects = new List<string> { bg + " | BoxCollider, CourtyardPillarsSceneController", Pillars + "/NullSlot | CourtyardPillarsWeightController",
            Pillars + "/LeftPlatform | BoxCollider, CourtyardPillarsPillarPlatformController", Pillars + "/RightPlatform | BoxCollider, CourtyardPillarsPillarPlatformController",
            bg + "/HeldWeight | tk2dSprite, BoxCollider | inactive", bg + "/Key | | inactive", bg + "/PillarsDown | | inactive", bg + "/PillarsUp", bg + "/Glow | tk2dSprite",
            bg + "/DownNav", "FillScenes/Courtyard | HOScene", "FillScenes/Courtyard/Background" };
        var fields = new List<string> { bg + ":CourtyardPillarsSceneController.LeftPlatform = " + Pillars + "/LeftPlatform",
            bg + ":CourtyardPillarsSceneController.RightPlatform = " + Pillars + "/RightPlatform", bg + ":CourtyardPillarsSceneController.HeldWeightIcon = " + bg + "/HeldWeight",
            bg + ":CourtyardPillarsSceneController.Courtyard = FillScenes/Courtyard", bg + ":CourtyardPillarsSceneController.Key = " + bg + "/Key",
            bg + ":CourtyardPillarsSceneController.PillarsDown = " + bg + "/PillarsDown", bg + ":CourtyardPillarsSceneController.PillarsUp = " + bg + "/PillarsUp",
            bg + ":CourtyardPillarsSceneController.Glow = " + bg + "/Glow", bg + ":CourtyardPillarsSceneController.DownNav = " + bg + "/DownNav",
            bg + ":CourtyardPillarsSceneController.Weights = " + string.Join(", ", Planets.Select(p => Pillars + "/" + p[0])) };
        foreach (string[] planet in Planets)
        {
            string weight = Pillars + "/" + planet[0];
            objects.Add(weight + " | tk2dSprite, CourtyardPillarsWeightController");
            objects.AddRange(Lines(13, i => weight + "/Weight" + planet[1] + i + " | tk2dSprite, BoxCollider, CourtyardPillarsWeightInstanceController | inactive"));
            fields.Add(weight + ":CourtyardPillarsWeightController.TypeOfWeight = " + planet[0]);
            fields.Add(weight + ":CourtyardPillarsWeightController.WeightsInSlots = " + string.Join(", ", Lines(13, i => weight + "/Weight" + planet[1] + i)));
        }
        StartPuzzle("CourtyardPillars", objects, fields, "CourtyardPillars_PlaceWeight");
    }

    // The mouse over a pillar slot: slots 1 to 6 on the left pillar, 7 to 12 on the right, as the scene's positions put them
    static void MouseAtSlot(int slot)
    {
        float[] x = { -406, -376, -348, -319, -290, -260, 272, 301, 330, 360, 389, 418 };
        EngineDriver.MousePosition = new Vector3(x[slot - 1] + Screen.width / 2, 209 + Screen.height / 2, 0);
    }

    [Fact]
    public void CourtyardPillarsSolvedByMovingTheWeightsToTheirPlanetsSlots()
    {
        Profile(0, HUDController.InventoryItem.Mercury, HUDController.InventoryItem.Venus, HUDController.InventoryItem.Mars,
            HUDController.InventoryItem.Jupiter, HUDController.InventoryItem.Saturn);
        StartPillars();
        // Placed from the inventory on the left pillar, in slots 1 to 5 in turn
        foreach (string[] planet in Planets)
        {
            MouseAtSlot(1);
            UseItem((HUDController.InventoryItem)System.Enum.Parse(typeof(HUDController.InventoryItem), planet[0]), Find(Pillars + "/LeftPlatform"));
        }
        Assert.True(State.IsCourtyardPillarsPuzzleActive);
        Assert.False(Find(Pillars + "/LeftPlatform").activeSelf);

        // Each weight taken from its slot and put in the slot of the first solution
        foreach (var move in new[] { new[] { 0, 1, 6 }, new[] { 4, 5, 1 }, new[] { 1, 2, 5 }, new[] { 2, 3, 10 }, new[] { 3, 4, 11 } })
        {
            EngineDriver.Click(Find(Pillars + "/" + Planets[move[0]][0] + "/Weight" + Planets[move[0]][1] + move[1]));
            MouseAtSlot(move[2]);
            EngineDriver.Click(Find(Pillars + "/Background"));
        }
        Assert.True(State.IsCourtyardPillarsPuzzleCompleted && State.IsCourtyardPillarsPuzzleCompletedSolution1);
        Assert.Equal(1, State.PuzzlesCompleted);
        EngineDriver.RunSeconds(3f);
        Assert.Same(Find("FillScenes/Courtyard"), State.ActiveScene);
    }

    const string Island = "FillScenes/CenterIslandPuzzle";
    static readonly string[] Arrows = { "Left", "Right", "Up", "Down" };

    // The ball with its arrows and links, four blocks, the gears, the necklace that resets the board, the way back out
    void StartIsland()
    {
        string bg = Island + "/Background", ball = Island + "/Ball";
        var objects = new List<string> { bg + " | CenterIslandPuzzleSceneController", bg + "/Nav | NavigationController", ball + " | BoxCollider, CenterIslandPuzzleBallController",
            Island + "/Necklace | BoxCollider, CenterIslandPuzzleNecklaceController", Island + "/Necklace/Reset | tk2dSprite", "FillScenes/CenterIsland | HOScene", "FillScenes/CenterIsland/Background" };
        var fields = new List<string> { Island + ":HOScene.IsPuzzle = true", Island + ":HOScene.IsSkippable = true", bg + ":CenterIslandPuzzleSceneController.Ball = " + ball,
            bg + ":CenterIslandPuzzleSceneController.Blocks = " + string.Join(", ", Lines(4, i => Island + "/Block" + i)),
            bg + ":CenterIslandPuzzleSceneController.Gears = " + string.Join(", ", Lines(3, i => bg + "/Gear" + i)),
            bg + ":CenterIslandPuzzleSceneController.ResetButton = " + Island + "/Necklace", bg + ":CenterIslandPuzzleSceneController.CenterIslandNav = " + bg + "/Nav",
            bg + "/Nav:NavigationController.DestinationScene = FillScenes/CenterIsland", Island + "/Necklace:CenterIslandPuzzleNecklaceController.Reset = " + Island + "/Necklace/Reset" };
        objects.AddRange(Lines(3, i => bg + "/Gear" + i));
        foreach (string arrow in Arrows)
        {
            objects.AddRange(new[] { ball + "/Arrow" + arrow + " | tk2dSprite, BoxCollider, CenterIslandPuzzleArrowController", ball + "/Link" + arrow + " | tk2dSprite" });
            fields.Add(ball + ":CenterIslandPuzzleBallController.Arrow" + arrow + " = " + ball + "/Arrow" + arrow);
            fields.Add(ball + ":CenterIslandPuzzleBallController.Link" + arrow + " = " + ball + "/Link" + arrow);
        }
        for (int i = 0; i < 4; i++)
        {
            string block = Island + "/Block" + i;
            objects.AddRange(new[] { block + " | BoxCollider, CenterIslandPuzzleBlockController", block + "/Box | tk2dSprite", block + "/Link | tk2dSprite", block + "/Unlink | tk2dSprite" });
            fields.AddRange(new[] { block + ":CenterIslandPuzzleBlockController.Box = " + block + "/Box", block + ":CenterIslandPuzzleBlockController.Link = " + block + "/Link",
                block + ":CenterIslandPuzzleBlockController.Unlink = " + block + "/Unlink" });
        }
        StartPuzzle("CenterIslandPuzzle", objects, fields, "CenterIslandPuzzle_BallRolling", "CenterIslandPuzzle_BlockSliding", "CenterIsland_CrystalNoise");
        Vector2[] directions = { new Vector2(-1, 0), new Vector2(1, 0), new Vector2(0, -1), new Vector2(0, 1) };
        for (int i = 0; i < 4; i++)
            Find(ball + "/Arrow" + Arrows[i]).GetComponent<CenterIslandPuzzleArrowController>().Direction = directions[i];
    }

    // The ball rolled by its arrows (L, R, U, D)
    static void Roll(string moves)
    {
        foreach (char move in moves)
        {
            EngineDriver.Click(Find(Island + "/Ball/Arrow" + Arrows.First(a => a[0] == move)));
            EngineDriver.RunSeconds(0.6f);
        }
    }

    static void ClickBlock(char block)
    {
        EngineDriver.Click(Find(Island + "/Block" + block));
        EngineDriver.RunSeconds(0.1f);
    }

    [Fact]
    public void CenterIslandSolvedByPushingTheBlocksOntoTheCrystalsAndResetByTheNecklace()
    {
        StartIsland();
        CenterIslandPuzzleBallController ball = Find(Island + "/Ball").GetComponent<CenterIslandPuzzleBallController>();
        Assert.True(Find(LevelBuilder.Hud + "/BottomPanel/SkipButton").activeSelf);
        Roll("RU");
        ClickBlock('3');
        Roll("U");
        Assert.Equal(new Vector2(3, 2), Find(Island + "/Block3").GetComponent<CenterIslandPuzzleBlockController>().BoardPosition);
        EngineDriver.Click(Find(Island + "/Necklace"));
        Assert.Equal(new Vector2(2, 5), ball.BoardPosition);
        Assert.Null(ball.LinkedBlock);
        Assert.Equal(new Vector2(3, 3), Find(Island + "/Block3").GetComponent<CenterIslandPuzzleBlockController>().BoardPosition);

        // Each push: roll next to a block, link it, push it a square, unlink it
        foreach (string push in new[] { "RU 3 U", "LLUUR 0 D", " 0 D", "RRRUUL 1 L", " 3 D", "URRDDL 2 U", "LLD 3 R", "DDL 0 U" })
        {
            string[] parts = push.Split(' ');
            Roll(parts[0]);
            ClickBlock(parts[1][0]);
            Roll(parts[2]);
            if (!State.IsCenterIslandPuzzleCompleted) ClickBlock(parts[1][0]);
        }
        Assert.True(State.IsCenterIslandPuzzleCompleted);
        Assert.Equal(1, State.PuzzlesCompleted);
        EngineDriver.RunSeconds(3f);
        Assert.Same(Find("FillScenes/CenterIsland"), State.ActiveScene);
    }

    [Theory]
    [InlineData("CourtyardPillars", "IsCourtyardPillarsPuzzleCompleted")]
    [InlineData("CenterIslandPuzzle", "IsCenterIslandPuzzleCompleted")]
    public void PuzzleSkippedThroughTheHud(string puzzle, string flag)
    {
        switch (puzzle)
        {
            case "CourtyardPillars":
                Saved = s => s.IsCourtyardPillarsMercuryPlaced = s.IsCourtyardPillarsVenusPlaced = s.IsCourtyardPillarsMarsPlaced =
                    s.IsCourtyardPillarsJupiterPlaced = s.IsCourtyardPillarsSaturnPlaced = true;
                StartPillars();
                break;
            case "CenterIslandPuzzle":
                StartIsland();
                break;
        }
        SkipWhenFilled();
        Assert.True((bool)typeof(GameState).GetField(flag).GetValue(State));
        Assert.Equal(0, State.PuzzlesCompleted);
    }
}
