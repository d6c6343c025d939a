using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The underground city's puzzles, solved through their pieces and skipped through the HUD.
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
            // Thirteen copies, index 0 to 12, so copy n can stand for any of slots 1 to 12.
            objects.AddRange(Lines(13, i => weight + "/Weight" + planet[1] + i + " | tk2dSprite, BoxCollider, CourtyardPillarsWeightInstanceController | inactive"));
            // planet[0] serves as the object name, as TypeOfWeight and, when placing, as an
            // InventoryItem name for Enum.Parse. A name missing from that enum throws there.
            fields.Add(weight + ":CourtyardPillarsWeightController.TypeOfWeight = " + planet[0]);
            fields.Add(weight + ":CourtyardPillarsWeightController.WeightsInSlots = " + List(13, i => weight + "/Weight" + planet[1] + i));
        }
        StartPuzzle("CourtyardPillars", objects, fields, "CourtyardPillars_PlaceWeight");
    }

    // The mouse over a pillar slot: slots 1 to 6 on the left pillar, 7 to 12 on the right, as the scene's positions put them
    static void MouseAtSlot(int slot)
    {
        // x is each slot's offset from the screen centre, and y is 209 above it. Adding half the
        // screen turns this into a mouse position counted from the bottom-left. On a 1024 by 768
        // screen, slot 7 lands at (784, 593). Screen.width / 2 is integer division, so an odd
        // width drops half a pixel. A slot outside 1 to 12 throws IndexOutOfRangeException.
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
            // Each weight lands in the next free slot in Planets order, so weight k sits in slot k
            // + 1 and shows as its copy of that number.
            MouseAtSlot(1);
            UseItem((HUDController.InventoryItem)System.Enum.Parse(typeof(HUDController.InventoryItem), planet[0]), Find(Pillars + "/LeftPlatform"));
        }
        Assert.True(State.IsCourtyardPillarsPuzzleActive);
        Assert.False(Find(Pillars + "/LeftPlatform").activeSelf);

        // Each weight taken from its slot and put in the slot of the first solution
        foreach (var move in new[] { new[] { 0, 1, 6 }, new[] { 4, 5, 1 }, new[] { 1, 2, 5 }, new[] { 2, 3, 10 }, new[] { 3, 4, 11 } })
        {
            // The copy clicked is named by the slot the weight is in, so the order of the moves
            // matters. Saturn can go into slot 1 only after Mercury has left it, and Venus into
            // slot 5 only after Saturn has.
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
            bg + ":CenterIslandPuzzleSceneController.Blocks = " + List(4, i => Island + "/Block" + i),
            bg + ":CenterIslandPuzzleSceneController.Gears = " + List(3, i => bg + "/Gear" + i),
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
        // Index order must match Arrows: Left (-1, 0), Right (1, 0), Up (0, -1), Down (0, 1).
        // Board y therefore grows downward, as the push of Block3 up from (3, 3) to (3, 2) shows.
        // These are set on the built components after StartPuzzle, not through field lines.
        Vector2[] directions = { new Vector2(-1, 0), new Vector2(1, 0), new Vector2(0, -1), new Vector2(0, 1) };
        for (int i = 0; i < 4; i++)
            Find(ball + "/Arrow" + Arrows[i]).GetComponent<CenterIslandPuzzleArrowController>().Direction = directions[i];
    }

    // The ball rolled by its arrows (L, R, U, D)
    static void Roll(string moves)
    {
        foreach (char move in moves)
        {
            // Each letter picks the arrow whose name starts with it. A letter other than L, R, U
            // or D makes First throw, and an empty string rolls nothing.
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
        EngineDriver.Click(Find(Island + "/Ball/ArrowRight"));
        Roll("R"); // clicked again while it rolls: the square right of it is off the board
        Assert.Equal(new Vector2(3, 5), ball.BoardPosition);
        // From (3, 5), one square up puts the ball below Block3 at (3, 3); the link and a second
        // Up push the block to (3, 2).
        Roll("U");
        ClickBlock('3');
        Roll("U");
        Assert.Equal(new Vector2(3, 2), Find(Island + "/Block3").GetComponent<CenterIslandPuzzleBlockController>().BoardPosition);
        // The checks right after this click show that the necklace's reset, including the dropped
        // link, needs no wait.
        EngineDriver.Click(Find(Island + "/Necklace"));
        Assert.Equal(new Vector2(2, 5), ball.BoardPosition);
        Assert.Null(ball.LinkedBlock);
        Assert.Equal(new Vector2(3, 3), Find(Island + "/Block3").GetComponent<CenterIslandPuzzleBlockController>().BoardPosition);

        // Each push: roll next to a block, link it, push it a square, unlink it
        foreach (string push in new[] { "RU 3 U", "LLUUR 0 D", " 0 D", "RRRUUL 1 L", " 3 D", "URRDDL 2 U", "LLD 3 R", "DDL 0 U" })
        {
            // Each entry splits on single spaces into rolls, a block digit and the pushing rolls.
            // An empty first part, from a leading space, links the block just unlinked again
            // without moving the ball first.
            string[] parts = push.Split(' ');
            Roll(parts[0]);
            ClickBlock(parts[1][0]);
            Roll(parts[2]);
            // Once the puzzle is complete, the last block stays linked. Every earlier push unlinks
            // its block before the next rolls.
            if (!State.IsCenterIslandPuzzleCompleted) ClickBlock(parts[1][0]);
        }
        Assert.True(State.IsCenterIslandPuzzleCompleted);
        Assert.Equal(1, State.PuzzlesCompleted);
        EngineDriver.RunSeconds(3f);
        Assert.Same(Find("FillScenes/CenterIsland"), State.ActiveScene);
    }

    const string Door = "FillScenes/UndergroundRoomFrontSecretDoor";

    // Fourteen pegs (Tile1..Tile15) in a triangle of fifteen holes, the thirteenth empty; Tile11's piece is to be placed
    void StartSecretDoor()
    {
        // There is no Tile13 and no Control13, so hole 13 starts empty. The highlights run 0 to
        // 14, while the tiles run 1 to 15.
        string bg = Door + "/Background";
        var objects = new List<string> { bg + " | UndergroundRoomFrontSecretDoorSceneController", Door + "/NullTile", bg + "/Eye | tk2dSprite", bg + "/Lines | tk2dSprite",
            Door + "/ResetButton | tk2dSprite, BoxCollider, UndergroundRoomFrontSecretDoorResetButtonController", Door + "/ResetButton/Pressed | tk2dSprite",
            Door + "/EmptySlot1 | BoxCollider, UndergroundRoomFrontSecretDoorEmptySlotController", Door + "/EmptySlot2 | BoxCollider, UndergroundRoomFrontSecretDoorEmptySlotController",
            "FillScenes/UndergroundRoomFront | HOScene", "FillScenes/UndergroundRoomFront/Background" };
        // Only EmptySlot1 has IsCorrectTile set, so the piece is refused at EmptySlot2; each slot
        // names the other as OtherSlot.
        var fields = new List<string> { bg + ":UndergroundRoomFrontSecretDoorSceneController.NullTile = " + Door + "/NullTile",
            bg + ":UndergroundRoomFrontSecretDoorSceneController.Eye = " + bg + "/Eye", bg + ":UndergroundRoomFrontSecretDoorSceneController.Lines = " + bg + "/Lines",
            bg + ":UndergroundRoomFrontSecretDoorSceneController.EmptySlot1 = " + Door + "/EmptySlot1", bg + ":UndergroundRoomFrontSecretDoorSceneController.EmptySlot2 = " + Door + "/EmptySlot2",
            bg + ":UndergroundRoomFrontSecretDoorSceneController.UndergroundRoomFront = FillScenes/UndergroundRoomFront",
            bg + ":UndergroundRoomFrontSecretDoorSceneController.PuzzleHighlight = " + List(15, i => bg + "/Highlight" + i),
            Door + "/ResetButton:UndergroundRoomFrontSecretDoorResetButtonController.ResetPressed = " + Door + "/ResetButton/Pressed",
            Door + "/EmptySlot1:UndergroundRoomFrontSecretDoorEmptySlotController.IsCorrectTile = true",
            Door + "/EmptySlot1:UndergroundRoomFrontSecretDoorEmptySlotController.OtherSlot = " + Door + "/EmptySlot2",
            Door + "/EmptySlot2:UndergroundRoomFrontSecretDoorEmptySlotController.OtherSlot = " + Door + "/EmptySlot1" };
        objects.AddRange(Lines(15, i => bg + "/Highlight" + i + " | tk2dSprite"));
        foreach (int i in Enumerable.Range(1, 15).Where(i => i != 13))
        {
            objects.Add(Door + "/Tile" + i + " | tk2dSprite, BoxCollider, UndergroundRoomFrontSecretDoorTileController");
            fields.Add(bg + ":UndergroundRoomFrontSecretDoorSceneController.Control" + i + " = " + Door + "/Tile" + i);
        }
        StartPuzzle("UndergroundRoomFrontSecretDoor", objects, fields, "UndergroundRoomFrontSecretDoor_MovePiece");
    }

    // A peg jumps over its neighbour into the empty hole beyond: the peg, then the neighbour, tapped. Holes by number,
    // the pegs (their tiles) found by the hole they are in
    static void Jump(Dictionary<int, string> pegs, int from, int over, int to)
    {
        // A hole with no peg throws KeyNotFoundException before any click. The map is updated here
        // whatever the game did, so a jump the game refuses leaves it out of step with the board.
        EngineDriver.Click(Find(Door + "/" + pegs[from]));
        EngineDriver.RunSeconds(0.3f);
        EngineDriver.Click(Find(Door + "/" + pegs[over]));
        EngineDriver.RunSeconds(0.8f);
        pegs[to] = pegs[from];
        pegs.Remove(from);
        pegs.Remove(over);
    }

    [Fact]
    public void SecretDoorPieceFitsOneSlotThenPegsJumpToTheLastOneAndResetPutsThemBack()
    {
        Profile(0, HUDController.InventoryItem.PuzzlePiece11);
        StartSecretDoor();
        UseItem(HUDController.InventoryItem.PuzzlePiece11, Find(Door + "/EmptySlot2"));
        Assert.False(State.IsUndergroundRoomFrontSecretDoorPuzzlePiecePlaced);
        Assert.Equal(new[] { HUDController.InventoryItem.PuzzlePiece11 }, State.ItemsInInventory);
        UseItem(HUDController.InventoryItem.PuzzlePiece11, Find(Door + "/EmptySlot1"));
        Assert.True(State.IsUndergroundRoomFrontSecretDoorPuzzlePiecePlaced);
        Assert.Empty(State.ItemsInInventory);
        Assert.True(Find(LevelBuilder.Hud + "/BottomPanel/SkipButton").activeSelf);

        var pegs = Enumerable.Range(1, 15).Where(i => i != 13).ToDictionary(i => i, i => "Tile" + i);
        Jump(pegs, 4, 8, 13);
        Assert.Equal(18.5f - 37f, Find(Door + "/Tile4").transform.localPosition.x); // in hole 13
        Assert.False(Find(Door + "/Tile8").activeSelf);
        EngineDriver.Click(Find(Door + "/ResetButton"));
        EngineDriver.RunSeconds(1f);
        Assert.True(Find(Door + "/Tile8").activeSelf);
        Assert.Equal(-124f, Find(Door + "/Tile4").transform.localPosition.x);

        // The reset puts every tile back in its own hole, so the map is rebuilt to match.
        pegs = Enumerable.Range(1, 15).Where(i => i != 13).ToDictionary(i => i, i => "Tile" + i);
        // Thirteen jumps from fourteen pegs leave one peg. Hole 11 is untouched until the last
        // jump, so Tile11 ends in hole 13. Each jump starts from where the earlier ones left the
        // pegs, so the order matters.
        foreach (int[] jump in new[] { new[] { 4, 8, 13 }, new[] { 1, 2, 4 }, new[] { 3, 5, 8 }, new[] { 7, 4, 2 }, new[] { 10, 6, 3 }, new[] { 12, 8, 5 },
            new[] { 13, 9, 6 }, new[] { 2, 5, 9 }, new[] { 3, 6, 10 }, new[] { 15, 10, 6 }, new[] { 6, 9, 13 }, new[] { 14, 13, 12 }, new[] { 11, 12, 13 } })
            Jump(pegs, jump[0], jump[1], jump[2]);
        Assert.True(State.IsUndergroundRoomFrontSecretDoorPuzzleSolved);
        Assert.Equal(1, State.PuzzlesCompleted);
        EngineDriver.RunSeconds(3f);
        Assert.Same(Find("FillScenes/UndergroundRoomFront"), State.ActiveScene);
    }

    // The doorway's close-up, entered from the doorway: the moon and tree keys placed beside the cloud key open it
    [Fact]
    public void DoorwayOpensWithItsKeysPlacedAndClosesItsCloseUp()
    {
        const string Embed = "EmbedScenes/DoorwayPuzzle";
        Profile(0, HUDController.InventoryItem.MoonKey, HUDController.InventoryItem.TreeKey);
        StartPuzzle("Doorway",
            new[] { "FillScenes/Doorway/Background", "FillScenes/Doorway/PuzzleNav | BoxCollider, NavigationController", Embed + " | HOScene",
                    Embed + "/Background | DoorwayPuzzleSceneController", Embed + "/EmbedPanel | EmbedScenePanelController", Embed + "/Studs" }
                .Concat(new[] { "Cloud", "Moon", "Tree" }.Select(k => Embed + "/" + k + "Key | tk2dSprite, BoxCollider, DoorwayPuzzle" + k + "KeyController")),
            new[] { "FillScenes/Doorway/PuzzleNav:NavigationController.DestinationScene = " + Embed, Embed + ":HOScene.TypeOfScene = Embed",
                    Embed + ":HOScene.ParentScene = FillScenes/Doorway", Embed + ":HOScene.SceneName = DoorwayPuzzle" }
                .Concat(new[] { "CloudKey", "MoonKey", "TreeKey", "Studs" }.Select(k => Embed + "/Background:DoorwayPuzzleSceneController." + k + " = " + Embed + "/" + k)),
            "DoorwayPuzzle_PlaceTreeKey");
        // PuzzleNav leads to the embed, which has Doorway as its parent. The solve brings the game
        // back to Doorway after the 3-second wait.
        EngineDriver.Click(Find("FillScenes/Doorway/PuzzleNav"));
        EngineDriver.RunSeconds(2f);
        Assert.Same(Find(Embed), State.ActiveScene);

        UseItem(HUDController.InventoryItem.MoonKey, Find(Embed + "/MoonKey"));
        Assert.False(State.IsDoorwayPuzzleSolved);
        UseItem(HUDController.InventoryItem.TreeKey, Find(Embed + "/TreeKey"));
        Assert.True(State.IsDoorwayPuzzleSolved && State.IsDoorwayPuzzleMoonKeyPlaced && State.IsDoorwayPuzzleTreeKeyPlaced);
        Assert.Empty(State.ItemsInInventory);
        EngineDriver.RunSeconds(3f);
        Assert.Same(Find("FillScenes/Doorway"), State.ActiveScene);
    }

    // The garden: the lever placed and turned in its close-up starts the waterfall from the pipes, whose water fills the container
    [Fact]
    public void GardenLeverStartsTheWaterThatFillsTheContainer()
    {
        const string Garden = "FillScenes/Garden/Background", Embed = "EmbedScenes/GardenLever";
        Profile(0, HUDController.InventoryItem.WaterLever, HUDController.InventoryItem.WaterContainerEmpty);
        string[] parts = { "Water", "Leaf", "Branch", "BranchNav", "Lever", "WaterfallStart", "WaterfallLoop", "LeverEmbed" };
        StartPuzzle("Garden",
            new[] { Garden + " | GardenSceneController", Garden + "/Water | BoxCollider, GardenWaterController | inactive", Garden + "/WaterCollect | tk2dSprite, tk2dSpriteAnimator",
                    Garden + "/Pipes | BoxCollider, GardenPipesController", Garden + "/Leaf", Garden + "/Branch", Garden + "/BranchNav", Garden + "/Lever | | inactive",
                    Garden + "/WaterfallStart | tk2dSprite, tk2dSpriteAnimator | inactive", Garden + "/WaterfallLoop | tk2dSprite, tk2dSpriteAnimator | inactive",
                    Garden + "/LeverEmbed | BoxCollider, NavigationController", Embed + " | HOScene", Embed + "/Background", Embed + "/EmbedPanel | EmbedScenePanelController",
                    Embed + "/Knob | tk2dSprite, BoxCollider, GardenWaterKnob" },
            parts.Select(p => Garden + ":GardenSceneController." + p + " = " + Garden + "/" + p).Concat(new[] {
                    Garden + "/Water:GardenWaterController.WaterCollect = " + Garden + "/WaterCollect", Garden + "/LeverEmbed:NavigationController.DestinationScene = " + Embed,
                    Embed + ":HOScene.TypeOfScene = Embed", Embed + ":HOScene.ParentScene = FillScenes/Garden" }),
            "Garden_AmbientNoise", "GardenWater_UseLever", "GardenWater_WaterFlowing", "ArenaWater_PourWater");
        // The lever goes on the knob before the knob is clicked. The water starts inactive and is
        // checked active only once the lever has been turned, which comes before the container is
        // used on it.
        EngineDriver.Click(Find(Garden + "/LeverEmbed"));
        EngineDriver.RunSeconds(2f);
        UseItem(HUDController.InventoryItem.WaterLever, Find(Embed + "/Knob"));
        Assert.True(State.IsGardenWaterLeverPlaced);
        EngineDriver.Click(Find(Embed + "/Knob"));
        EngineDriver.RunSeconds(4f);
        Assert.True(State.IsGardenWaterLeverUsed);
        Assert.Same(Find("FillScenes/Garden"), State.ActiveScene);
        Assert.True(Find(Garden + "/WaterfallLoop").activeSelf && Find(Garden + "/Water").activeSelf);

        UseItem(HUDController.InventoryItem.WaterContainerEmpty, Find(Garden + "/Water"));
        Assert.True(State.IsGardenContainerFilled);
        Assert.False(Find(Garden + "/Water").activeSelf);
        // Filling opens the new-item dialog, which is dismissed through the UI camera; the full
        // container then replaces the empty one.
        UICamera.Click(Find(LevelBuilder.Hud + "/NewInventoryDialog/OKButton"));
        EngineDriver.RunSeconds(2f);
        Assert.Equal(new[] { HUDController.InventoryItem.WaterContainerFull }, State.ItemsInInventory);

        EngineDriver.Click(Find(Garden + "/Pipes"));
        EngineDriver.RunSeconds(1f);
        Assert.Equal("Water is pouring from those pipes.", Said());
    }

    // The projection room: its lever taken; the three crystals set in their close-up light the haze and its projections
    [Fact]
    public void ProjectionRoomCrystalsSetInTheirInsertsLightTheProjections()
    {
        const string Room = "FillScenes/ProjectionRoom/Background", Embed = "EmbedScenes/ProjectionRoomCrystalInserts";
        Profile(0, HUDController.InventoryItem.Crystal1, HUDController.InventoryItem.Crystal2, HUDController.InventoryItem.Crystal3);
        string[] sprites = { "Crystal1", "Crystal2", "Crystal3", "Glow1", "Glow2", "Glow3" };
        var objects = new List<string> { Room + " | ProjectionRoomSceneController", Room + "/Lever | BoxCollider, ProjectionRoomLeverController",
            Room + "/Haze | tk2dSprite, tk2dSpriteAnimator | inactive", Room + "/HazeInteraction | BoxCollider, ProjectionRoomHazeInteractionController | inactive",
            Room + "/CrystalInserts | BoxCollider, NavigationController", Embed + " | HOScene", Embed + "/Background | ProjectionRoomCrystalInsertsSceneController",
            Embed + "/EmbedPanel | EmbedScenePanelController" };
        objects.AddRange(sprites.Select(n => Room + "/" + n + " | tk2dSprite"));
        objects.AddRange(Lines(5, i => Room + "/Projection" + i + " | tk2dSprite"));
        objects.AddRange(Lines(3, i => Embed + "/Crystal" + (i + 1) + " | tk2dSprite, BoxCollider, ProjectionRoomCrystalInsertsCrystal" + (i + 1) + "Controller"));
        objects.AddRange(Lines(3, i => Embed + "/Background/Glow" + (i + 1) + " | tk2dSprite"));
        var fields = new List<string> { Room + ":ProjectionRoomSceneController.Projections = " + List(5, i => Room + "/Projection" + i),
            Embed + ":HOScene.TypeOfScene = Embed", Embed + ":HOScene.ParentScene = FillScenes/ProjectionRoom",
            Room + "/CrystalInserts:NavigationController.DestinationScene = " + Embed, Embed + "/Background:ProjectionRoomCrystalInsertsSceneController.ProjectionRoom = FillScenes/ProjectionRoom" };
        fields.AddRange(sprites.Concat(new[] { "Haze", "HazeInteraction", "CrystalInserts" }).Select(n => Room + ":ProjectionRoomSceneController." + n + " = " + Room + "/" + n));
        fields.AddRange(Lines(3, i => Embed + "/Background:ProjectionRoomCrystalInsertsSceneController.Glow" + (i + 1) + " = " + Embed + "/Background/Glow" + (i + 1)));
        StartPuzzle("ProjectionRoom", objects, fields, "ProjectionRoomCrystalInserts_PlaceCrystal", "ProjectionRoom_MistSpray");

        // The lever comes in as WaterLever, the item the garden's knob takes, through the same
        // dialog. It joins the crystals, so the inventory is only checked to contain it.
        EngineDriver.Click(Find(Room + "/Lever"));
        EngineDriver.RunSeconds(1f);
        UICamera.Click(Find(LevelBuilder.Hud + "/NewInventoryDialog/OKButton"));
        EngineDriver.RunSeconds(2f);
        Assert.True(State.IsProjectionRoomLeverTaken);
        Assert.Contains(HUDController.InventoryItem.WaterLever, State.ItemsInInventory);

        EngineDriver.Click(Find(Room + "/CrystalInserts"));
        EngineDriver.RunSeconds(2f);
        // Enum.Parse needs Crystal1 to Crystal3 as InventoryItem names; the third placement sets
        // the all-placed flag.
        for (int i = 1; i <= 3; i++)
            UseItem((HUDController.InventoryItem)System.Enum.Parse(typeof(HUDController.InventoryItem), "Crystal" + i), Find(Embed + "/Crystal" + i));
        Assert.True(State.IsProjectionRoomAllCrystalsPlaced);
        EngineDriver.RunSeconds(3f);
        Assert.Same(Find("FillScenes/ProjectionRoom"), State.ActiveScene);
        Assert.True(Find(Room + "/Haze").activeSelf && Find(Room + "/HazeInteraction").activeSelf);
        Assert.False(Find(Room + "/CrystalInserts").activeSelf);
    }

    [Theory]
    [InlineData("CourtyardPillars", "IsCourtyardPillarsPuzzleCompleted")]
    [InlineData("CenterIslandPuzzle", "IsCenterIslandPuzzleCompleted")]
    [InlineData("UndergroundRoomFrontSecretDoor", "IsUndergroundRoomFrontSecretDoorPuzzleSolved")]
    public void PuzzleSkippedThroughTheHud(string puzzle, string flag)
    {
        // The pillars and the secret door have their earlier steps marked done through Saved
        // before their start; the island needs none.
        switch (puzzle)
        {
            case "CourtyardPillars":
                Saved = s => s.IsCourtyardPillarsMercuryPlaced = s.IsCourtyardPillarsVenusPlaced = s.IsCourtyardPillarsMarsPlaced =
                    s.IsCourtyardPillarsJupiterPlaced = s.IsCourtyardPillarsSaturnPlaced = true;
                StartPillars();
                break;
            case "UndergroundRoomFrontSecretDoor":
                Saved = s => s.IsUndergroundRoomFrontSecretDoorPuzzlePiecePlaced = true;
                StartSecretDoor();
                break;
            case "CenterIslandPuzzle":
                StartIsland();
                break;
        }
        // flag must name a public instance field of GameState holding a bool. For a property or a
        // misspelt name, GetField returns null and the call throws NullReferenceException.
        SkipWhenFilled(() => (bool)typeof(GameState).GetField(flag).GetValue(State));
    }
}
