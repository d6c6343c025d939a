/*
 * Drives play between two rooms and an embedded cabinet close-up: arrows with tooltips and fades,
 * the close-up's buttons and backdrop, NavigateToScene on a state flag, and a directional arrow's
 * hover and click. StartIn builds the rooms for a given saved scene and waits out the start fade,
 * so each test begins with input allowed. Rooms and RoomFields are internal, so other test classes
 * in the assembly can use them. Hovers and clicks go through EngineDriver, and time passes only
 * through its RunFrames, RunSeconds and Step calls.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Navigation between the level's scenes, and an embedded close-up.
public class NavigationTests : GameTest
{
    // Two rooms, the basement's arrow to the bathroom, and the bathroom's cabinet close-up with its panel
    internal static readonly string[] Rooms =
    {
        "FillScenes/Basement | HOScene",
        "FillScenes/Basement/Background | GenericSceneController",
        "FillScenes/Basement/ToBathroom | BoxCollider, NavigationController",
        "FillScenes/Bathroom | HOScene",
        "FillScenes/Bathroom/Background | GenericSceneController",
        "FillScenes/Bathroom/ToCabinet | BoxCollider, NavigationController",
        "EmbedScenes/Cabinet | HOScene",
        "EmbedScenes/Cabinet/Background | GenericSceneController",
        "EmbedScenes/Cabinet/EmbedPanel | EmbedScenePanelController",
        "EmbedScenes/Cabinet/EmbedPanel/Backdrop | BoxCollider, EmbedBackdropController",
        "EmbedScenes/Cabinet/EmbedPanel/Close | BoxCollider, EmbedCloseButtonController",
        "EmbedScenes/Cabinet/EmbedPanel/Help | BoxCollider, EmbedHelpButtonController",
        "EmbedScenes/Cabinet/EmbedPanel/Skip | BoxCollider, EmbedSkipButtonController",
        "SoundEffects/BasementMusic | AudioSource",
    };

    /// <summary>
    /// The cabinet is an embed whose ParentScene is the bathroom, and closing it returns there.
    /// BasementMusic is wired as the basement background's music.
    /// </summary>
    internal static readonly string[] RoomFields =
    {
        "FillScenes/Basement:HOScene.SceneName = Basement",
        "FillScenes/Basement/Background:GenericSceneController.BackgroundMusic = SoundEffects/BasementMusic",
        "FillScenes/Basement/ToBathroom:NavigationController.DestinationScene = FillScenes/Bathroom",
        "FillScenes/Basement/ToBathroom:NavigationController.TransitionType = Fade",
        "FillScenes/Bathroom:HOScene.SceneName = Bathroom",
        "FillScenes/Bathroom/ToCabinet:NavigationController.DestinationScene = EmbedScenes/Cabinet",
        "EmbedScenes/Cabinet:HOScene.SceneName = Medicine Cabinet",
        "EmbedScenes/Cabinet:HOScene.TypeOfScene = Embed",
        "EmbedScenes/Cabinet:HOScene.ParentScene = FillScenes/Bathroom",
    };

    // The level started in one of the rooms, with the test's own objects and fields
    internal static HOScene StartIn(string scenePath, string[] objects = null, params string[] fields)
    {
        // The saved scene decides which room the level starts in.
        LevelBuilder.StartProfile("Elly").ActiveScenePath = scenePath;
        // Builds the rooms, the nine button sprites from Parts and the test's objects, with the
        // test's fields after RoomFields; a null objects adds nothing.
        LevelBuilder.Build(Rooms.Concat(Parts("Close", "Help", "Skip")).Concat(objects ?? new string[0]), RoomFields.Concat(fields), new string[0]);
        // 2.5 seconds covers the start fade, so input is allowed when the test begins.
        EngineDriver.RunSeconds(2.5f);
        // The HOScene of the scene the level started in.
        return GameManager.Instance.State.ActiveScene.GetComponent<HOScene>();
    }

    // The embed buttons' idle, hover and click sprites
    static System.Collections.Generic.IEnumerable<string> Parts(params string[] buttons)
    {
        // Parts("Close") yields CloseIdle, CloseHover and CloseClick, each a tk2dSprite child of
        // the Close button; three buttons give nine lines.
        foreach (string b in buttons)
            foreach (string state in new[] { "Idle", "Hover", "Click" })
                yield return "EmbedScenes/Cabinet/EmbedPanel/" + b + "/" + b + state + " | tk2dSprite";
    }

    [Fact]
    public void ClickingAnArrowShowsItsTooltipThenFadesToTheNextRoomAndSaves()
    {
        StartIn("/FillScenes/Basement");
        // The music comes from the Background's BackgroundMusic field in RoomFields.
        Assert.True(GameManager.Instance.HUD.SoundEffects.IsPlaying("BasementMusic"));

        UILabel tooltip = Find(LevelBuilder.Hud + "/NavTooltipPanel/Label").GetComponent<UILabel>();
        // A second of hovering shows the destination's name in opaque white; a second after the
        // hover ends, the label is fully transparent.
        EngineDriver.Hover(Find("FillScenes/Basement/ToBathroom"));
        EngineDriver.RunSeconds(1f);
        Assert.Equal("Bathroom", tooltip.text);
        Assert.Equal(Color.white, tooltip.color);
        EngineDriver.Hover(null);
        EngineDriver.RunSeconds(1f);
        Assert.Equal(0f, tooltip.color.a);

        // The click starts the transition at once and blocks input. One second in, the alpha is
        // between its ends and the basement is still shown.
        EngineDriver.Click(Find("FillScenes/Basement/ToBathroom"));
        TransitionCameraController transition = Find("TransitionCamera").GetComponent<TransitionCameraController>();
        Assert.True(transition.IsTransitioning);
        Assert.False(GameManager.Instance.HUD.IsInputAllowed());
        EngineDriver.RunSeconds(1f);
        Assert.InRange(transition.Alpha, 0.1f, 0.9f);
        Assert.True(Find("FillScenes/Basement").activeSelf);

        // About two seconds after the click, the fade is done, the bathroom is active, input is
        // back and the profile's save file exists.
        EngineDriver.RunSeconds(1.1f);
        Assert.False(transition.IsTransitioning);
        Assert.Equal(1f, transition.Alpha);
        Assert.False(Find("FillScenes/Basement").activeSelf);
        Assert.Same(Find("FillScenes/Bathroom"), GameManager.Instance.State.ActiveScene);
        Assert.True(GameManager.Instance.HUD.IsInputAllowed());
        Assert.True(System.IO.File.Exists(SavePath("Elly")));
    }

    [Fact]
    public void AnEmbeddedCloseUpOpensFromItsRoomAndClosesThroughItsButtons()
    {
        StartIn("/FillScenes/Bathroom");
        EngineDriver.MousePosition = new Vector3(612, 484, 0);
        EngineDriver.Click(Find("FillScenes/Bathroom/ToCabinet"));
        // After 0.6 seconds the close-up is open at full scale, the fill camera is blurred and the
        // bathroom stays active behind it.
        EngineDriver.RunSeconds(0.6f);
        GameObject cabinet = Find("EmbedScenes/Cabinet");
        Assert.Same(cabinet, GameManager.Instance.State.ActiveScene);
        Assert.Equal(Vector3.one, cabinet.transform.localScale);
        Assert.True(Find("FillCamera").GetComponent<BlurEffect>().enabled);
        Assert.True(Find("FillScenes/Bathroom").activeSelf);

        EngineDriver.Hover(Find("EmbedScenes/Cabinet/EmbedPanel/Help"));
        // HelpHover is one of the sprites Parts added.
        Assert.True(Find("EmbedScenes/Cabinet/EmbedPanel/Help/HelpHover").activeSelf);
        // Clicking Skip here puts this line into the HUD dialog.
        EngineDriver.Click(Find("EmbedScenes/Cabinet/EmbedPanel/Skip"));
        EngineDriver.RunSeconds(0.6f);
        Assert.Equal("My intuition is currently tapped.  I may need to give it more time.", Find(LevelBuilder.Hud + "/DialogPanel/DialogText").GetComponent<UILabel>().text);

        // Close returns to the bathroom, hides the cabinet and turns the blur off.
        EngineDriver.Click(Find("EmbedScenes/Cabinet/EmbedPanel/Close"));
        EngineDriver.RunSeconds(0.6f);
        Assert.Same(Find("FillScenes/Bathroom"), GameManager.Instance.State.ActiveScene);
        Assert.False(cabinet.activeSelf);
        Assert.False(Find("FillCamera").GetComponent<BlurEffect>().enabled);

        EngineDriver.Click(Find("FillScenes/Bathroom/ToCabinet"));
        EngineDriver.RunSeconds(0.6f);
        // The backdrop also closes the reopened close-up, and input is allowed afterwards.
        EngineDriver.Click(Find("EmbedScenes/Cabinet/EmbedPanel/Backdrop"));
        EngineDriver.RunSeconds(0.6f);
        Assert.False(cabinet.activeSelf);
        Assert.True(GameManager.Instance.HUD.IsInputAllowed());
    }

    [Fact]
    public void NavigateToSceneGoesWhenItsStateTurnsTrueButNotWhileInputIsBlocked()
    {
        HOScene basement = StartIn("/FillScenes/Basement", new[] { "FillScenes/Basement/Watcher | NavigateToScene" },
            "FillScenes/Basement/Watcher:NavigateToScene.destination = FillScenes/Bathroom",
            "FillScenes/Basement/Watcher:NavigateToScene.stateToCheck = IsIntroductionBasementPushCrateComplete");

        // With input blocked, the flag turning true causes no navigation within a second.
        GameManager.Instance.HUD.BlockInput();
        GameManager.Instance.State.IsIntroductionBasementPushCrateComplete = true;
        EngineDriver.RunSeconds(1f);
        Assert.Same(basement.gameObject, GameManager.Instance.State.ActiveScene);

        // Once input is allowed, a single frame is enough to reach the destination.
        GameManager.Instance.HUD.AllowInput();
        EngineDriver.RunFrames(1);
        Assert.Same(Find("FillScenes/Bathroom"), GameManager.Instance.State.ActiveScene);
    }

    [Fact]
    public void DirectionalArrowReportsHoverAndClickOnce()
    {
        StartIn("/FillScenes/Basement", new[] { "FillScenes/Basement/Left | BoxCollider, DirectionalArrowController" });
        DirectionalArrowController arrow = Find("FillScenes/Basement/Left").GetComponent<DirectionalArrowController>();
        EngineDriver.Click(arrow.gameObject);
        // One Step after the click, the arrow reports the mouse over it. CheckClicked returns true
        // only the first time and false after that.
        EngineDriver.Step();
        Assert.True(arrow.IsMouseOver);
        Assert.True(arrow.CheckClicked());
        Assert.False(arrow.CheckClicked());
        // Two frames after the hover ends, IsMouseOver is false.
        EngineDriver.Hover(null);
        EngineDriver.RunFrames(2);
        Assert.False(arrow.IsMouseOver);
    }
}
