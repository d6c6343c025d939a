using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The Egyptian puzzles and the catapult, solved through their pieces and skipped through the HUD.
public class PuzzlesEgyptTests : PuzzleSceneTest
{
    const string Gate = "FillScenes/GatePuzzle/Background";

    void StartGate()
    {
        StartPuzzle("GatePuzzle",
            new[] { Gate + " | GatePuzzleController", Gate + "/Image1 | | inactive", Gate + "/Image2 | | inactive", Gate + "/Image3 | | inactive",
                    Gate + "/Arc1 | BoxCollider, UseInventoryItem", Gate + "/Arc2 | BoxCollider, UseInventoryItem" }
                .Concat(Lines(8, i => Gate + "/Piece" + i + " | CircleCollider2D, GatePuzzlePiece")),
            new[] { Gate + ":GatePuzzleController.pieces = " + List(8, i => Gate + "/Piece" + i),
                    Gate + ":GatePuzzleController.image1 = " + Gate + "/Image1", Gate + ":GatePuzzleController.image2 = " + Gate + "/Image2",
                    Gate + ":GatePuzzleController.image3 = " + Gate + "/Image3" }
                .Concat(Lines(8, i => Gate + "/Piece" + i + ":GatePuzzlePiece.controller = " + Gate))
                .Concat(Lines(8, i => Gate + "/Piece" + i + ":GatePuzzlePiece.dial = " + (i / 2 + 1)))
                .Concat(Lines(2, i => Gate + "/Arc" + (i + 1) + ":UseInventoryItem.item = GatePiece" + (i + 1)))
                .Concat(Lines(2, i => Gate + "/Arc" + (i + 1) + ":UseInventoryItem.stateToSet = GatePiece" + (i + 1) + "PlacedInPuzzle")),
            "StoneTurn");
    }

    // Both stone arcs placed in the gate from the inventory
    void PlaceGatePieces()
    {
        UseItem(HUDController.InventoryItem.GatePiece1, Find(Gate + "/Arc1"));
        UseItem(HUDController.InventoryItem.GatePiece2, Find(Gate + "/Arc2"));
        Assert.True(State.GatePuzzlePlayable);
        EngineDriver.RunSeconds(1.5f);
    }

    [Fact]
    public void GatePuzzleSolvedByTurningEachDialHome()
    {
        Profile(1, HUDController.InventoryItem.GatePiece1, HUDController.InventoryItem.GatePiece2);
        StartGate();
        Assert.Equal(6, State.GatePuzzlePieceRotations.Count(r => r != 0)); // Normal: 1 * 2 + 4 pieces turned
        PlaceGatePieces();
        Assert.True(State.ActiveScene.GetComponent<HOScene>().IsPuzzle);

        for (int i = 0; i < 8; i++)
            for (int turns = State.GatePuzzlePieceRotations[i] / 90; turns > 0; turns--)
            {
                EngineDriver.Click(Find(Gate + "/Piece" + i));
                EngineDriver.RunSeconds(0.6f);
            }
        Assert.True(Find(Gate + "/Image1").activeSelf && Find(Gate + "/Image3").activeSelf);
        EngineDriver.RunSeconds(2.5f);
        Assert.True(State.GatePuzzleCompleted);
        Assert.Equal(1, State.PuzzlesCompleted);
        Assert.Equal(2, State.TaskData[26]);
    }

    const string Door = "FillScenes/PyramidDoor/Background";
    static readonly string[] Gems = { "Red", "Blue", "Yellow" };

