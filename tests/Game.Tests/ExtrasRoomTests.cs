/*
 * Each test saves a profile, builds the title scene as the Player does and runs two frames. It
 * then clicks through the extras room's panels and checks which objects are active and which
 * sounds are playing.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The extras room, entered from the title scene as the Player builds it and driven by the Player's commands.
public class ExtrasRoomTests : GameTest
{
    /// <summary>
    /// The profile is written before the title scene is built, and the two frames let the scene
    /// settle before any click.
    /// </summary>
    static void Start(GameState profile)
    {
        new SaveGameManager().WriteState(profile);
        TitleScene.Build();
        EngineDriver.RunFrames(2);
    }

    /// <summary>
    /// Sound effects are found as children of the SoundEffects object by name.
    /// </summary>
    static bool Playing(string sound)
    {
        return Find("SoundEffects/" + sound).GetComponent<AudioSource>().isPlaying;
    }

    [Fact]
    public void WallsMusicAndTheTrophiesTheProfileEarned()
    {
        var profile = new GameState { ProfileName = "Elly", StartedIntroduction = true, StartedChapter1 = true, PuzzlesCompleted = 10,
            IsGameComplete = true, CompletedTime = TimeSpan.FromHours(5.5) };
        // The first five keys in the dictionary's order are marked found.
        foreach (string coin in profile.OCoins.Keys.Take(5).ToList())
            profile.OCoins[coin] = true;
        Start(profile);

        Program.Run("click ExtrasButton");
        Assert.False(Find("TitleScreen").activeSelf);
        Assert.False(Playing("MainTheme"));

        Program.Run("click ExtrasRoom/ToMusic");
        Assert.False(Find("ExtrasRoom").activeSelf);
        // Track2 is unlocked for this profile while Track3 stays hidden.
        Assert.True(Find("ExtrasRoomMusic/Track2").activeInHierarchy);
        Assert.False(Find("ExtrasRoomMusic/Track3").activeSelf);
        Program.Run("click ExtrasRoomMusic/Track1");
        Program.Run("click ExtrasRoomMusic/Track2");
        // Clicking a second track stops the first.
        Assert.False(Playing("Track1"));
        Assert.True(Playing("Track2"));

        Program.Run("click ExtrasRoomMusic/ToExtras");
        Program.Run("click ExtrasRoom/ToTrophyCase");
        // Builds the names B1 to B5, S1 to S5, G1 to G5 and C1 to C5. A trophy counts as earned
        // when its P object is active in the hierarchy and its S object is not active itself.
        string[] earned = (from metal in "BSGC" from i in Enumerable.Range(1, 5) select "" + metal + i)
            .Where(t => Find("ExtrasRoomTrophyCase/" + t + "P").activeInHierarchy && !Find("ExtrasRoomTrophyCase/" + t + "S").activeSelf).ToArray();
        Assert.Equal(new[] { "B1", "B2", "B3", "S1", "S3" }, earned);

        Program.Run("click ExtrasRoomTrophyCase/ToExtras");
        // Leaving to the title restores the profile panel and swaps the room's track back to the
        // main theme.
        Program.Run("click ExtrasRoom/ToTitleScreen");
        Assert.True(Find("ProfilePanel").activeSelf);
        Assert.False(Find("ExtrasRoom").activeSelf);
        Assert.False(Playing("Track2"));
        Assert.True(Playing("MainTheme"));
    }

    // The right wall's trophy shows only for a finished game
    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void FinishedGameTrophy(bool finished)
    {
        Start(new GameState { ProfileName = "Elly", IsGameComplete = finished });

        Program.Run("click ExtrasButton");
        Program.Run("click ExtrasRoom/ToRightWall");
        // Clicking the trophy shows its dialog text only for a finished game; otherwise the label
        // stays empty.
        Program.Run("click ExtrasRoomRightWall/TrophyP");
        Assert.Equal(finished, Find("ExtrasRoomRightWall/TrophyP").activeInHierarchy);
        Assert.Equal(finished ? "The trophy for finishing the game." : "", Find("TitleScreenCamera/DialogPanel/DialogText").GetComponent<UILabel>().text);
    }
}
