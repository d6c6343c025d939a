using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from an empty world, with saves going to a config folder of its own.
public abstract class GameTest : IDisposable
{
    protected readonly string ConfigHome = Path.Combine(Path.GetTempPath(), "elly-tests-" + Guid.NewGuid().ToString("N"));

    /// <summary>
    /// XDG_CONFIG_HOME and the engine are process-wide, which is why parallel test runs are turned
    /// off for the assembly.
    /// </summary>
    protected GameTest()
    {
        Directory.CreateDirectory(ConfigHome);
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", ConfigHome);
        EngineDriver.Reset();
    }

    public void Dispose()
    {
        // The engine is reset before the folder it may write to is deleted.
        EngineDriver.Reset();
        Directory.Delete(ConfigHome, true);
    }

    protected static string SavePath(string profile)
    {
        // The directory is joined by plain concatenation, so it must end with a separator.
        return SaveGameManager.GetSaveDirectory() + profile + ".sav";
    }

    protected static GameObject Find(string path)
    {
        return EngineDriver.FindAnywhere(path);
    }

    // The time UseItem leaves after the click: an item given back flies to its slot in a second
    protected virtual float UseItemSeconds { get { return 1.5f; } }

    // The inventory item selected through its HUD slot, then a click on the scene object, as the player uses it
    protected void UseItem(HUDController.InventoryItem item, GameObject target)
    {
        // The item must be in the inventory; its index there picks the slot.
        UICamera.Click(Find(LevelBuilder.Hud + "/CenterPanel/InventoryPanel/InventoryItemButtons/Slot" + GameManager.Instance.State.ItemsInInventory.IndexOf(item)));
        EngineDriver.Click(target);
        EngineDriver.Hover(null);
        // A subclass can return zero to skip the wait.
        if (UseItemSeconds > 0) EngineDriver.RunSeconds(UseItemSeconds);
    }

    // The skip button fills in 90 seconds on Easy; a click on it ends the active puzzle, not counted as solved
    protected static void SkipWhenFilled(Func<bool> done)
    {
        GameObject skip = Find(LevelBuilder.Hud + "/BottomPanel/SkipButton");
        Assert.True(skip.activeSelf);
        // One second past the 90-second fill.
        EngineDriver.RunSeconds(91f);
        UICamera.Click(skip);
        EngineDriver.RunSeconds(3f);
        Assert.True(done());
        Assert.Equal(0, GameManager.Instance.State.PuzzlesCompleted);
    }

    // The dialog line the HUD shows next
    protected static string Said()
    {
        EngineDriver.RunSeconds(0.6f);
        return Find(LevelBuilder.Hud + "/DialogPanel/DialogText").GetComponent<UILabel>().text;
    }

    // Table lines (or items of a list) from their index
    public static IEnumerable<string> Lines(int n, Func<int, string> line)
    {
        return Enumerable.Range(0, n).Select(line);
    }

    public static string List(int n, Func<int, string> item)
    {
        return string.Join(", ", Lines(n, item));
    }
}
