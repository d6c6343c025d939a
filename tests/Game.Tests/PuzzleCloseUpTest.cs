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
        // The profile starts in the constructor, so a test can set flags on State before
        // StartPuzzle.
        State = LevelBuilder.StartProfile("Elly");
    }

    // Builds the scene (the profile's flags and difficulty set first) and goes to the puzzle
    protected void StartPuzzle(string scene, IEnumerable<string> objects, IEnumerable<string> fields, params string[] sounds)
    {
        bool embed = scene.StartsWith("EmbedScenes/");
        var own = new List<string> { "FillScenes/Room | HOScene", "FillScenes/Room/Background", scene + " | HOScene" };
        // SceneName is the path's second segment: "EmbedScenes/BasementWindow" gives
        // "BasementWindow".
        var set = new List<string> { scene + ":HOScene.SceneName = " + scene.Split('/')[1] };
        if (embed)
        {
            own.AddRange(new[] { "FillScenes/Room/Nav | BoxCollider, NavigationController", scene + "/EmbedPanel | EmbedScenePanelController" });
            set.AddRange(new[] { "FillScenes/Room/Nav:NavigationController.DestinationScene = " + scene,
                scene + ":HOScene.TypeOfScene = Embed", scene + ":HOScene.ParentScene = FillScenes/Room" });
        }
        // A close-up starts from its room, which the loader enters. Any other scene is started
        // directly.
        LevelBuilder.StartIn(embed ? "/FillScenes/Room" : "/" + scene, own.Concat(objects).Concat(LevelBuilder.Sounds(sounds)), set.Concat(fields));
        // Layout runs after the build and before any frame, so the scene's Start methods see the
        // positions.
        Layout();
        // Three seconds lets the fade-in end and input be allowed.
        EngineDriver.RunSeconds(3f);
        if (embed)
        {
            // The close-up is reached only through the room's arrow, in the same way a player
            // opens it.
            EngineDriver.Click(Find("FillScenes/Room/Nav"));
            EngineDriver.RunSeconds(2f);
            Assert.Same(Find(scene), State.ActiveScene);
        }
    }
}
