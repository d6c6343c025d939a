using System.Collections.Generic;
using System.Linq;
using UnityEngine;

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
        // Items fill the inventory from slot 0. Passing more items than the array holds makes
        // CopyTo throw.
        items.CopyTo(State.ItemsInInventoryArray, 0);
        return State;
    }

    // The scene's own objects start with the level (Unity leaves their order open), before HOScene.Start hides the
    // scene and the loader enters it: HOScene waits a frame
    protected void StartPuzzle(string scene, IEnumerable<string> objects, IEnumerable<string> fields, params string[] sounds)
    {
        State = LevelBuilder.StartIn("/FillScenes/" + scene, new[] { "FillScenes/" + scene + " | HOScene" }.Concat(objects).Concat(LevelBuilder.Sounds(sounds)),
            new[] { "FillScenes/" + scene + ":HOScene.SceneName = " + scene }.Concat(fields));
        // Saved runs after the loader has built the level and before any frame runs.
        if (Saved != null) Saved(State);
        // HOScene is disabled for one Step so that its Start is deferred until every other object
        // in the scene has started. Enabling it again lets that Start run on the next frame.
        Find("FillScenes/" + scene).GetComponent<HOScene>().enabled = false;
        EngineDriver.Step();
        Find("FillScenes/" + scene).GetComponent<HOScene>().enabled = true;
        // Three seconds lets the loader's fade-in end before the test acts.
        EngineDriver.RunSeconds(3f);
    }
}
