/*
 * Tests of the Yacht dice game opened from the title screen's extras room. Play goes through
 * Program.Run clicks, and YachtSceneController is also driven directly to hold chosen faces and
 * compute category scores. Face and ShownTotal read the dice and the scrolled score digits back
 * from the scene objects. The tests cover rolling, holding and handing dice back, and the scores
 * for each region. They also cover the final total, the saved high score, the achievement text and
 * the refusals of a fourth roll, of an early score and of a second score in one region.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The Yacht dice game on the extras room's games wall, opened and played with the Player's commands.
public class YachtTests : GameTest
{
    /// <summary>
    /// Looked up again on each access, so it always reflects the currently open YachtGame.
    /// </summary>
    static YachtSceneController Scene
    {
        get { return Find("YachtGame/Background").GetComponent<YachtSceneController>(); }
    }

    static void OpenYacht(GameState profile)
    {
        // The profile is written as a save before the title scene is built, then the extras room
        // and the games wall are clicked through to open Yacht.
        new SaveGameManager().WriteState(profile);
        TitleScene.Build();
        EngineDriver.RunFrames(2);
        Program.Run("click ExtrasButton");
        Program.Run("click ExtrasRoom/ToGames");
        Program.Run("click ExtrasRoomGames/Yacht");
    }

    static void Roll()
    {
        // One second lets the rolling dice settle before their faces are read.
        Program.Run("click YachtGame/RollButton");
        EngineDriver.RunSeconds(1f);
    }

    // The face a die shows, 0 when none (rolling, or held)
    static int Face(int die)
    {
        // Checks faces 1 to 6 in order and returns the first whose object is active.
        return Enumerable.Range(1, 6).FirstOrDefault(face => Find("YachtGame/Die" + die + "/Face" + face).activeSelf);
    }

    // Holds five dice of these faces, as clicking rolled dice hands them on, then writes them in the region
    static void Score(int region, params int[] faces)
    {
        // HoldDie is called directly with each face and a third argument of 0, skipping any roll,
        // so faces needs at least five values; then the ScoreButton and the numbered region are
        // clicked.
        for (int i = 0; i < 5; i++)
            Scene.HoldDie(Find("YachtGame/Die" + i).GetComponent<YachtDieController>(), faces[i], 0);
        Program.Run("click YachtGame/ScoreButton");
        Program.Run("click YachtGame/Region" + region);
    }

    // The total's digits, read where they were scrolled to (22 units a digit); a hidden digit is 0
    static int ShownTotal()
    {
        // The digits are folded from hundreds to ones. For example, digits at y = 22, 66 and 0
        // give ((0·10 + 1)·10 + 3)·10 + 0 = 130.
        return new[] { "Hundreds", "Tens", "Ones" }.Select(d => Find("YachtGame/Total/" + d))
            .Aggregate(0, (sum, digit) => sum * 10 + (digit.GetComponent<tk2dClippedSprite>().color.a == 0f ? 0 : Mathf.RoundToInt(digit.transform.localPosition.y / 22f)));
    }

    static string Dialog()
    {
        // Reads the line the title camera's dialog panel shows for refused actions.
        return Find("TitleScreenCamera/DialogPanel/DialogText").GetComponent<UILabel>().text;
    }

    [Fact]
    public void RollHoldScoreToTheEndAndKeepTheBeatenHighScore()
    {
        // The profile already holds a beaten high score of 200, and its entry in the high-score
        // list starts hidden.
        OpenYacht(new GameState { ProfileName = "Elly", YachtHighScore = 200, IsYachtGameBeaten = true });
        Assert.False(Find("YachtGame/HighScores/Elly").activeSelf);

        Roll();
        int kept = Face(0);
        Assert.All(Enumerable.Range(0, 5), die => Assert.InRange(Face(die), 1, 6));
        // After two clicks on Die0, the Held1 slot is still empty. Clicking Die1 and then Held1
        // hands that die back, and a click on Die1 during the next roll is ignored.
        Program.Run("click YachtGame/Die0");
        Program.Run("click YachtGame/Die0");
        Assert.False(Find("YachtGame/Held1").activeSelf);
        Program.Run("click YachtGame/Die1");
        Program.Run("click YachtGame/Held1");
        Assert.False(Find("YachtGame/Held1").activeSelf);
        Program.Run("click YachtGame/RollButton");
        Program.Run("click YachtGame/Die1"); // still rolling: not held
        Assert.False(Find("YachtGame/Held1").activeSelf);
        EngineDriver.RunSeconds(1f);
        // Die0 stayed held through the second roll, so it shows no face and its first value, kept,
        // still counts.
        Assert.Equal(0, Face(0));
        int rolled = Enumerable.Range(1, 4).Sum(Face);
        for (int die = 1; die < 5; die++)
            Program.Run("click YachtGame/Die" + die);
        Program.Run("click YachtGame/ScoreButton");
        Program.Run("click YachtGame/Region6");
        // Region 6 adds all five dice, so its score is kept plus the four faces just rolled.
        Assert.Equal(kept + rolled, Scene.GetScoreByRegion(6));

        for (int n = 1; n <= 6; n++)
            Score(n - 1, n, n, n, n, n);
        Assert.Equal(kept + rolled + 105 + 35, ShownTotal());
        // The lower regions get 30 and 30 from five sixes, 25 for 2,2,3,3,3, 30 for 1,2,3,4,6, 40
        // for 2 to 6 and 50 for five fours, adding up to the 205 used below.
        Score(7, 6, 6, 6, 6, 6);
        Score(8, 6, 6, 6, 6, 6);
        Score(9, 2, 2, 3, 3, 3);
        Score(10, 1, 2, 3, 4, 6);
        Score(11, 2, 3, 4, 5, 6);
        Score(12, 4, 4, 4, 4, 4);
        EngineDriver.RunFrames(2);

        int total = kept + rolled + 105 + 35 + 205;
        Assert.Equal(total, ShownTotal());
        // Once every region is filled, the roll button is disabled, the total is saved as the new
        // high score over 200, the entry is expected at y = 55 and the achievement text is shown.
        Assert.False(Find("YachtGame/RollButton").GetComponent<YachtRollButtonController>().enabled);
        Assert.Equal(total, new SaveGameManager().ReadState(SavePath("Elly")).YachtHighScore);
        Assert.Equal(55f, Find("YachtGame/HighScores/Elly").transform.localPosition.y);
        Assert.Equal("Scored 260 or more in Yacht", Find("AchievementPanel/Description").GetComponent<UILabel>().text);

        // Close leaves the game and returns to the games wall.
        Program.Run("click YachtGame/Close");
        Assert.True(Find("ExtrasRoomGames").activeSelf);
        Assert.False(Find("YachtGame").activeSelf);
    }

    /// <summary>
    /// Each row gives the region, the expected score and five faces. Region 0 counts the ones in
    /// 1,1,2,3,1 as 3, and region 7 gives 16 for 3,3,3,2,5 but 0 when no three faces match. Region
    /// 9 gives 0 for five threes, and region 10 gives 30 for 6,3,5,4,6, which holds 3,4,5,6.
    /// </summary>
    [Theory]
    [InlineData(0, 3, 1, 1, 2, 3, 1)]
    [InlineData(5, 18, 6, 6, 1, 6, 2)]
    [InlineData(6, 15, 1, 2, 3, 4, 5)]
    [InlineData(7, 16, 3, 3, 3, 2, 5)]
    [InlineData(7, 0, 3, 3, 2, 2, 5)]
    [InlineData(8, 21, 5, 5, 5, 5, 1)]
    [InlineData(8, 0, 5, 5, 5, 2, 1)]
    [InlineData(9, 25, 2, 3, 2, 3, 3)]
    [InlineData(9, 0, 3, 3, 3, 3, 3)]
    [InlineData(10, 30, 1, 1, 2, 3, 4)]
    [InlineData(10, 30, 6, 3, 5, 4, 6)]
    [InlineData(10, 0, 1, 2, 3, 5, 6)]
    [InlineData(11, 40, 6, 5, 4, 3, 2)]
    [InlineData(11, 0, 1, 2, 3, 4, 6)]
    [InlineData(12, 50, 4, 4, 4, 4, 4)]
    [InlineData(12, 0, 4, 4, 4, 4, 5)]
    public void CategoryScores(int region, int expected, params int[] faces)
    {
        // A fresh profile is opened and the faces are held directly; the score is computed without
        // clicking any region.
        OpenYacht(new GameState { ProfileName = "Elly" });
        for (int i = 0; i < 5; i++)
            Scene.HoldDie(Find("YachtGame/Die" + i).GetComponent<YachtDieController>(), faces[i], 0);

        Assert.Equal(expected, Scene.CalculateScoreByRegion(region));
    }

    [Fact]
    public void RefusesAFourthRollScoringBeforeFiveAreHeldAndACategoryTwice()
    {
        OpenYacht(new GameState { ProfileName = "Elly" });
        // After three rolls a fourth is refused, leaving every face unchanged and showing the
        // message to score first.
        Roll();
        Roll();
        Roll();
        int[] faces = Enumerable.Range(0, 5).Select(Face).ToArray();
        Roll();
        Assert.Equal(faces, Enumerable.Range(0, 5).Select(Face));
        Assert.Equal("I need to score before I can roll the dice again.", Dialog());

        // With only Die0 held, ScoreButton does not enter scoring and asks for all five dice.
        Program.Run("click YachtGame/Die0");
        Program.Run("click YachtGame/ScoreButton");
        Assert.False(Scene.IsScoring);
        Assert.Equal("I need to hold all 5 dice before I can score.", Dialog());

        for (int die = 1; die < 5; die++)
            Program.Run("click YachtGame/Die" + die);
        Program.Run("click YachtGame/ScoreButton");
        // Region 6 is filled with the rolled faces; scoring five sixes into it again leaves
        // scoring open and its score still at the rolled sum.
        Program.Run("click YachtGame/Region6");
        Score(6, 6, 6, 6, 6, 6);
        Assert.True(Scene.IsScoring);
        Assert.Equal(faces.Sum(), Scene.GetScoreByRegion(6));
    }
}