    void StartDoor()
    {
        var objects = new List<string> { Door + " | BoxCollider, PyramidDoorPuzzle", Door + "/Slider", Door + "/Answers | PyramidDoorAnswer", Door + "/Gems", "FillScenes/PyramidStairway | HOScene", "FillScenes/PyramidStairway/Background" };
        var fields = new List<string> { Door + ":PyramidDoorPuzzle.sliderPiece = " + Door + "/Slider", "FillCamera:Camera.orthographicSize = 384",
            Door + ":PyramidDoorPuzzle.destinationScene = FillScenes/PyramidStairway" };
        foreach (string c in Gems)
        {
            string gem = Door + "/Gems/" + c + "Gem";
            objects.AddRange(new[] { Door + "/Answers/" + c + " | tk2dSprite", gem + " | BoxCollider, PyramidDoorGem", gem + "/Inserted | | inactive",
                gem + "/Answer | tk2dSprite | inactive", gem + "/Wrong | | inactive" });
            fields.AddRange(new[] { Door + "/Answers:PyramidDoorAnswer." + c.ToLower() + " = " + Door + "/Answers/" + c, gem + ":PyramidDoorGem.gemColor = " + c,
                gem + ":PyramidDoorGem.insertedSprite = " + gem + "/Inserted", gem + ":PyramidDoorGem.answerSprite = " + gem + "/Answer",
                gem + ":PyramidDoorGem.wrongSprite = " + gem + "/Wrong" });
        }
        for (int i = 1; i <= 3; i++)
        {
            string slot = Door + "/Slot" + i;
            objects.AddRange(new[] { slot + " | BoxCollider, PyramidDoorSlot", slot + "/Exit" });
            fields.Add(Door + ":PyramidDoorPuzzle.slot" + i + " = " + slot);
            fields.Add(slot + ":PyramidDoorSlot.exitLocation = " + slot + "/Exit");
            foreach (string c in Gems)
                fields.AddRange(new[] { slot + ":PyramidDoorSlot." + c.ToLower() + "Gem = " + Door + "/Gems/" + c + "Gem", slot + ":PyramidDoorSlot." + c.ToLower() + "Answers = " + Door + "/Answers" });
        }
        StartPuzzle("PyramidDoor", objects, fields, "Place Gems", "Gem Drop");
        for (int i = 1; i <= 3; i++)
        {
            Find(Door + "/Slot" + i).transform.localPosition = new Vector3(-200 + 100 * i, 0, 0);
            Find(Door + "/Slot" + i + "/Exit").transform.localPosition = new Vector3(0, -200, 0);
        }
    }

    [Fact]
    public void PyramidDoorGemsDropBackWhenWrongAndOpenTheDoorWhenDraggedRight()
    {
        Profile(0, HUDController.InventoryItem.RedGem, HUDController.InventoryItem.BlueGem, HUDController.InventoryItem.YellowGem);
        StartDoor();

        // The first gem placed sets the colours the slots want; the second goes where it is not wanted
        UseItem(HUDController.InventoryItem.RedGem, Find(Door + "/Slot1"));
        int[] wanted = { State.PyramidDoorGem1Slot, State.PyramidDoorGem2Slot, State.PyramidDoorGem3Slot };
        UseItem(wanted[1] == (int)PyramidDoorGem.Color.Blue ? HUDController.InventoryItem.YellowGem : HUDController.InventoryItem.BlueGem, Find(Door + "/Slot2"));
        UseItem(State.ItemsInInventory[0], Find(Door + "/Slot3"));
        Assert.Empty(State.ItemsInInventory);
        Assert.True(State.ActiveScene.GetComponent<HOScene>().IsPuzzle);

        EngineDriver.Click(Find(Door));
        EngineDriver.RunSeconds(4f);
        Assert.False(Find(Door + "/Slot1").GetComponent<PyramidDoorSlot>().HasGem());
        Assert.True(Find("RedGem/Wrong").activeSelf);

        for (int i = 0; i < 3; i++)
            EngineDriver.Drag(Find(Gems[wanted[i] - 1] + "Gem"), Camera.main.WorldToScreenPoint(Find(Door + "/Slot" + (i + 1)).transform.position), 5);
        EngineDriver.Click(Find(Door));
        EngineDriver.RunSeconds(5f);
        Assert.True(State.PyramidDoorPuzzleCompleted);
        Assert.Equal(1, State.PuzzlesCompleted);
        Assert.Same(Find("FillScenes/PyramidStairway"), State.ActiveScene);
    }

    const string Pyramid = "FillScenes/CavePyramidPuzzle/Background";

