using System.Collections.Generic;
using System.Linq;
using UnityEngine;

// The story chapters' tests: a level with the chapter's scene objects, played with the HUD's inventory as a player would.
public abstract class StoryTest : GameTest
{
    protected static HUDController Hud { get { return GameManager.Instance.HUD; } }
    protected static GameState State { get { return GameManager.Instance.State; } }

    // The profile (started before by the test, or here) in scene, a path under FillScenes, with items in its inventory;
    // the level built with the chapter's table
    protected static void StartLevel(string scene, IEnumerable<string> objects, IEnumerable<string> fields, params HUDController.InventoryItem[] items)
    {
        GameState state = GameManager.Instance.State != null && GameManager.Instance.State.ProfileName == "Elly" ? State : LevelBuilder.StartProfile("Elly");
        state.ActiveScenePath = "/FillScenes/" + scene;
        items.CopyTo(state.ItemsInInventoryArray, 0);
        LevelBuilder.Build(objects, fields, new string[0]);
        EngineDriver.RunSeconds(2.5f);
    }

    // The player picks the inventory item (its slot's button), then clicks a scene object with it
    protected static void Use(HUDController.InventoryItem item, string path)
    {
        UICamera.Click(EngineDriver.FindAnywhere(LevelBuilder.Hud + "/CenterPanel/InventoryPanel/InventoryItemButtons/Slot" + State.ItemsInInventory.IndexOf(item)));
        Click(path);
    }

    protected static void Click(string path)
    {
        EngineDriver.Click(EngineDriver.FindAnywhere(path));
        EngineDriver.Hover(null);
    }

    // The new item's dialog answered with OK, the item flown into the inventory
    protected static void TakeNewItem()
    {
        EngineDriver.RunSeconds(1f);
        UICamera.Click(EngineDriver.FindAnywhere(LevelBuilder.Hud + "/NewInventoryDialog/OKButton"));
        EngineDriver.RunSeconds(2f);
    }

    // The dialog line the HUD shows next
    protected static string Said()
    {
        EngineDriver.RunSeconds(0.6f);
        return EngineDriver.FindAnywhere(LevelBuilder.Hud + "/DialogPanel/DialogText").GetComponent<UILabel>().text;
    }
}
