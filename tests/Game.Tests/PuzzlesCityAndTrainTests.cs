using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The restaurant's torn map put together, and the ticket booth clock set to the riddle's time.
public class PuzzlesCityAndTrainTests : PuzzleCloseUpTest
{
    const string Map = "EmbedScenes/RestaurantPuzzle";
    const string Clock = "EmbedScenes/TicketBoothClock";

    static string Piece(int i)
    {
        return Map + "/Piece" + (i + 2);
    }

    // The pieces' places in the assembled map: a 5 x 4 grid of 80-unit squares
    static Vector3 Spot(int i)
    {
        return new Vector3(-160f + i % 5 * 80f, 120f - i / 5 * 80f, 0f);
    }

    void StartMap(int difficulty, bool useScraps = true)
    {
        State.DifficultyLevel = difficulty;
        State.ItemsInInventoryArray[0] = HUDController.InventoryItem.PaperScraps;
        State.ItemsInInventoryArray[1] = HUDController.InventoryItem.MiddlePaperScrap;
        Layout = () => { for (int i = 0; i < 17; i++) Find(Piece(i)).GetComponent<RestaurantPuzzlePieceController>().SolutionPosition = Spot(i); };
        StartPuzzle(Map,
            new[] { Map + "/Background | BoxCollider, RestaurantPuzzleSceneController", Map + "/StartingPiece | tk2dSprite",
                    Map + "/CompletedMap | tk2dSprite, BoxCollider, RestaurantPuzzleMapController | inactive" }
                .Concat(Lines(17, i => Piece(i) + " | tk2dSprite, BoxCollider, RestaurantPuzzlePieceController | inactive")),
            new[] { Map + "/Background:RestaurantPuzzleSceneController.PuzzlePieces = " + List(17, Piece),
                    Map + "/Background:RestaurantPuzzleSceneController.CompletedPuzzle = " + Map + "/CompletedMap",
                    Map + "/Background:RestaurantPuzzleSceneController.StartingPiece = " + Map + "/StartingPiece" }
                .Concat(Lines(17, i => Piece(i) + ":RestaurantPuzzlePieceController.SceneController = " + Map + "/Background")),
            "RestaurantPuzzle_PiecePlaced", "RestaurantPuzzle_PieceRotated");
        if (!useScraps) return;
        UseItem(HUDController.InventoryItem.PaperScraps, Find(Map + "/Background"));
        UseItem(HUDController.InventoryItem.MiddlePaperScrap, Find(Map + "/Background"));
    }

    // Clicks turn the piece upright (above Easy), then a drag takes it onto its place in the map
    void Place(int i)
    {
        GameObject piece = Find(Piece(i));
        while (Mathf.Abs(piece.transform.localRotation.z * 360f) >= 20f)
            EngineDriver.Click(piece);
        EngineDriver.MousePosition = new Vector3(512f, 384f, 0f);
        Vector3 move = Spot(i) - piece.transform.localPosition;
        EngineDriver.Drag(piece, EngineDriver.MousePosition + new Vector3(move.x, move.y, 0f), 10);
    }

    bool Placed(int i)
    {
        return Find(Piece(i)).GetComponent<RestaurantPuzzlePieceController>().IsComplete;
    }

    [Fact]
    public void RestaurantMapAssembledFromTurnedPiecesOnHard()
    {
        StartMap(2);
        Assert.True(State.ActiveScene.GetComponent<HOScene>().IsPuzzle);
        Assert.True(Lines(17, Piece).All(p => Find(p).activeSelf));
        Assert.Contains(Lines(17, Piece), p => Mathf.Abs(Find(p).transform.localRotation.z) > 0.5f); // Hard: pieces turned
        for (int i = 0; i < 17; i++) Place(i);
        Assert.True(State.IsRestaurantPuzzleAssembled);
        Assert.Equal(1, State.PuzzlesCompleted);
        Assert.True(Find(Map + "/CompletedMap").activeSelf);
        Assert.False(Find(Piece(0)).activeSelf);
    }

    [Fact]
    public void RestaurantPieceWithNoNeighbourInPlaceDoesNotSnap()
    {
        StartMap(0);
        Assert.Equal(0f, Find(Piece(2)).transform.localRotation.z); // Easy: no piece turned
        Place(2);
        Assert.False(Placed(2)); // Piece4 holds only beside Piece3, 9, 5 or 6
        Place(1);
        Place(2);
        Assert.True(Placed(1) && Placed(2));
        Assert.False(State.IsRestaurantPuzzleAssembled);
    }

    // Left and entered again after the map was put together, before it was read: the map shows, with no puzzle left to skip
    [Fact]
    public void RestaurantMapAssembledShowsOnReturn()
    {
        State.IsRestaurantPuzzlePiecePlaced = State.IsRestaurantPuzzlePiecesPlaced = State.IsRestaurantPuzzleAssembled = true;
        StartMap(0, false);
        Find(Map + "/EmbedPanel").GetComponent<EmbedScenePanelController>().CloseEmbed();
        EngineDriver.RunSeconds(2f);
        EngineDriver.Click(Find("FillScenes/Room/Nav"));
        EngineDriver.RunSeconds(2f);
        Assert.True(Find(Map + "/CompletedMap").activeSelf);
        Assert.False(Find(LevelBuilder.Hud + "/BottomPanel/SkipButton").activeSelf);
    }