    // Sixteen triangle slots, every other one inverted; slot 0 is the blank, each other holds its own piece
    void StartPyramid()
    {
        var objects = new List<string> { Pyramid + " | BoxCollider, PyramidPuzzle, SimpleDialogController", Pyramid + "/Vase | HOAnimation" };
        var fields = new List<string> { Pyramid + ":PyramidPuzzle.endAnimation = " + Pyramid + "/Vase", Pyramid + ":SimpleDialogController.dialog = A piece is missing.",
            Pyramid + ":PyramidPuzzle.slots = " + List(16, i => Pyramid + "/Slot" + i), "FillCamera:Camera.orthographicSize = 384" };
        for (int i = 0; i < 16; i++)
        {
            string slot = Pyramid + "/Slot" + i, piece = slot + "/Piece" + i;
            objects.Add(slot + " | PolygonCollider2D, PyramidPuzzleSlot");
            fields.AddRange(new[] { slot + ":PyramidPuzzleSlot.puzzleController = " + Pyramid, slot + ":PyramidPuzzleSlot.slot = " + i,
                slot + ":PyramidPuzzleSlot.isSlotInverted = " + (i % 2 == 1) });
            if (i == 0) continue;
            objects.AddRange(new[] { piece + " | PyramidPuzzlePiece", piece + "/Level", piece + "/Raised | | inactive", piece + "/Down | | inactive" });
            fields.AddRange(new[] { piece + ":PyramidPuzzlePiece.correctSlot = " + i, piece + ":PyramidPuzzlePiece.areSpritesInverted = " + (i % 2 == 1),
                piece + ":PyramidPuzzlePiece.levelSprite = " + piece + "/Level", piece + ":PyramidPuzzlePiece.raisedSprite = " + piece + "/Raised",
                piece + ":PyramidPuzzlePiece.downSprite = " + piece + "/Down" });
        }
        StartPuzzle("CavePyramidPuzzle", objects, fields, "CavePyramidPuzzle_PlacePiece", "CavePyramidPuzzle_RotatePiece",
            "CavePyramidPuzzle_SlidePiece", "CavePyramidPuzzle_Open");
        for (int i = 0; i < 16; i++)
            Find(Pyramid + "/Slot" + i).transform.localPosition = new Vector3(i % 4 * 100 - 150, i / 4 * 100 - 150, 0);
    }

    [Fact]
    public void PyramidPuzzleSolvedBySlidingEachPieceHomeAndTurningIt()
    {
        Profile(1, HUDController.InventoryItem.PyramidPuzzlePiece);
        StartPyramid();
        PyramidPuzzleSlot[] slots = Find(Pyramid).GetComponent<PyramidPuzzle>().slots.ToArray();
        Assert.Contains(slots, s => !s.IsPieceCorrect());
        UseItem(HUDController.InventoryItem.PyramidPuzzlePiece, Find(Pyramid));
        Assert.True(State.PyramidPiecePlaced && State.ActiveScene.GetComponent<HOScene>().IsPuzzle);

        // Each piece dragged into the blank: the one that belongs there, or, with the blank home, any piece out of place
        for (int moves = 0; moves < 30; moves++)
        {
            PyramidPuzzleSlot blank = slots.First(s => !s.HasPiece());
            PyramidPuzzleSlot from = slots.FirstOrDefault(s => s.HasPiece() && (blank.slot != 0 ? s.GetPiece().correctSlot == blank.slot : s.GetPiece().correctSlot != s.slot));
            if (from == null) break;
            EngineDriver.MousePosition = Camera.main.WorldToScreenPoint(from.transform.position);
            EngineDriver.Drag(from.gameObject, Camera.main.WorldToScreenPoint(blank.transform.position), 5);
            EngineDriver.RunSeconds(0.6f);
        }
        foreach (PyramidPuzzleSlot slot in slots.Where(s => s.HasPiece()))
            for (int turns = 0; turns < 2 && !slot.GetPiece().IsRotatedCorrectly(); turns++)
            {
                EngineDriver.Click(slot.gameObject);
                EngineDriver.RunSeconds(0.6f);
            }
        EngineDriver.RunSeconds(4f);
        Assert.True(State.PyramidPuzzleCompleted);
        Assert.Equal(1, State.PuzzlesCompleted);
        Assert.False(Find(LevelBuilder.Hud + "/BottomPanel/SkipButton").activeSelf);
    }

