/*
 * Each test builds an intro cutscene scene with a movie, a mask and a destination, plus a basement
 * scene whose door is an alpha video that opens onto an inactive object. It starts the profile on
 * the intro at level 3 and then runs engine seconds. The checks cover the HUD's movie frame panel,
 * the mask, whether input is allowed, the active scene and the script label.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// Cutscenes played through the movie frame, to their destination or the next level, skipped; an alpha video.
public class CutSceneTests : GameTest
{
    const string Intro = "FillScenes/Intro";

    /// <summary>
    /// ActiveScenePath takes the root form with a leading slash. The IsLevelEnding line receives
    /// the bool's string, "True" or "False". Door and Opened start inactive.
    /// </summary>
    static AVProCutSceneController StartCutScene(bool isLevelEnding)
    {
        LevelBuilder.StartProfile("Elly").ActiveScenePath = "/" + Intro;
        GameManager.Instance.State.ActiveLevel = 3;
        LevelBuilder.Build(new[] {
            Intro + " | HOScene",
            Intro + "/Background | GenericCutSceneController, AVProCutSceneController, AVProWindowsMediaMovie",
            Intro + "/Mask",
            "FillScenes/Basement | HOScene",
            "FillScenes/Basement/Background | GenericSceneController",
            "FillScenes/Basement/Door | MeshRenderer, AlphaVideoObject, AVProWindowsMediaMovie | inactive",
            "FillScenes/Basement/Open | HOAnimationAlphaVideo",
            "FillScenes/Basement/Opened | | inactive",
        }, new[] {
            Intro + ":HOScene.TypeOfScene = CutScene",
            Intro + ":HOScene.IsSkippable = true",
            Intro + ":HOScene.IsLevelEnding = " + isLevelEnding,
            Intro + "/Background:AVProCutSceneController.CutScene = " + Intro + "/Background",
            Intro + "/Background:AVProCutSceneController.CutSceneMask = " + Intro + "/Mask",
            Intro + "/Background:AVProCutSceneController.DestinationScene = FillScenes/Basement",
            "FillScenes/Basement/Open:HOAnimationAlphaVideo.video = FillScenes/Basement/Door",
            "FillScenes/Basement/Open:HOAnimationAlphaVideo.objectsToEnableAfterVideo = FillScenes/Basement/Opened",
        }, new string[0]);
        // Both script lists are attached after the build, so the cutscene and the door each carry
        // one line.
        AVProCutSceneController cutScene = Find(Intro + "/Background").GetComponent<AVProCutSceneController>();
        cutScene.ScriptElements = Script("Elly: Where am I?");
        Find("FillScenes/Basement/Door").GetComponent<AlphaVideoObject>().ScriptElements = Script("Henry: Open it!");
        return cutScene;
    }

    /// <summary>
    /// One line shown from offset 0 for 2 seconds.
    /// </summary>
    static List<MovieFrameController.ScriptElement> Script(string text)
    {
        return new List<MovieFrameController.ScriptElement> { new MovieFrameController.ScriptElement { TimeOffset = 0f, Duration = 2f, Text = text } };
    }

    /// <summary>
    /// Looked up again on every read rather than cached.
    /// </summary>
    static UILabel ScriptLabel { get { return Find(LevelBuilder.Hud + "/MovieFramePanel/Script").GetComponent<UILabel>(); } }

    [Fact]
    public void ACutScenePlaysItsMovieAndScriptInTheFrameThenGoesToItsDestination()
    {
        StartCutScene(false);
        // One second in, the frame and the mask are up and HUD input is blocked.
        EngineDriver.RunSeconds(1f);
        Assert.True(Find(LevelBuilder.Hud + "/MovieFramePanel").activeSelf);
        Assert.True(Find(Intro + "/Mask").activeSelf);
        Assert.False(GameManager.Instance.HUD.IsInputAllowed());

        // By two seconds the basement is already the active scene, the intro is inactive and its
        // movie instance is gone, while the script line still shows in the frame.
        EngineDriver.RunSeconds(1f);
        Assert.Equal("Elly: Where am I?", ScriptLabel.text);
        Assert.Same(Find("FillScenes/Basement"), GameManager.Instance.State.ActiveScene);
        Assert.False(Find(Intro).activeSelf);
        Assert.Null(Find(Intro + "/Background").GetComponent<AVProWindowsMediaMovie>().MovieInstance);

        // At 5.5 seconds the label has faded to clear, the frame is closed and input is allowed
        // again.
        EngineDriver.RunSeconds(3.5f);
        Assert.Equal(Color.clear, ScriptLabel.color);
        Assert.False(Find(LevelBuilder.Hud + "/MovieFramePanel").activeSelf);
        Assert.True(GameManager.Instance.HUD.IsInputAllowed());
    }

    [Fact]
    public void SkippingEndsTheCutSceneBeforeItsMovie()
    {
        StartCutScene(false);
        EngineDriver.RunSeconds(0.5f);
        // Advancing the movie frame at half a second acts as the skip, and the destination becomes
        // active at once.
        GameManager.Instance.HUD.MovieFramePanel.GetComponent<MovieFrameController>().Advance();
        Assert.Same(Find("FillScenes/Basement"), GameManager.Instance.State.ActiveScene);

        EngineDriver.RunSeconds(3.5f);
        // After a skip the label is left empty rather than faded.
        Assert.Equal("", ScriptLabel.text);
        Assert.False(Find(LevelBuilder.Hud + "/MovieFramePanel").activeSelf);
        Assert.True(GameManager.Instance.HUD.IsInputAllowed());
    }

    [Fact]
    public void AChaptersEndingCutSceneLoadsTheNextLevel()
    {
        StartCutScene(true);
        GameState state = GameManager.Instance.State;
        // Three seconds is enough for a level-ending cutscene to move level 3 to 4, load scene 4
        // and write Elly's save file.
        EngineDriver.RunSeconds(3f);
        Assert.Equal(4, state.ActiveLevel);
        Assert.Equal(4, Application.loadedLevel);
        Assert.True(System.IO.File.Exists(SavePath("Elly")));
    }

    [Fact]
    public void AnAlphaVideoPlaysInTheFrameAndEndsItsAnimation()
    {
        StartCutScene(false);
        // Six seconds runs past the point where, as the first test shows, the intro's frame has
        // already closed, so the alpha video starts from a quiet HUD.
        EngineDriver.RunSeconds(6f);
        bool ended = false;
        HOAnimationAlphaVideo open = Find("FillScenes/Basement/Open").GetComponent<HOAnimationAlphaVideo>();
        // The flag records the completion callback firing.
        open.AnimationCompleted = () => ended = true;
        open.Animate();
        // Within 1.6 seconds the animation completes, the door's own script line is shown, the
        // door is hidden and Opened is enabled.
        EngineDriver.RunSeconds(1.6f);
        Assert.True(ended);
        Assert.Equal("Henry: Open it!", ScriptLabel.text);
        Assert.False(Find("FillScenes/Basement/Door").activeSelf);
        Assert.True(Find("FillScenes/Basement/Opened").activeSelf);

        EngineDriver.RunSeconds(3.5f);
        Assert.False(Find(LevelBuilder.Hud + "/MovieFramePanel").activeSelf);
        Assert.True(GameManager.Instance.HUD.IsInputAllowed());
    }
}
