/*
 * Tests of the title screen built by TitleScene.Build and driven through Program.Run text commands
 * such as "click path", "type path text" and "set path value". Saves and config.ini are written
 * before Start when a test needs them, and the results are read back through SaveGameManager, the
 * active GameManager state, Screen and the UI components. The tests cover the music, the
 * resolution from config.ini and profile creation, choice, deletion and scrolling. They also cover
 * Play for a new game, a started game and the demo, along with the options, exit and credits
 * panels.
 */
using System.IO;
using System.Threading;
using UnityEngine;
using Xunit;

// The title scene, built as the Player builds it and driven by the Player's commands.
public class TitleScreenTests : GameTest
{
    /// <summary>
    /// Builds the title scene and runs two frames before any command; saves or config.ini that a
    /// test relies on are written before this call.
    /// </summary>
    static void Start()
    {
        TitleScene.Build();
        EngineDriver.RunFrames(2);
    }

    /// <summary>
    /// Writes one save per name with a 20 ms pause after each. According to the profile list test,
    /// saves are listed by creation time, so the pauses keep the names in the order given.
    /// </summary>
    static void CreateProfiles(params string[] names)
    {
        var manager = new SaveGameManager();
        for (int i = 0; i < names.Length; i++)
        {
            manager.WriteState(new GameState { ProfileName = names[i] });
            Thread.Sleep(20);
        }
    }

    [Fact]
    public void StartRunsTheManagerAndPlaysTheTitleMusic()
    {
        Start();

        // The main theme is expected to be both playing and looping right after Start.
        Assert.True(Find("SoundEffects/MainTheme").GetComponent<AudioSource>().isPlaying);
        Assert.True(Find("SoundEffects/MainTheme").GetComponent<AudioSource>().loop);
    }

    [Fact]
    public void StartTakesTheWindowedResolutionOfConfigIni()
    {
        // config.ini uses one "key values" setting per line, separated by CRLF; with resolution
        // 1280 720 and fullscreen 0, the screen is expected to be 1280 wide and windowed.
        File.WriteAllText(SaveGameManager.GetSaveDirectory() + "config.ini", "resolution 1280 720\r\nfullscreen 0");
        Start();

        Assert.Equal(1280, Screen.width);
        Assert.False(Screen.fullScreen);
    }

    [Fact]
    public void NewProfileRefusesAnEmptyNameThenCreatesTheSave()
    {
        // With no saves, the name-entry panel is open on start.
        Start();
        Assert.True(Find("NameEntryPanel").activeSelf);

        // A type command with no text is refused: the panel stays open and no save is written for
        // the empty name.
        Program.Run("type NameEntryPanel/Input");
        Assert.True(Find("NameEntryPanel").activeSelf);
        Assert.False(File.Exists(SavePath("")));

        // A valid name closes the panel, writes Elly's save, makes it the current profile and
        // fills the first slot.
        Program.Run("type NameEntryPanel/Input Elly");
        Assert.False(Find("NameEntryPanel").activeSelf);
        Assert.True(File.Exists(SavePath("Elly")));
        Assert.Equal("Elly", GameManager.Instance.State.ProfileName);
        Assert.Equal("Elly", Find("ProfilePanel/ScrollView/Slot0/Label").GetComponent<UILabel>().text);
    }

    [Fact]
    public void ProfilesAreListedChosenAndDeleted()
    {
        Start();
        foreach (string name in new[] { "Ann", "Bob", "Cid" })
        {
            // Each profile is made by clicking New and typing the name, and the last one created,
            // Cid, becomes current. Ann, Bob and Cid fill slots 0 to 2 in creation order, the
            // default difficulty label reads "Easy" and slot 3 stays hidden.
            Program.Run("click ProfilePanel/New");
            Program.Run("type NameEntryPanel/Input " + name);
            Thread.Sleep(20); // the list is ordered by the saves' creation times
        }

        Assert.False(Find("NameEntryPanel").activeSelf);
        Assert.Equal("Cid", GameManager.Instance.State.ProfileName);
        Assert.Equal("Bob", Find("ProfilePanel/ScrollView/Slot1/Label").GetComponent<UILabel>().text);
        Assert.Equal("Easy", Find("ProfilePanel/ScrollView/Slot2/Difficulty").GetComponent<UILabel>().text);
        Assert.False(Find("ProfilePanel/ScrollView/Slot3").activeSelf);

        // Clicking a slot makes its profile current; its check is fully opaque while the others'
        // checks are transparent.
        Program.Run("click ProfilePanel/ScrollView/Slot0");
        Assert.Equal("Ann", GameManager.Instance.State.ProfileName);
        Assert.Equal(1f, Find("ProfilePanel/ScrollView/Slot0/Check").GetComponent<UISprite>().color.a);
        Assert.Equal(0f, Find("ProfilePanel/ScrollView/Slot2/Check").GetComponent<UISprite>().color.a);

        // Delete removes Ann's save, the current profile moves to Cid and the list shrinks to two,
        // so slot 2 is hidden.
        Program.Run("click ProfilePanel/Delete");
        Assert.False(File.Exists(SavePath("Ann")));
        Assert.Equal("Cid", GameManager.Instance.State.ProfileName);
        Assert.False(Find("ProfilePanel/ScrollView/Slot2").activeSelf);
    }