    const string Wall = "FillScenes/SphinxWall/Background";

    // Five slots along the wall, each holding a piece that belongs in one of them; the star in the middle scrambles them
    void StartSphinxWall()
    {
        Saved = s => s.TalkedToThomasSphinxRoom = s.LeftMirrorPlaced = s.RightMirrorPlaced = true;
        var objects = new List<string> { Wall + " | BoxCollider, SphinxWallPuzzleController", Wall + "/StarUp", Wall + "/StarDown | | inactive" };
        var fields = new List<string> { Wall + ":SphinxWallPuzzleController.starUp = " + Wall + "/StarUp", Wall + ":SphinxWallPuzzleController.starDown = " + Wall + "/StarDown",
            Wall + ":SphinxWallPuzzleController.slots = " + List(5, i => Wall + "/Slot" + i), "FillCamera:Camera.orthographicSize = 384" };
        for (int i = 0; i < 5; i++)
        {
            string slot = Wall + "/Slot" + i, piece = slot + "/Piece" + (i + 1);
            objects.AddRange(new[] { slot + " | BoxCollider, SphinxWallSlot", piece + " | SphinxWallPiece" });
            fields.AddRange(new[] { slot + ":SphinxWallSlot.controller = " + Wall, slot + ":SphinxWallSlot.slot = " + (i + 1),
                piece + ":SphinxWallPiece.startingSlot = " + (i + 1), piece + ":SphinxWallPiece.correctSlots = " + (i + 1) });
        }
        StartPuzzle("SphinxWall", objects, fields, "Pyramid Room Wall");
        for (int i = 0; i < 5; i++)
            Find(Wall + "/Slot" + i).transform.localPosition = new Vector3(i * 100 - 200, 0, 0);
    }

    static int[] WallPieces(SphinxWallSlot[] slots)
    {
        return slots.Select(s => s.GetPiece().startingSlot).ToArray();
    }

    [Fact]
    public void SphinxWallSolvedBySwappingPiecesKeepsItsScrambleWhenLeft()
    {
        StartSphinxWall();
        SphinxWallSlot[] slots = Find(Wall).GetComponent<SphinxWallPuzzleController>().slots.ToArray();
        int[] scramble = WallPieces(slots);
        Assert.Equal(State.SphinxWallPuzzleSlots, scramble);
        Assert.NotEqual(new[] { 1, 2, 3, 4, 5 }, scramble);
        State.ActiveScene.SetActive(false); // left and entered again, as navigation does
        State.ActiveScene.SetActive(true);
        Assert.Equal(scramble, WallPieces(slots));

        for (int i = 0; i < 5; i++)
        {
            SphinxWallSlot from = slots.First(s => s.GetPiece().startingSlot == i + 1);
            if (from == slots[i]) continue;
            EngineDriver.MousePosition = Camera.main.WorldToScreenPoint(from.transform.position);
            EngineDriver.Drag(from.gameObject, Camera.main.WorldToScreenPoint(slots[i].transform.position), 5);
            EngineDriver.RunSeconds(0.6f);
        }
        EngineDriver.RunSeconds(1.5f);
        Assert.True(State.SphinxWallPuzzleSolved);
        Assert.Equal(1, State.PuzzlesCompleted);
        Assert.False(State.ActiveScene.GetComponent<HOScene>().IsPuzzle);
    }

    [Fact]
    public void SphinxWallStarScramblesThePiecesAgain()
    {
        StartSphinxWall();
        SphinxWallSlot[] slots = Find(Wall).GetComponent<SphinxWallPuzzleController>().slots.ToArray();
        int[] before = State.SphinxWallPuzzleSlots.ToArray();
        for (int tries = 0; tries < 5 && State.SphinxWallPuzzleSlots.SequenceEqual(before); tries++)
        {
            EngineDriver.Click(Find(Wall));
            EngineDriver.RunSeconds(1.6f);
        }
        Assert.NotEqual(before, State.SphinxWallPuzzleSlots);
        Assert.Equal(State.SphinxWallPuzzleSlots, WallPieces(slots));
        Assert.Equal(Vector3.zero, slots[0].GetPiece().transform.localPosition);
        Assert.False(State.SphinxWallPuzzleSolved);
    }

