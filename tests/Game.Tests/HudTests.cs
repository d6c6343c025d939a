/*
 * Checks GameHUD behaviour by building a small fill scene, driving the engine, and acting through
 * UI clicks, Program.Run "click" and "set" commands, key presses and direct HUD calls. Start
 * builds the named scene with an HOScene, makes it the loader's initial scene and runs two seconds
 * so the level fades in. The shorter overload uses a Basement with a background controller. Tests
 * then read the HUD back through Find and Get on paths under GameHUD, and read the GameState that
 * Start returns. They cover dialogs, the hint and skip buttons, the journal, map, tasks, tutorial,
 * pause and options menus, exit and the software cursor.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The GameHUD in play: dialogs, hint and skip, puzzle instructions, journal, map, tasks, tutorial, pause menu, cursor.
public class HudTests : GameTest
{
    /// <summary>
    /// Root of the map objects that the map test creates under the HUD.
    /// </summary>
    const string Map = LevelBuilder.Hud + "/MapPanel/Background";
    /// <summary>
    /// Each location is paired with each mark in Marks, giving sixteen sprite names such as
    /// "RestaurantExplored".
    /// </summary>
    static readonly string[] Locations = { "EllysApartment", "HenrysOffice", "OfficeFront", "Restaurant" };
    static readonly string[] Marks = { "Explored", "Locked", "Unexplored", "Activity" };

    static HUDController hud { get { return GameManager.Instance.HUD; } }

    // The level, in the given fill scene (with the scene's own objects and fields), faded in
    static GameState Start(GameState state, string scene, string[] objects, string[] fields)
    {
        // Scene name "Basement" becomes the path "FillScenes/Basement", used as both the loader's
        // InitialScene and the HOScene's SceneName. The state is not changed here, only returned
        // so a caller can start the profile and build in one expression.
        LevelBuilder.Build(new[] { "FillScenes/" + scene + " | HOScene" }.Concat(objects),
            new[] { "Loader:TestGameLoader.InitialScene = FillScenes/" + scene, "FillScenes/" + scene + ":HOScene.SceneName = " + scene }.Concat(fields), new string[0]);
        EngineDriver.RunSeconds(2f);
        return state;
    }

    /// <summary>
    /// Basement scene holding only a background plus any extra objects, with no extra fields.
    /// </summary>
    static GameState Start(GameState state, params string[] objects)
    {
        return Start(state, "Basement", new[] { "FillScenes/Basement/Background | GenericSceneController" }.Concat(objects).ToArray(), new string[0]);
    }

    static T Get<T>(string path) where T : Component
    {
        return Find(path).GetComponent<T>();
    }

    /// <summary>
    /// Runs one frame after the click so the HUD has reacted before the asserts.
    /// </summary>
    static void Press(string path)
    {
        UICamera.Click(Find(path));
        EngineDriver.RunFrames(1);
    }

    [Fact]
    public void DialogsShowInTheOrderQueuedAndALaterOneCutsTheCurrentShort()
    {
        Start(LevelBuilder.StartProfile("Elly"));
        var shown = new List<string>();
        hud.QueueDialog("One");
        hud.QueueDialog("Two");
        // The 600-step cap ends the loop if the dialog panel never closes.
        for (int i = 0; i < 600 && Find("GameHUD/DialogPanel").activeSelf; i++)
        {
            // "Three" is queued once, while "One" is the only text seen so far and more than 3 s
            // have passed.
            if (shown.Count == 1 && Time.time > 3f && !shown.Contains("Three")) hud.QueueDialog("Three");
            EngineDriver.Step();
            string text = Get<UILabel>("GameHUD/DialogPanel/DialogText").text;
            // Empty text between dialogs and repeats of the same text are not recorded, so each
            // dialog is listed once.
            if (shown.LastOrDefault() != text && text != "") shown.Add(text);
        }

        Assert.Equal(new[] { "One", "Two", "Three" }, shown);
        Assert.False(Find("GameHUD/DialogPanel").activeSelf);
        // The whole queue, with "One" cut short, finishes between 9 and 12 seconds of game time.
        Assert.InRange(Time.time, 9f, 12f);
    }

    /// <summary>
    /// Fill width of the hint button after 16 s: 52 at difficulty 0, 26 at difficulty 1 and 0 at
    /// difficulty 2, each allowed ±1. The full width is 88, as the next test shows.
    /// </summary>
    [Theory]
    [InlineData(0, 52)]
    [InlineData(1, 26)]
    [InlineData(2, 0)]
    public void HintRechargesByDifficulty(int difficulty, int width)
    {
        GameState state = LevelBuilder.StartProfile("Elly");
        state.DifficultyLevel = difficulty;
        Start(state, "Basement", new[] { "FillScenes/Basement/Background | GenericSceneController" }, new string[0]);
        EngineDriver.RunSeconds(16f);

        Assert.InRange(Get<UISprite>("GameHUD/BottomPanel/HintButton/Fill").width, width - 1, width + 1);
    }

    [Fact]
    public void HintIsTappedUntilRechargedThenSaysNothingIsLeftInAPlainScene()
    {
        Start(LevelBuilder.StartProfile("Elly"));
        // The hint has not recharged right after the start, so it answers with the "tapped" line.
        Program.Run("click GameHUD/BottomPanel/HintButton");
        EngineDriver.RunSeconds(1f);
        Assert.Equal("My intuition is currently tapped. I had better keep looking.", Get<UILabel>("GameHUD/DialogPanel/DialogText").text);

        EngineDriver.RunSeconds(30f);
        // After 31 s in total the fill reaches its full width of 88.
        Assert.Equal(88, Get<UISprite>("GameHUD/BottomPanel/HintButton/Fill").width);
        Program.Run("click GameHUD/BottomPanel/HintButton");
        EngineDriver.RunSeconds(1f);
        // The scene holds no hidden objects or hints, so a charged hint has nothing to point at.
        Assert.Equal("There is nothing else to do here. I should move along.", Get<UILabel>("GameHUD/DialogPanel/DialogText").text);
    }

    [Fact]
    public void SkipReachesThePuzzleOnlyWhenRechargedAndInstructionsShowMeanwhile()
    {
        GameState state = LevelBuilder.StartProfile("Elly");
        state.OilPuzzlePiecePlaced = true;
        Start(state, "OilPuzzle", LevelBuilder.Sounds("Oil Flow").Append("FillScenes/OilPuzzle/Background | BoxCollider, OilPuzzleController").ToArray(), new string[0]);

        // A puzzle scene shows the skip button in place of the hint button.
        Assert.True(Find("GameHUD/BottomPanel/SkipButton").activeSelf);
        Assert.False(Find("GameHUD/BottomPanel/HintButton").activeSelf);
        EngineDriver.RunSeconds(1.5f);
        Assert.True(Find("GameHUD/PuzzleInstructionsPanel").activeSelf);
        Assert.Equal(1f, Get<UIPanel>("GameHUD/PuzzleInstructionsPanel").alpha);
        // A skip before recharge leaves the puzzle unsolved.
        Program.Run("click GameHUD/BottomPanel/SkipButton");
        Assert.False(state.PyramidOilPuzzleCompleted);

        // Once 88 s have passed, the fill is full.
        EngineDriver.RunSeconds(88f);
        Assert.Equal(88, Get<UISprite>("GameHUD/BottomPanel/SkipButton/Fill").width);
        Program.Run("click GameHUD/BottomPanel/SkipButton");
        Assert.True(state.PyramidOilPuzzleCompleted);
        // A successful skip empties the fill back to 0.
        Assert.Equal(0, Get<UISprite>("GameHUD/BottomPanel/SkipButton/Fill").width);

        // Leaving the puzzle hides the instructions and brings back the hint button.
        hud.DeactivatePuzzle();
        Assert.False(Find("GameHUD/PuzzleInstructionsPanel").activeSelf);
        Assert.True(Find("GameHUD/BottomPanel/HintButton").activeSelf);
    }

    [Fact]
    public void JournalOpensOnTheLastPageTurnsPagesListsTasksAndCloses()
    {
        GameState state = LevelBuilder.StartProfile("Elly");
        state.IsIntroductionLetterReceived = true;
        // Task 1 complete and task 2 active produce the two lines checked below.
        state.UpdateTaskState(1, GameState.TaskState.Complete);
        state.UpdateTaskState(2, GameState.TaskState.Active);
        Start(state);

        Press("GameHUD/BottomPanel/JournalButton");
        Assert.True(Find("GameHUD/JournalPanel").activeSelf);
        // The journal opens on Page2, its last page, and blocks input while open.
        Assert.True(Find("GameHUD/JournalPanel/Pages/Page2").activeSelf);
        Assert.False(hud.IsInputAllowed());
        // PageRight on the last page stays on Page2.
        Program.Run("click GameHUD/JournalPanel/PageRight");
        Assert.True(Find("GameHUD/JournalPanel/Pages/Page2").activeSelf);
        Program.Run("click GameHUD/JournalPanel/PageLeft");
        Assert.False(Find("GameHUD/JournalPanel/Pages/Page2").activeSelf);
        Assert.True(Find("GameHUD/JournalPanel/Pages/Page1").activeSelf);
        // TaskList jumps to Page0.
        Program.Run("click GameHUD/JournalPanel/TaskList");
        Assert.True(Find("GameHUD/JournalPanel/Pages/Page0").activeSelf);
        // One line per task in id order, "[x]" for complete and "[ ]" for active, each ending in a
        // newline.
        Assert.Equal("[x] IntroEscapeTheBasement\n[ ] C1SearchTheCity\n", Get<UILabel>("GameHUD/JournalPanel/TaskInfo").text);

        Program.Run("click GameHUD/JournalPanel/Close");
        Assert.False(Find("GameHUD/JournalPanel").activeSelf);
        Assert.True(Get<AudioSource>("SoundEffects/JournalClose").isPlaying);
        Assert.True(hud.IsInputAllowed());
    }

    [Fact]
    public void MapButtonShowsChapterOneLocationsAndWhereEllyIs()
    {
        GameState state = LevelBuilder.StartProfile("Elly");
        // Sets the Restaurant flags that the map's marks are checked against.
        state.IsRestaurantPuzzleCompleted = state.IsRestaurantTableFaucetsTaken = state.IsRestaurantTableMatchesTaken = true;
        var objects = new List<string> { "FillScenes/Restaurant/Background | GenericSceneController", Map + " | MapChapter1Controller", Map + "/PlayerMarker | UISprite" };
        var fields = new List<string> { Map + ":MapChapter1Controller.PlayerMarker = " + Map + "/PlayerMarker" };
        foreach (string location in Locations)
            foreach (string mark in Marks)
            {
                objects.Add(Map + "/" + location + mark + " | UISprite");
                // Links each of the sixteen sprites to the controller field named after it.
                fields.Add(Map + ":MapChapter1Controller.Location" + location + mark + " = " + Map + "/" + location + mark);
            }
        Start(state, "Restaurant", objects.ToArray(), fields.ToArray());

        Press("GameHUD/BottomPanel/MapButton");
        Assert.True(Find("GameHUD/MapPanel").activeSelf);
        Assert.True(Get<AudioSource>("SoundEffects/OpenMap").isPlaying);
        // Names of the sprites shown, in Locations order then Marks order. Exactly one mark per
        // location is expected.
        string[] shown = Locations.SelectMany(l => Marks.Select(m => l + m)).Where(n => Find(Map + "/" + n).activeSelf).ToArray();
        Assert.Equal(new[] { "EllysApartmentUnexplored", "HenrysOfficeLocked", "OfficeFrontUnexplored", "RestaurantExplored" }, shown);
        // The player marker is placed for the Restaurant scene.
        Assert.Equal(new Vector3(65, 210, 0), Find(Map + "/PlayerMarker").transform.localPosition);

        // The map button toggles, so a second press closes the map and allows input again.
        Press("GameHUD/BottomPanel/MapButton");
        Assert.False(Find("GameHUD/MapPanel").activeSelf);
        Assert.True(hud.IsInputAllowed());
    }

    [Fact]
    public void TaskIsShownWhenItsUpdaterRunsAndCompletedOnClick()
    {
        // The Note's updater sets task 2 Active without a click. The Door's updater completes it
        // only when clicked.
        GameState state = Start(LevelBuilder.StartProfile("Elly"), "Basement",
            new[] { "FillScenes/Basement/Background | GenericSceneController", "FillScenes/Basement/Note | TaskUpdater", "FillScenes/Basement/Door | BoxCollider, TaskUpdater" },
            new[] { "FillScenes/Basement/Note:TaskUpdater.taskId = 2", "FillScenes/Basement/Note:TaskUpdater.stateToSet = Active",
                "FillScenes/Basement/Door:TaskUpdater.taskId = 2", "FillScenes/Basement/Door:TaskUpdater.stateToSet = Complete", "FillScenes/Basement/Door:TaskUpdater.requireClick = true" });
        // The task is already active after Start's two seconds.
        Assert.Equal(GameState.TaskState.Active, state.TaskData[2]);
        Assert.Equal("C1SearchTheCity", Get<UILabel>("GameHUD/TaskPanel/Label").text);
        Assert.Equal(1f, Get<UIPanel>("GameHUD/TaskPanel").alpha);
        EngineDriver.RunSeconds(4.5f);
        // After 4.5 s the task panel has faded out and the Note's updater has disabled itself.
        Assert.Equal(0f, Get<UIPanel>("GameHUD/TaskPanel").alpha);
        Assert.False(Get<TaskUpdater>("FillScenes/Basement/Note").enabled);

        Program.Run("click FillScenes/Basement/Door");
        Assert.Equal(GameState.TaskState.Complete, state.TaskData[2]);
    }

    [Fact]
    public void FirstTaskStartsTheTutorialWhoseStepsShowUntilSkipped()
    {
        // Three inactive objects for the tutorial to refer to, assigned below.
        GameState state = Start(LevelBuilder.StartProfile("Elly"), "FillScenes/Basement/ToBathroom | | inactive", "FillScenes/Basement/ToWindow | | inactive", "FillScenes/Basement/ToDoor | | inactive");
        TutorialPanelController tutorial = Get<TutorialPanelController>("GameHUD/TutorialPanel");
        tutorial.Bathroom = Find("FillScenes/Basement/ToBathroom");
        tutorial.BasementWindow = Find("FillScenes/Basement/ToWindow");
        tutorial.BasementDoor = Find("FillScenes/Basement/ToDoor");
        // Finder row 3 gets known text and a known position. Step3's HookText must copy that
        // position.
        hud.CenterPanel.FinderLabel[3].text = "hook";
        hud.CenterPanel.FinderLabel[3].transform.localPosition = new Vector3(-120, 40, 0);

        // Showing the first task starts the tutorial, and Step1 blocks input.
        hud.ShowTask(TaskPanelController.Task.IntroEscapeTheBasement);
        EngineDriver.RunSeconds(4.5f);
        Assert.True(state.IsTutorialActive);
        Assert.True(Find("GameHUD/TutorialPanel/Step1").activeSelf);
        Assert.False(hud.IsInputAllowed());

        tutorial.RunTutorial3();
        EngineDriver.RunSeconds(1f);
        Assert.Equal(1f, Get<UIPanel>("GameHUD/TutorialPanel/Step3").alpha);
        Assert.Equal(new Vector3(-120, 40, 0), Find("GameHUD/TutorialPanel/Step3/HookText").transform.localPosition);

        Program.Run("click GameHUD/TutorialPanel/Skip");
        EngineDriver.RunSeconds(1.1f);
        Assert.False(state.IsTutorialActive);
        Assert.True(state.IsTutorialStep8Complete);
        Assert.False(Find("GameHUD/TutorialPanel").activeSelf);
        Assert.True(Find("FillScenes/Basement/ToDoor").activeSelf);
        // Once skipped, later steps do not show.
        tutorial.RunTutorial4();
        Assert.False(Find("GameHUD/TutorialPanel/Step4").activeSelf);
    }

    [Fact]
    public void PauseMenuResumesAndItsOptionsCancelOrApply()
    {
        GameState state = Start(LevelBuilder.StartProfile("Elly"));
        // The key press needs a frame before the pause menu reacts.
        EngineDriver.PressKey(KeyCode.Escape);
        EngineDriver.RunFrames(1);
        Assert.True(Find("GameHUD/PauseMenuPanel").activeSelf);
        Assert.False(hud.IsInputAllowed());
        Program.Run("click GameHUD/PauseMenuPanel/Resume");
        Assert.False(Find("GameHUD/PauseMenuPanel").activeSelf);
        Assert.True(hud.IsInputAllowed());

        EngineDriver.PressKey(KeyCode.Escape);
        EngineDriver.RunFrames(1);
        Program.Run("click GameHUD/PauseMenuPanel/Options");
        // Defaults: full music volume and the hardware cursor on.
        Assert.Equal(1f, Get<UISlider>("GameHUD/OptionsPanel/MusicVolumeSlider").value);
        Assert.True(Get<UIToggle>("GameHUD/OptionsPanel/CursorCheckbox").value);
        Program.Run("set GameHUD/OptionsPanel/MusicVolumeSlider 0.25");
        // Cancel discards the slider change, so the state's volume stays 1.
        Program.Run("click GameHUD/OptionsPanel/Cancel");
        Assert.False(Find("GameHUD/OptionsPanel").activeSelf);
        Assert.Equal(1f, state.VolumeMusic);

        Program.Run("click GameHUD/PauseMenuPanel/Options");
        Program.Run("set GameHUD/OptionsPanel/MusicVolumeSlider 0.25");
        // Clearing the checkbox turns off the hardware cursor, so the OS cursor hides and the
        // software Cursor object shows.
        Program.Run("click GameHUD/OptionsPanel/CursorCheckbox");
        Program.Run("click GameHUD/OptionsPanel/Apply");
        Assert.False(Find("GameHUD/OptionsPanel").activeSelf);
        Assert.Equal(0.25f, state.VolumeMusic);
        Assert.False(Screen.showCursor);
        Assert.True(Find("/ForegroundCamera/Cursor").activeSelf);
        // A new SaveGameManager reads the save file, so Apply must have written the volume to
        // disk.
        Assert.Equal(0.25f, new SaveGameManager().ReadState(SavePath("Elly")).VolumeMusic);
    }

    [Fact]
    public void ExitAsksFirstThenReturnsToTheTitle()
    {
        // Loads level 3 and steps once before building, so Exit has a level other than 0 to leave.
        Application.LoadLevel(3);
        EngineDriver.Step();
        Start(LevelBuilder.StartProfile("Elly"));
        EngineDriver.PressKey(KeyCode.Escape);
        EngineDriver.RunFrames(1);

        Program.Run("click GameHUD/PauseMenuPanel/Exit");
        Assert.True(Find("GameHUD/ExitConfirmPanel").activeSelf);
        // While the confirm panel is up, the pause menu's mask is fully transparent.
        Assert.Equal(Color.clear, Get<UISprite>("GameHUD/PauseMenuPanel/Mask").color);
        Program.Run("click GameHUD/ExitConfirmPanel/No");
        Assert.False(Find("GameHUD/ExitConfirmPanel").activeSelf);

        Program.Run("click GameHUD/PauseMenuPanel/Exit");
        Program.Run("click GameHUD/ExitConfirmPanel/Yes");
        // Yes loads level 0 and the HUD is destroyed.
        Assert.Equal(0, Application.loadedLevel);
        Assert.Null(Find("GameHUD"));
    }

    [Fact]
    public void SoftwareCursorShowsAndTakesTheCursorShapesWhenTheHardwareCursorIsOff()
    {
        GameState state = LevelBuilder.StartProfile("Elly");
        // The profile has the hardware cursor off before the scene loads.
        state.IsHardwareCursorEnabled = false;
        Start(state, "Basement", new[] { "FillScenes/Basement/Background | GenericSceneController", "FillScenes/Basement/Hook | BoxCollider, AddInventoryItem" }, new string[0]);

        Assert.False(Screen.showCursor);
        Assert.True(Find("/ForegroundCamera/Cursor").activeSelf);
        EngineDriver.Hover(Find("FillScenes/Basement/Hook"));
        // Hovering over an object with AddInventoryItem gives the hand shape, and hovering over
        // nothing gives the arrow. Both are compared as the enum cast to the sprite id.
        Assert.Equal((int)SoftwareCursorController.CursorType.Hand, Get<tk2dSprite>("/ForegroundCamera/Cursor").spriteId);
        EngineDriver.Hover(null);
        Assert.Equal((int)SoftwareCursorController.CursorType.Arrow, Get<tk2dSprite>("/ForegroundCamera/Cursor").spriteId);
    }
}
