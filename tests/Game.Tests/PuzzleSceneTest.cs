using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// A puzzle scene in a level: the profile at a difficulty, the level's shared objects with the puzzle's own, the loader
// navigating to the puzzle (FillScenes/<scene>, its controller on Background, where HUDController.SkipPuzzle sends).
public abstract class PuzzleSceneTest : GameTest
{
    protected GameState State;

    // Flags of a saved game that put the puzzle in play, set once the loader has started the level (the puzzles' OnEnable
    // reaches the HUD that the loader hands to GameManager)
    protected System.Action<GameState> Saved;

    // The profile at a difficulty, with the items in its inventory
    protected GameState Profile(int difficulty, params HUDController.InventoryItem[] items)
    {
        State = LevelBuilder.StartProfile("Elly");
        State.DifficultyLevel = difficulty;
        items.CopyTo(State.ItemsInInventoryArray, 0);
        return State;
    }

    // The scene's own objects start with the level (Unity leaves their order open), before HOScene.Start hides the
    // scene and the loader enters it: HOScene waits a frame
    protected void StartPuzzle(string scene, IEnumerable<string> objects, IEnumerable<string> fields, params string[] sounds)
    {
        if (State == null) Profile(0);
        State.ActiveScenePath = "/FillScenes/" + scene;
        LevelBuilder.Build(new[] { "FillScenes/" + scene + " | HOScene" }.Concat(objects).Concat(LevelBuilder.Sounds(sounds)),
            new[] { "FillScenes/" + scene + ":HOScene.SceneName = " + scene }.Concat(fields), new string[0]);
        if (Saved != null) Saved(State);
        Find("FillScenes/" + scene).GetComponent<HOScene>().enabled = false;
        EngineDriver.Step();
        Find("FillScenes/" + scene).GetComponent<HOScene>().enabled = true;
        EngineDriver.RunSeconds(3f);
    }

    // The skip button fills in 90 seconds on Easy; a click on it skips the active puzzle
    protected void SkipWhenFilled()
    {
        GameObject skip = Find(LevelBuilder.Hud + "/BottomPanel/SkipButton");
        Assert.True(skip.activeSelf);
        EngineDriver.RunSeconds(91f);
        UICamera.Click(skip);
        EngineDriver.RunSeconds(3f);
    }

    // The inventory item selected through its HUD slot, then a click on the scene object, as the player uses it
    protected void UseItem(HUDController.InventoryItem item, GameObject target)
    {
        UICamera.Click(Find(LevelBuilder.Hud + "/CenterPanel/InventoryPanel/InventoryItemButtons/Slot" + State.ItemsInInventory.IndexOf(item)));
        EngineDriver.Click(target);
        EngineDriver.RunSeconds(1.5f); // an item given back flies to its slot in a second
    }

    protected static IEnumerable<string> Lines(int n, System.Func<int, string> line)
    {
        return Enumerable.Range(0, n).Select(line);
    }
}