    const string Oil = "FillScenes/OilPuzzle/Background";

    // Six buttons along seven pipes, button i turning pipes i and i + 1; the last pipe's turn does not matter
    void StartOil()
    {
        var objects = new List<string> { Oil + " | BoxCollider, OilPuzzleController", Oil + "/Pitcher", Oil + "/PieceSlot | BoxCollider, UseInventoryItem" };
        var fields = new List<string> { Oil + ":OilPuzzleController.pitcherRotateObject = " + Oil + "/Pitcher",
            Oil + ":OilPuzzleController.pieces = " + List(7, i => Oil + "/Pipe" + i),
            Oil + ":OilPuzzleController.buttons = " + List(6, i => Oil + "/Button" + i),
            Oil + "/PieceSlot:UseInventoryItem.item = OilFlowPuzzlePiece", Oil + "/PieceSlot:UseInventoryItem.stateToSet = OilPuzzlePiecePlaced",
            Oil + "/Pipe6:OilPuzzlePiece.isImportantPiece = false" };
        objects.AddRange(Lines(7, i => Oil + "/Pipe" + i + " | OilPuzzlePiece"));
        objects.AddRange(Lines(6, i => Oil + "/Button" + i + " | BoxCollider, OilPuzzleButton"));
        fields.AddRange(Lines(6, i => Oil + "/Button" + i + ":OilPuzzleButton.pieces = " + Oil + "/Pipe" + i + ", " + Oil + "/Pipe" + (i + 1)));
        StartPuzzle("OilPuzzle", objects, fields, "Oil Flow");
    }

    [Fact]
    public void OilPuzzlePoursOnlyWhenEveryPipeIsTurnedRight()
    {
        Profile(1, HUDController.InventoryItem.OilFlowPuzzlePiece);
        StartOil();
        UseItem(HUDController.InventoryItem.OilFlowPuzzlePiece, Find(Oil + "/PieceSlot"));
        Assert.True(State.OilPuzzlePiecePlaced && State.ActiveScene.GetComponent<HOScene>().IsPuzzle);
        EngineDriver.Click(Find(Oil));
        EngineDriver.RunSeconds(2f);
        Assert.False(State.PyramidOilPuzzleCompleted);
        Assert.Equal(Quaternion.identity, Find(Oil + "/Pitcher").transform.localRotation);

        OilPuzzlePiece[] pipes = Find(Oil).GetComponent<OilPuzzleController>().pieces.ToArray();
        int buttonsUsed = 0;
        for (int i = 0; i < 6; i++)
        {
            if (!pipes[i].IsCorrect()) buttonsUsed++;
            for (int presses = 0; presses < 3 && !pipes[i].IsCorrect(); presses++)
            {
                EngineDriver.Click(Find(Oil + "/Button" + i));
                EngineDriver.RunSeconds(0.6f);
            }
        }
        Assert.Equal(4, buttonsUsed); // Normal: (1 + 1) * 2 buttons pressed in the scramble
        EngineDriver.Click(Find(Oil));
        EngineDriver.RunSeconds(2f);
        Assert.True(State.PyramidOilPuzzleCompleted);
        Assert.Equal(1, State.PuzzlesCompleted);
    }

    const string Catapult = "FillScenes/Catapults/Background/LeftCatapult";

