using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// A puzzle in a level: the profile (Easy unless a test says), the level's shared objects with the puzzle's own. A close-up
// (EmbedScenes/<scene>, with its EmbedPanel) opens from its room, FillScenes/Room, through the room's navigation arrow;
// a room puzzle (FillScenes/<scene>) is where the loader starts. The puzzle's controller is on <scene>/Background.
public abstract class PuzzleCloseUpTest : GameTest
{
    protected readonly GameState State;

    // Places the scene's objects (positions the tables cannot give) before the first frame
    protected System.Action Layout = delegate { };

    protected PuzzleCloseUpTest()
    {
        State = LevelBuilder.StartProfile("Elly");
    }

    // Builds the scene (the profile's flags and difficulty set first) and goes to the puzzle
    protected void StartPuzzle(string scene, IEnumerable<string> objects, IEnumerable<string> fields, params string[] sounds)
    {
        State.ActiveScenePath = "/FillScenes/Room";
        bool embed = scene.StartsWith("EmbedScenes/");
        var own = new List<string> { "FillScenes/Room | HOScene", "FillScenes/Room/Background", scene + " | HOScene" };
        var set = new List<string> { scene + ":HOScene.SceneName = " + scene.Split('/')[1] };
        if (embed)
        {
            own.AddRange(new[] { "FillScenes/Room/Nav | BoxCollider, NavigationController", scene + "/EmbedPanel | EmbedScenePanelController" });
            set.AddRange(new[] { "FillScenes/Room/Nav:NavigationController.DestinationScene = " + scene,
                scene + ":HOScene.TypeOfScene = Embed", scene + ":HOScene.ParentScene = FillScenes/Room" });
        }
        else
            State.ActiveScenePath = "/" + scene;
        LevelBuilder.Build(own.Concat(objects).Concat(LevelBuilder.Sounds(sounds)), set.Concat(fields), new string[0]);
        Layout();
        EngineDriver.RunSeconds(3f);
        if (embed)
        {
            EngineDriver.Click(Find("FillScenes/Room/Nav"));
            EngineDriver.RunSeconds(2f);
            Assert.Same(Find(scene), State.ActiveScene);
        }
    }

    // The skip button fills in 90 seconds on Easy; a click on it ends the active puzzle, not counted as solved
    protected void SkipWhenFilled(System.Func<bool> done)
    {
        GameObject skip = Find(LevelBuilder.Hud + "/BottomPanel/SkipButton");
        Assert.True(skip.activeSelf);
        EngineDriver.RunSeconds(91f);
        UICamera.Click(skip);
        EngineDriver.RunSeconds(3f);
        Assert.True(done());
        Assert.Equal(0, State.PuzzlesCompleted);
    }

    // The inventory item selected through its HUD slot, then a click on the scene object, as the player uses it
    protected void UseItem(HUDController.InventoryItem item, GameObject target)
    {
        UICamera.Click(Find(LevelBuilder.Hud + "/CenterPanel/InventoryPanel/InventoryItemButtons/Slot" + State.ItemsInInventory.IndexOf(item)));
        EngineDriver.Click(target);
        EngineDriver.RunSeconds(1f);
    }

    // What Elly last said in the dialog panel
    protected static string Said()
    {
        return Find(LevelBuilder.Hud + "/DialogPanel/DialogText").GetComponent<UILabel>().text;
    }

    protected static IEnumerable<string> Lines(int n, System.Func<int, string> line)
    {
        return Enumerable.Range(0, n).Select(line);
    }

    protected static string List(int n, System.Func<int, string> item)
    {
        return string.Join(", ", Enumerable.Range(0, n).Select(item));
    }
}