    void StartClock()
    {
        var items = new[] { HUDController.InventoryItem.Crank, HUDController.InventoryItem.HourHand, HUDController.InventoryItem.MinuteHand, HUDController.InventoryItem.ClockKey };
        items.CopyTo(State.ItemsInInventoryArray, 0);
        string[] parts = { "HourHand", "MinuteHand", "Crank", "CrankHole", "ClockKey", "ClockKeyLock", "ClockClosed", "ClockHalfOpen", "ClockOpen", "Ticket", "HandPin", "Riddle", "GlassDoorHandle", "GlassDoorClosed", "GlassDoorOpen" };
        string[] hidden = { "HourHand", "MinuteHand", "Crank", "ClockKey", "ClockHalfOpen", "ClockOpen", "Ticket", "GlassDoorOpen" };
        var components = new Dictionary<string, string> { { "CrankHole", "TicketBoothClockCrankController" }, { "ClockKeyLock", "TicketBoothClockKeyController" },
            { "ClockClosed", "TicketBoothClockClockController" }, { "ClockHalfOpen", "TicketBoothClockHalfOpenClockController" }, { "Ticket", "TicketBoothClockTrainTicketController" },
            { "Riddle", "TicketBoothClockRiddleController" }, { "GlassDoorHandle", "TicketBoothClockGlassDoorHandleController" } };
        StartPuzzle(Clock,
            parts.Select(p => Clock + "/" + p + " | BoxCollider" + (components.ContainsKey(p) ? ", " + components[p] : "") + (hidden.Contains(p) ? " | inactive" : ""))
                .Append(Clock + "/Background | TicketBoothClockSceneController"),
            parts.Select(p => Clock + "/Background:TicketBoothClockSceneController." + p + " = " + Clock + "/" + p).Concat(new[] {
                Clock + "/CrankHole:TicketBoothClockCrankController.GlassDoorOpen = " + Clock + "/GlassDoorOpen", Clock + "/CrankHole:TicketBoothClockCrankController.Crank = " + Clock + "/Crank",
                Clock + "/ClockClosed:TicketBoothClockClockController.GlassDoorOpen = " + Clock + "/GlassDoorOpen",
                Clock + "/GlassDoorHandle:TicketBoothClockGlassDoorHandleController.GlassDoorOpen = " + Clock + "/GlassDoorOpen",
                Clock + "/GlassDoorHandle:TicketBoothClockGlassDoorHandleController.GlassDoorClosed = " + Clock + "/GlassDoorClosed",
                Clock + "/ClockHalfOpen:TicketBoothClockHalfOpenClockController.ClockDoorOpen = " + Clock + "/ClockOpen",
                Clock + "/ClockHalfOpen:TicketBoothClockHalfOpenClockController.Ticket = " + Clock + "/Ticket" }),
            "TicketBoothClock_GearsMoving", "TicketBoothClock_InnerDoorOpened", "TicketBoothClock_InnerDoorUnlocked", "TicketBoothClock_PlaceHand", "TicketBoothClock_CrankUsed");
        EngineDriver.Click(Find(Clock + "/GlassDoorHandle"));
        UseItem(HUDController.InventoryItem.Crank, Find(Clock + "/CrankHole"));
        UseItem(HUDController.InventoryItem.HourHand, Find(Clock + "/ClockClosed"));
        UseItem(HUDController.InventoryItem.MinuteHand, Find(Clock + "/ClockClosed"));
        UseItem(HUDController.InventoryItem.ClockKey, Find(Clock + "/ClockKeyLock"));
    }

    static float Turn(string hand)
    {
        return Mathf.Abs(Find(Clock + "/" + hand).transform.localRotation.z);
    }

    [Fact]
    public void TicketBoothClockOpensWhenCrankedToTheRiddlesTime()
    {
        StartClock();
        Assert.True(State.ActiveScene.GetComponent<HOScene>().IsPuzzle);
        Assert.Empty(State.ItemsInInventory);
        // The crank held down turns the hands until they show the first of the riddle's times
        for (int frame = 0; frame < 1800 && !(Mathf.Abs(Turn("HourHand") - 0.44f) < 0.009f && Mathf.Abs(Turn("MinuteHand") - 0.7f) < 0.04f); frame++)
            EngineDriver.Drag(Find(Clock + "/CrankHole"), EngineDriver.MousePosition, 1);
        EngineDriver.Click(Find(Clock + "/ClockKeyLock"));
        EngineDriver.RunSeconds(1.5f);
        Assert.True(State.IsTicketBoothClockPuzzleCompleted);
        Assert.Equal(1, State.PuzzlesCompleted);
        Assert.True(Find(Clock + "/ClockHalfOpen").activeSelf);
        EngineDriver.Click(Find(Clock + "/ClockHalfOpen"));
        Assert.True(Find(Clock + "/Ticket").activeSelf);
    }

    [Fact]
    public void TicketBoothClockKeyWontTurnAtAWrongTime()
    {
        StartClock();
        float[] hours = { 0.44f, 0.84f, 0.64f, 0.947f }; // the hour hand at the riddle's four times, as the clock checks it
        while (hours.Any(h => Mathf.Abs(Turn("HourHand") - h) < 0.02f))
            EngineDriver.Drag(Find(Clock + "/CrankHole"), EngineDriver.MousePosition, 10);
        EngineDriver.Click(Find(Clock + "/ClockKeyLock"));
        EngineDriver.RunSeconds(1f);
        Assert.Equal("It won't turn.", Said());
        Assert.False(State.IsTicketBoothClockPuzzleCompleted);
    }

    [Theory]
    [InlineData("RestaurantMap")]
    [InlineData("TicketBoothClock")]
    public void Skipped(string puzzle)
    {
        if (puzzle == "RestaurantMap") StartMap(0); else StartClock();
        SkipWhenFilled(() => puzzle == "RestaurantMap" ? State.IsRestaurantPuzzleAssembled : State.IsTicketBoothClockPuzzleCompleted);
    }
}