    // The left catapult: coal placed and lit with the flint, then cranked; only with the oil flowing does the lit coal fly
    [Fact]
    public void CatapultLaunchesLitCoalOnlyOnceTheOilFlows()
    {
        Profile(0, HUDController.InventoryItem.Coal, HUDController.InventoryItem.FlintLighter);
        StartPuzzle("Catapults",
            new[] { "FillScenes/Catapults/Background", Catapult + " | BoxCollider, CatapultController", Catapult + "/Bucket", Catapult + "/Bucket/Coal | tk2dSprite | inactive",
                    Catapult + "/Bucket/CoalLit | tk2dSprite | inactive", Catapult + "/Lighting | tk2dSprite, tk2dSpriteAnimator | inactive",
                    Catapult + "/Arm | tk2dSprite, tk2dSpriteAnimator", Catapult + "/Crank | BoxCollider, CatapultLaunchController" },
            new[] { Catapult + ":CatapultController.Coal = " + Catapult + "/Bucket/Coal", Catapult + ":CatapultController.CoalLit = " + Catapult + "/Bucket/CoalLit",
                    Catapult + ":CatapultController.LightingCoalAnimator = " + Catapult + "/Lighting", Catapult + "/Crank:CatapultLaunchController.CoalRotation = " + Catapult + "/Bucket",
                    Catapult + "/Crank:CatapultLaunchController.CatapultAnimator = " + Catapult + "/Arm", Catapult + "/Crank:CatapultLaunchController.RotationAmount = 90" },
            "Flint Spark", "Place Coal", "Crank Catapult");
        for (int launch = 0; launch < 2; launch++)
        {
            UseItem(HUDController.InventoryItem.Coal, Find(Catapult));
            Assert.True(State.CoalPlacedOnLeftCatapult && Find(Catapult + "/Bucket/Coal").activeSelf);
            UseItem(HUDController.InventoryItem.FlintLighter, Find(Catapult));
            EngineDriver.RunSeconds(2.5f);
            Assert.True(State.CoalLitOnLeftCatapult && Find(Catapult + "/Bucket/CoalLit").activeSelf);
            Assert.Equal(new[] { HUDController.InventoryItem.Coal, HUDController.InventoryItem.FlintLighter }, State.ItemsInInventory);

            EngineDriver.Click(Find(Catapult + "/Crank"));
            EngineDriver.RunSeconds(2f);
            Assert.False(Find(Catapult + "/Bucket/CoalLit").activeSelf);
            Assert.Equal(launch == 1, State.CoalLaunchedOnLeftCatapult);
            Assert.Equal(launch == 1, State.CoalPlacedOnLeftCatapult); // the first launch, with no oil, takes the coal back off
            State.PyramidOilPuzzleCompleted = true;
        }
    }

    [Theory]
    [InlineData("Gate", "GatePuzzleCompleted")]
    [InlineData("PyramidDoor", "PyramidDoorPuzzleCompleted")]
    [InlineData("CavePyramidPuzzle", "PyramidPuzzleCompleted")]
    [InlineData("SphinxWall", "SphinxWallPuzzleSolved")]
    [InlineData("OilPuzzle", "PyramidOilPuzzleCompleted")]
    public void PuzzleSkippedThroughTheHud(string puzzle, string flag)
    {
        switch (puzzle)
        {
            case "Gate":
                Profile(0, HUDController.InventoryItem.GatePiece1, HUDController.InventoryItem.GatePiece2);
                StartGate();
                PlaceGatePieces();
                break;
            case "OilPuzzle":
                Saved = s => s.OilPuzzlePiecePlaced = true;
                StartOil();
                break;
            case "PyramidDoor": // the gems placed, as a saved game restores them
                Saved = s =>
                {
                    s.RedGemPlacedInDoor = s.BlueGemPlacedInDoor = s.YellowGemPlacedInDoor = s.PyramidDoorPuzzleGenerated = true;
                    s.PyramidDoorGem1Slot = 2; s.PyramidDoorGem2Slot = 3; s.PyramidDoorGem3Slot = 1;
                };
                StartDoor();
                Assert.True(Find(Door + "/Slot3").GetComponent<PyramidDoorSlot>().HasGem());
                break;
            case "SphinxWall":
                StartSphinxWall();
                break;
            case "CavePyramidPuzzle":
                Saved = s => s.PyramidPiecePlaced = true;
                StartPyramid();
                break;
        }
        SkipWhenFilled(() => (bool)typeof(GameState).GetField(flag).GetValue(State));
    }
}
