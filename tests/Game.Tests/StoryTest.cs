using System.Collections.Generic;
using UnityEngine;

// The story chapters' tests: a level with the chapter's scene objects, played with the HUD's inventory as a player would.
public abstract class StoryTest : GameTest
{
    /// <summary>
    /// Both of these are read through GameManager.Instance on every use, never cached.
    /// </summary>
    protected static HUDController Hud { get { return GameManager.Instance.HUD; } }
    protected static GameState State { get { return GameManager.Instance.State; } }

    // The chapters' tests wait for themselves after an item is used: a dialog line queued behind another shows in its own time
    protected override float UseItemSeconds { get { return 0; } }

    // The level in scene, a path under FillScenes, built with the chapter's table
    protected static void StartLevel(string scene, IEnumerable<string> objects, IEnumerable<string> fields, params HUDController.InventoryItem[] items)
    {
        // The scene name is given without its prefix, and the prefix is added here.
        LevelBuilder.StartIn("/FillScenes/" + scene, objects, fields, items);
        // The 2.5 seconds let the level settle before the first click.
        EngineDriver.RunSeconds(2.5f);
    }

    protected static void Click(string path)
    {
        EngineDriver.Click(EngineDriver.FindAnywhere(path));
        // This clears the hover the click left, so it does not carry into the next step.
        EngineDriver.Hover(null);
    }

    // The new item's dialog answered with OK, the item flown into the inventory
    protected static void TakeNewItem()
    {
        // One second for the dialog to appear, then 2 seconds for the item to fly into the
        // inventory.
        EngineDriver.RunSeconds(1f);
        UICamera.Click(EngineDriver.FindAnywhere(LevelBuilder.Hud + "/NewInventoryDialog/OKButton"));
        EngineDriver.RunSeconds(2f);
    }
}
