/*
 * Each test builds a bathroom scene holding one O-coin and its shadow, lets it run, then clicks
 * through Program.Run and reads the GameState and the HUD's achievement panel. The state object
 * the test prepares is the one the level plays with, so presets such as coins already found or
 * puzzles already done shape what the panel announces. Shown is the common probe: it steps frames
 * and records each new description seen while the panel is fully opaque.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// O-coins, the puzzle trophies and the play-time awards, shown on the GameHUD's achievement panel.
public class AchievementTests : GameTest
{
    /// <summary>
    /// Builds the scene root, a background, the clickable coin and its shadow, wires the coin's
    /// Shadow field to the shadow object and runs two seconds of frames. It returns the state it
    /// was given, so a test can write Start(LevelBuilder.StartProfile(...)) in one line.
    /// </summary>
    static GameState Start(GameState state)
    {
        LevelBuilder.Build(new[] { "FillScenes/Bathroom | HOScene", "FillScenes/Bathroom/Background | GenericSceneController",
            "FillScenes/Bathroom/BathroomOCoin | BoxCollider, OCoinCollectionController", "FillScenes/Bathroom/Shadow" },
            new[] { "Loader:TestGameLoader.InitialScene = FillScenes/Bathroom", "FillScenes/Bathroom/BathroomOCoin:OCoinCollectionController.Shadow = FillScenes/Bathroom/Shadow" },
            new string[0]);
        EngineDriver.RunSeconds(2f);
        return state;
    }

    // The achievement descriptions the panel shows over the given time, in order
    static List<string> Shown(float seconds)
    {
        var shown = new List<string>();
        UILabel description = Find("GameHUD/AchievementPanel/Description").GetComponent<UILabel>();
        // Time.time is read again after every Step, so the loop ends on the first frame at or past
        // the end time.
        for (float end = Time.time + seconds; Time.time < end; )
        {
            EngineDriver.Step();
            // A text is recorded only on a fully opaque panel and only when it differs from the
            // last one recorded, so one message held over many frames counts once.
            if (Find("GameHUD/AchievementPanel").GetComponent<UIPanel>().alpha == 1f && shown.LastOrDefault() != description.text)
                shown.Add(description.text);
        }
        return shown;
    }

    [Fact]
    public void CollectingAnOCoinCountsItAndShowsThePanel()
    {
        GameState state = Start(LevelBuilder.StartProfile("Elly"));

        Program.Run("click FillScenes/Bathroom/BathroomOCoin");
        Assert.True(state.OCoins["BathroomOCoin"]);
        Assert.Equal(1, state.FoundOCoins);
        Assert.False(Find("FillScenes/Bathroom/BathroomOCoin").activeSelf);
        Assert.False(Find("FillScenes/Bathroom/Shadow").activeSelf);
        Assert.Equal("Keen Eye!", Find("GameHUD/AchievementPanel/Title").GetComponent<UILabel>().text);
        // Exactly one description in one second means the coin message is the only one shown.
        Assert.Equal(new[] { "O-Coin found! 1/" + state.TotalOCoins + " collected\nAll O-Coins found in this chapter!" }, Shown(1f));
    }

    [Fact]
    public void FifthOCoinEarnsAnAwardAndACoinIsRefusedWithAnItemInHand()
    {
        GameState state = LevelBuilder.StartProfile("Elly");
        // Four coins are already found, so the bathroom coin is the fifth.
        foreach (string coin in new[] { "AlleyOCoin", "CityMapOCoin", "SaloonOCoin", "CaveOCoin" }) state.OCoins[coin] = true;
        state.ItemsInInventoryArray[0] = HUDController.InventoryItem.IcePick;
        state.ActiveLevel = 3;
        Start(state);

        // Selecting the ice pick from the first inventory slot puts an item in hand before the
        // coin is clicked.
        Program.Run("click GameHUD/CenterPanel/InventoryPanel/InventoryItemButtons/Slot0");
        Program.Run("click FillScenes/Bathroom/BathroomOCoin");
        // The coin is refused while an item is held, and the asserts show that the click also
        // clears the selection.
        Assert.False(state.OCoins["BathroomOCoin"]);
        Assert.Equal(HUDController.InventoryItem.None, GameManager.Instance.HUD.SelectedItem);

        EngineDriver.RunSeconds(1.5f);
        Program.Run("click FillScenes/Bathroom/BathroomOCoin");
        // Nine seconds is long enough to see the coin message followed by the five-coin award, in
        // that order.
        Assert.Equal(new[] { "O-Coin found! 5/" + state.TotalOCoins + " collected\n6 still remaining in this chapter", "Collected 5 O-Coins" }, Shown(9f));
    }

    [Fact]
    public void FoundOCoinIsHiddenWhenTheSceneStarts()
    {
        GameState state = LevelBuilder.StartProfile("Elly");
        state.OCoins["BathroomOCoin"] = true;
        Start(state);

        Assert.False(Find("FillScenes/Bathroom/BathroomOCoin").activeSelf);
        Assert.False(Find("FillScenes/Bathroom/Shadow").activeSelf);
    }

    [Fact]
    public void PuzzleTrophiesAt5_10_14_18AreAwardedOnceAndNotForPuzzlesDoneBeforeTheLevel()
    {
        GameState state = LevelBuilder.StartProfile("Elly");
        // Puzzles done before the level count as already passed, so reaching 5 earns nothing here.
        state.PuzzlesCompleted = 5;
        Start(state);

        // Nine is below the next threshold, so nothing shows.
        state.PuzzlesCompleted = 9;
        Assert.Empty(Shown(1f));
        state.PuzzlesCompleted = 10;
        Assert.Equal(new[] { "Completed 10 puzzles without skipping" }, Shown(5f));
        // Jumping from 10 to 18 passes two thresholds, and both awards show in order, 14 before
        // 18.
        state.PuzzlesCompleted = 18;
        Assert.Equal(new[] { "Completed 14 puzzles without skipping", "Completed all 18 puzzles without skipping" }, Shown(9f));
        // A further second with no new text shows that no award repeats.
        Assert.Empty(Shown(1f));
    }

    /// <summary>
    /// The cases sit on each boundary. For example, 4 * 3600 + 1800 = 16200 seconds becomes 16200.5
    /// on the next line and still earns the 4.5-hour award, while 16201.5 drops to the 5-hour one.
    /// </summary>
    [Theory]
    [InlineData(4 * 3600 + 1800, "Completed game in under 4.5 hours")]
    [InlineData(4 * 3600 + 1801, "Completed game in under 5 hours")]
    [InlineData(6 * 3600, "Completed game in under 6 hours")]
    [InlineData(6 * 3600 + 1, "Completed game in under 7 hours")]
    [InlineData(7 * 3600 + 1, null)]
    public void EndGameAwardsByPlayTime(int seconds, string award)
    {
        GameState state = Start(LevelBuilder.StartProfile("Elly"));
        // Half a second is added to every case, so each run lies strictly between whole seconds.
        state.GameTime = seconds + 0.5f;

        state.EndGame();

        Assert.True(state.IsGameComplete);
        Assert.True(state.IsFinaleQueued);
        // A null award means the panel must show nothing at all.
        Assert.Equal(award == null ? new string[0] : new[] { award }, Shown(1f));
    }
}
