/*
 * Checks SaveGameManager and GameConfig against files in the save directory. It covers a state
 * written and read back by profile name, the list of saves and the default context seen by a new
 * manager, and how config.ini lines are read and written back.
 */
using System.IO;
using System.Threading;
using Xunit;

// Saving and the config.ini rules.
public class SavingTests : GameTest
{
    [Fact]
    public void SavedStateReadsBackTheSame()
    {
        var manager = new SaveGameManager();
        var state = new GameState { ProfileName = "Elly", PuzzlesCompleted = 3 };
        state.IsTutorialActive = true;
        state.ItemsInInventory.Add(HUDController.InventoryItem.IcePick);
        state.ItemsInInventory.Add(HUDController.InventoryItem.HairPin);
        // The inventory is saved after the two adds; read back, HairPin is in slot 1 and slot 2
        // holds None.
        state.SaveInventory();
        state.OCoins["BathroomOCoin"] = true;
        state.HintUsedOnHOScene["Basement"] = true;
        state.UpdateTaskState(3, GameState.TaskState.Active);
        state.SetHiddenObjectData("Basement", new[] { new GameState.HiddenObjectGroupData { GameObjectName = "Hat", FinderText = "Hat", IsCollected = true,
            Items = new[] { new GameState.HiddenObjectItemData { GameObjectName = "Hat1", IsFound = true } } } });

        manager.WriteState(state);
        GameState back = manager.ReadState(SavePath("Elly"));

        Assert.Equal("Elly", back.ProfileName);
        Assert.True(back.IsTutorialActive);
        Assert.Equal(3, back.PuzzlesCompleted);
        Assert.Equal(HUDController.InventoryItem.HairPin, back.ItemsInInventoryArray[1]);
        Assert.Equal(HUDController.InventoryItem.None, back.ItemsInInventoryArray[2]);
        // The one coin marked true reads back as a FoundOCoins count of 1.
        Assert.Equal(1, back.FoundOCoins);
        Assert.True(back.HintUsedOnHOScene["Basement"]);
        Assert.Equal(GameState.TaskState.Active, back.TaskData[3]);
        Assert.True(back.GetHiddenObjectData("Basement")[0].Items[0].IsFound);
        Assert.Single(manager.SavedGameContextList);
    }

    [Fact]
    public void MostRecentSaveIsTheDefaultContextAndUnreadableSavesAreSkipped()
    {
        var manager = new SaveGameManager();
        manager.WriteState(new GameState { ProfileName = "First" });
        // The pause keeps the two saves apart in time, so Second is the most recent.
        Thread.Sleep(20);
        manager.WriteState(new GameState { ProfileName = "Second" });
        // A file that is not a save sits in the directory: a new manager lists only the two real
        // saves, and ReadState gives null for it.
        File.WriteAllText(SaveGameManager.GetSaveDirectory() + "Broken.sav", "not a save");

        var again = new SaveGameManager();

        Assert.Equal(2, again.SavedGameContextList.Count);
        Assert.Equal("Second", again.GetDefaultContext().ProfileName);
        Assert.Null(again.ReadState(SaveGameManager.GetSaveDirectory() + "Broken.sav"));
    }

    [Fact]
    public void ConfigIniRules()
    {
        string path = SaveGameManager.GetSaveDirectory() + "config.ini";
        // Each line is a key followed by its values; the bare bogus line is passed over and the
        // load still returns.
        File.WriteAllText(path, "version 2.0\r\nresolution 640 480\r\nhardwarecursor 0\r\nfullscreen true\r\nbogus\r\n");

        GameConfig config = GameConfig.Load();
        Assert.Equal("2.0", config.buildVersion);
        // 640 by 480 is not taken: gameWidth stays null while the other keys are read.
        Assert.Null(config.gameWidth);
        Assert.False(config.hardwareCursor);
        Assert.True(config.fullscreen);

        // A fullscreen value that is neither true nor false leaves fullscreen null.
        File.WriteAllText(path, "resolution 1280 720\r\nhardwarecursor 1\r\nfullscreen maybe");
        config = GameConfig.Load();
        Assert.Equal(1280, config.gameWidth);
        Assert.Equal(720, config.gameHeight);
        Assert.True(config.hardwareCursor);
        Assert.Null(config.fullscreen);

        // Save writes the current values back; the reload keeps the resolution and cursor from the
        // file and the false fullscreen.
        config.fullscreen = false;
        config.Save();
        GameConfig reloaded = GameConfig.Load();
        Assert.Equal(1280, reloaded.gameWidth);
        Assert.True(reloaded.hardwareCursor);
        Assert.False(reloaded.fullscreen);
    }
}