    [Fact]
    public void ProfileListScrollsOnlyWhenThereAreMoreThanFive()
    {
        // Seven profiles are more than the five the list holds, so ScrollDown moves the clip
        // offset 32 units a step. It stops after 7 − 5 = 2 steps, at -64, even on a third click.
        CreateProfiles("P0", "P1", "P2", "P3", "P4", "P5", "P6");
        Start();

        Program.Run("click ProfilePanel/ScrollDown");
        Assert.Equal(-32f, Find("ProfilePanel/ScrollView").GetComponent<UIPanel>().clipOffset.y);
        Program.Run("click ProfilePanel/ScrollDown");
        Program.Run("click ProfilePanel/ScrollDown");
        Assert.Equal(-64f, Find("ProfilePanel/ScrollView").GetComponent<UIPanel>().clipOffset.y);
        Program.Run("click ProfilePanel/ScrollUp");
        Assert.Equal(-64f, Find("ProfilePanel/ScrollView").GetComponent<UIPanel>().clipOffset.y);
    }

    [Fact]
    public void PlayAsksTheDifficultyForANewGameAndLoadsLevelOne()
    {
        // Elly's save has no difficulty chosen, so Play opens the difficulty panel; choosing Hard
        // loads level 1 and writes DifficultyLevel 2 to the save.
        CreateProfiles("Elly");
        Start();

        Program.Run("click PlayButton");
        Assert.True(Find("DifficultyPanel").activeSelf);
        Program.Run("click DifficultyPanel/Hard");

        Assert.Equal(1, Application.loadedLevel);
        Assert.Equal(2, new SaveGameManager().ReadState(SavePath("Elly")).DifficultyLevel);
    }

    [Fact]
    public void PlayGoesOnWithAStartedGameAndTheDemoStopsAfterLevelFour()
    {
        // A save with ActiveLevel 4 skips the difficulty panel, and Play is expected to load level
        // 3.
        var manager = new SaveGameManager();
        manager.WriteState(new GameState { ProfileName = "Elly", ActiveLevel = 4 });
        Start();
        Program.Run("click PlayButton");
        Assert.Equal(3, Application.loadedLevel);

        // A demo state with ActiveLevel 6 is set directly on the manager, and after one frame Play
        // is expected to have loaded level 1.
        GameManager.Instance.State = new GameState { ProfileName = "Demo", ActiveLevel = 6, IsDemoVersion = true };
        GameManager.Instance.Play();
        EngineDriver.RunFrames(1);
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void OptionsCancelRestoresTheVolumesAndApplyWritesConfigIni()
    {
        CreateProfiles("Elly");
        Start();

        Program.Run("click OptionsButton");
        Assert.True(Find("OptionsPanel").activeSelf);
        // The music slider starts at 1; ApplyAudioOptions changes the volumes while the panel is
        // open, and Cancel restores VolumeMusic to 1 and closes the panel.
        Assert.Equal(1f, Find("OptionsPanel/MusicVolumeSlider").GetComponent<UISlider>().value);
        GameManager.Instance.ApplyAudioOptions(0.5f, 0.5f, 0.2f);
        Program.Run("click OptionsPanel/Cancel");
        Assert.Equal(1f, GameManager.Instance.State.VolumeMusic);
        Assert.False(Find("OptionsPanel").activeSelf);

        Program.Run("click OptionsButton");
        // Unchecking the cursor option and setting music to 0.25, then clicking Apply, hides the
        // system cursor and shows the software one. It also writes config.ini and saves both
        // settings to Elly's profile.
        Program.Run("click OptionsPanel/CursorCheckbox");
        Program.Run("set OptionsPanel/MusicVolumeSlider 0.25");
        Program.Run("click OptionsPanel/Apply");

        Assert.False(Screen.showCursor);
        Assert.True(Find("ForegroundCamera/Cursor").activeSelf);
        Assert.True(File.Exists(SaveGameManager.GetSaveDirectory() + "config.ini"));
        GameState saved = new SaveGameManager().ReadState(SavePath("Elly"));
        Assert.False(saved.IsHardwareCursorEnabled);
        Assert.Equal(0.25f, saved.VolumeMusic);
    }

    [Fact]
    public void ExitAsksFirstThenQuits()
    {
        CreateProfiles("Elly");
        Start();

        // No closes the confirmation without quitting; only Yes sets EngineDriver.QuitRequested.
        Program.Run("click ExitButton");
        Program.Run("click ExitConfirmationDialog/No");
        Assert.False(Find("ExitConfirmationDialog").activeSelf);
        Assert.False(EngineDriver.QuitRequested);

        Program.Run("click ExitButton");
        Program.Run("click ExitConfirmationDialog/Yes");
        Assert.True(EngineDriver.QuitRequested);
    }

    [Fact]
    public void CreditsOpenScrollAndClose()
    {
        CreateProfiles("Elly");
        Start();

        Program.Run("click CreditsButton");
        Assert.True(Find("CreditsPanel").activeSelf);
        // After 10 s the credits are expected to have scrolled above y = 0; Close hides the panel
        // and leaves the extras room's navigation active.
        EngineDriver.RunSeconds(10f);
        Assert.True(Find("CreditsPanel/Credits").transform.localPosition.y > 0f);

        Program.Run("click CreditsPanel/Close");
        Assert.False(Find("CreditsPanel").activeSelf);
        Assert.True(Find("ExtrasRoom/Nav").activeSelf);
    }
}
