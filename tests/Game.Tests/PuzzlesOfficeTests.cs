/*
 * Tests both sides of the desk puzzle. StartDesk builds each side from name strings: five joints,
 * eight segments between them and a spare bracelet, with the bracelet in the first inventory slot.
 * Draw uses the bracelet on the first joint of a drawing and clicks each next joint, laying a link
 * for each pair. The tests check that the house drawing opens either side and gives the bracelet
 * back, and that a dead-end drawing or one used on the other side resets the joints. They also
 * check that skipping works with or without the house and Z drawings used.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// Henry's office desk, left and right: the bracelet laid on the carved figure, link by link, each side a drawing
// not used on the other.
public class PuzzlesOfficeTests : PuzzleCloseUpTest
{
    /// <summary>
    /// One segment per pair of joints that can be linked; each name gives its two joint numbers,
    /// the lower first.
    /// </summary>
    static readonly string[] Segments = { "1to2", "1to5", "2to3", "2to4", "2to5", "3to4", "3to5", "4to5" };
    /// <summary>
    /// The house drawing: its eight consecutive pairs, 4-5, 5-1, 1-2, 2-5, 5-3, 3-2, 2-4 and 4-3,
    /// use each of the eight segments once.
    /// </summary>
    static readonly int[] House = { 4, 5, 1, 2, 5, 3, 2, 4, 3 };

    string Desk(string side)
    {
        return "EmbedScenes/HenrysOfficeDeskPuzzle" + side;
    }

    void StartDesk(string side)
    {
        string desk = Desk(side), type = "HenrysOfficeDeskPuzzle" + side;
        State.ItemsInInventoryArray[0] = HUDController.InventoryItem.Bracelet;
        var objects = new List<string> { desk + "/Background | " + type + "SceneController", desk + "/UnusedBracelet | tk2dSprite, " + type + "UnusedBraceletController" };
        objects.AddRange(Lines(5, i => desk + "/Joint" + (i + 1) + " | BoxCollider, tk2dSprite, " + type + "JointController"));
        objects.AddRange(Segments.Select(s => desk + "/Segment" + s));
        // Each segment gets three tick sprites, named 0, 4 and 8.
        objects.AddRange(Segments.SelectMany(s => new[] { "0", "4", "8" }.Select(t => desk + "/Segment" + s + "/" + t + "Ticks | tk2dSprite")));
        objects.AddRange(Lines(5, i => desk + "/UnusedBracelet/Segment" + (i + 1) + " | tk2dSprite"));
        objects.AddRange(Lines(6, i => desk + "/UnusedBracelet/Joint" + (i + 1) + " | tk2dSprite"));
        var fields = new List<string> { desk + ":HOScene.IsPuzzle = true", desk + ":HOScene.IsSkippable = true",
            desk + "/Background:" + type + "SceneController.Bracelet = " + desk + "/UnusedBracelet" };
        fields.AddRange(Segments.Select(s => desk + "/Background:" + type + "SceneController.Segment" + s + " = " + desk + "/Segment" + s));
        fields.AddRange(Lines(5, i => desk + "/Joint" + (i + 1) + ":" + type + "JointController.JointID = " + (i + 1)));
        fields.AddRange(Lines(5, i => desk + "/UnusedBracelet:" + type + "UnusedBraceletController.Segment" + (i + 1) + " = " + desk + "/UnusedBracelet/Segment" + (i + 1)));
        fields.AddRange(Lines(6, i => desk + "/UnusedBracelet:" + type + "UnusedBraceletController.Joint" + (i + 1) + " = " + desk + "/UnusedBracelet/Joint" + (i + 1)));
        StartPuzzle(desk, objects, fields, "HenrysOfficeDeskPuzzle_PlaceLink", "HenrysOfficeDeskPuzzle_Unlock");
    }

    // The bracelet on the first joint, then a click on each next joint of the drawing
    void Draw(string side, int[] joints)
    {
        // UseItem starts the drawing at the first joint; the clicks lay one link each with no wait
        // between them, and the 1 s wait comes after the last.
        UseItem(HUDController.InventoryItem.Bracelet, Find(Desk(side) + "/Joint" + joints[0]));
        foreach (int joint in joints.Skip(1))
            EngineDriver.Click(Find(Desk(side) + "/Joint" + joint));
        EngineDriver.RunSeconds(1f);
    }

    bool Complete(string side)
    {
        return side == "Left" ? State.IsHenrysOfficeDeskPuzzleLeftComplete : State.IsHenrysOfficeDeskPuzzleRightComplete;
    }

    [Theory]
    [InlineData("Left")]
    [InlineData("Right")]
    public void DeskSideOpensOnTheHouseDrawing(string side)
    {
        StartDesk(side);
        // The fields mark the desk skippable, and the HUD's skip button is shown.
        Assert.True(Find(LevelBuilder.Hud + "/BottomPanel/SkipButton").activeSelf);
        Draw(side, House);
        Assert.True(Complete(side));
        Assert.True(State.IsHenrysOfficeDeskPuzzleHouseSolutionUsed);
        Assert.Equal(1, State.PuzzlesCompleted);
        Assert.Equal(new[] { HUDController.InventoryItem.Bracelet }, State.ItemsInInventory); // back for the other side
        EngineDriver.RunSeconds(1f);
        Assert.Same(Find("FillScenes/Room"), State.ActiveScene);
    }

    // A drawing that ends at a joint with no link left before all eight are laid, or one already used on the other side
    [Theory]
    [InlineData("Left", false, new[] { 1, 2, 5, 1 })]
    [InlineData("Right", true, new[] { 4, 5, 1, 2, 5, 3, 2, 4, 3 })]
    public void DeskSideResetsOnAWrongDrawing(string side, bool houseUsed, int[] joints)
    {
        State.IsHenrysOfficeDeskPuzzleHouseSolutionUsed = houseUsed;
        StartDesk(side);
        Draw(side, joints);
        Assert.Equal("That didn't seem to do anything.", Said());
        Assert.False(Complete(side));
        Assert.Equal(0, State.PuzzlesCompleted);
        Assert.Equal(new[] { HUDController.InventoryItem.Bracelet }, State.ItemsInInventory);
        // After a reset every joint sprite is clear again.
        Assert.All(Lines(5, i => Desk(side) + "/Joint" + (i + 1)), j => Assert.Equal(Color.clear, Find(j).GetComponent<tk2dSprite>().color));
    }

    // Skipped, also once the house and Z drawings are used: the skip lays one not used yet
    [Theory]
    [InlineData("Left", false)]
    [InlineData("Right", false)]
    [InlineData("Left", true)]
    [InlineData("Right", true)]
    public void DeskSideSkipped(string side, bool houseAndZUsed)
    {
        // With both flags set before the start, the skip must lay a drawing other than house and
        // Z.
        State.IsHenrysOfficeDeskPuzzleHouseSolutionUsed = State.IsHenrysOfficeDeskPuzzleZSolutionUsed = houseAndZUsed;
        StartDesk(side);
        SkipWhenFilled(() => Complete(side));
    }
}
