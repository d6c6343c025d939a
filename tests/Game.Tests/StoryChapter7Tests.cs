/*
 * Tests of the garden and town-center chapter that build a level from the two tables below and
 * play it through StoryTest's helpers. Objects lists each scene object by path with its
 * components, and Fields wires component fields to literal values or to other objects' paths. Each
 * test starts in one scene with a few inventory items and clicks objects or uses items on them. It
 * then checks the spoken line, the GameState flags, the inventory and which objects are active.
 * Progress from earlier chapters is set on the profile before StartLevel builds the level.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static HUDController.InventoryItem;

// Chapter 7, the underground city (the garden, the town center).
public class StoryChapter7Tests : StoryTest
{
    /// <summary>
    /// G and C shorten the two scene roots; C is also the value of the garden's navigation
    /// DestinationScene in Fields.
    /// </summary>
    const string G = "FillScenes/Garden", C = "FillScenes/TownCenter";

    /// <summary>
    /// Entries read "path | components"; a third part, "inactive", marks objects built disabled,
    /// such as CenterIsland, which the first test later expects shown. Entries with no component
    /// part are bare objects that serve only as field targets or things to hide. The
    /// LevelBuilder.Sounds entries for the named sounds are appended after the scene objects.
    /// </summary>
    static readonly string[] Objects = new[]
    {
        G + " | HOScene",
        G + "/Background | GardenSceneController",
        G + "/WaterfallStart | tk2dSprite, tk2dSpriteAnimator | inactive",
        G + "/Branch | BoxCollider, tk2dSprite, GardenBranchBranchController",
        G + "/Branch/Twig1",
        G + "/Branch/Twig2",
        G + "/Branch/Leaf",
        G + "/CutBranch | tk2dSprite, tk2dSpriteAnimator",
        G + "/TownCenterNav | BoxCollider, NavigationController",
        C + " | HOScene",
        C + "/Background | TownCenterSceneController",
        C + "/Beam",
        C + "/Root",
        C + "/RootInteraction | BoxCollider, TownCenterRootsController",
        C + "/CenterIsland | | inactive",
        "FillScenes/Cave | HOScene",
        "FillScenes/Cave/Background | GenericSceneController",
        "FillScenes/Cave/Escape | BoxCollider, CaveEscapeController",
        "FillScenes/Finale | HOScene",
        "FillScenes/Finale/Background | GenericSceneController",
    }.Concat(LevelBuilder.Sounds("Garden_AmbientNoise", "GardenBranch_CutBranch", "TownCenter_CutVines")).ToArray();

    /// <summary>
    /// Entries read "path:Component.Field = value", where the value is either a literal such as a
    /// scene name or the path of another built object. The Cave escape's destination is the Finale
    /// root, which the third test expects to become the active scene.
    /// </summary>
    static readonly string[] Fields =
    {
        G + ":HOScene.SceneName = Garden",
        C + ":HOScene.SceneName = Town Center",
        G + "/Background:GardenSceneController.WaterfallStart = " + G + "/WaterfallStart",
        G + "/Branch:GardenBranchBranchController.Twig1 = " + G + "/Branch/Twig1",
        G + "/Branch:GardenBranchBranchController.Twig2 = " + G + "/Branch/Twig2",
        G + "/Branch:GardenBranchBranchController.Leaf = " + G + "/Branch/Leaf",
        G + "/Branch:GardenBranchBranchController.CutBranch = " + G + "/CutBranch",
        G + "/TownCenterNav:NavigationController.DestinationScene = " + C,
        C + "/Background:TownCenterSceneController.Beam = " + C + "/Beam",
        C + "/RootInteraction:TownCenterRootsController.Root = " + C + "/Root",
        C + "/RootInteraction:TownCenterRootsController.CenterIsland = " + C + "/CenterIsland",
        "FillScenes/Cave/Escape:CaveEscapeController.DestinationScene = FillScenes/Finale",
    };

    [Fact]
    public void TheMacheteCutsTheGardenBranchThenTheTownCenterRootsAndIsSpent()
    {
        // The rope-cut flag from the Egypt chapter is set on the new profile before the level is
        // built, so the level starts with it already set.
        LevelBuilder.StartProfile("Elly").IsCorridorStatueRopeCut = true;
        StartLevel("Garden", Objects, Fields, Machete);
        Click(G + "/Branch");
        Assert.Equal("The branch is strong; I'll need to use something to remove it.", Said());

        // Right after the machete is used, the leaf is hidden and the branch sprite is cleared to
        // Color.clear, but the Branch object stays active until the new-item dialog is answered.
        UseItem(Machete, Find(G + "/Branch"));
        Assert.True(State.IsGardenBranchBranchTaken);
        Assert.False(Find(G + "/Branch/Leaf").activeSelf);
        Assert.Equal(Color.clear, Find(G + "/Branch").GetComponent<tk2dSprite>().color);
        // Once the dialog is confirmed, both Branch and CutBranch are inactive, and TreeBranch is
        // added after the Machete, which is not spent on the branch.
        TakeNewItem();
        Assert.False(Find(G + "/Branch").activeSelf);
        Assert.False(Find(G + "/CutBranch").activeSelf);
        Assert.Equal(new[] { Machete, TreeBranch }, State.ItemsInInventory);

        Click(G + "/TownCenterNav");
        // Three seconds let the scene change to the town center finish before its roots are
        // clicked.
        EngineDriver.RunSeconds(3f);
        Click(C + "/RootInteraction");
        Assert.Equal("The roots are thick; I can't pass through.", Said());

        // The machete is spent on the roots, leaving only TreeBranch. The roots and their hotspot
        // are hidden, and CenterIsland, built inactive, is shown.
        UseItem(Machete, Find(C + "/RootInteraction"));
        Assert.True(State.IsTownCenterRootCut);
        Assert.Equal(new[] { TreeBranch }, State.ItemsInInventory);
        Assert.False(Find(C + "/Root").activeSelf);
        Assert.False(Find(C + "/RootInteraction").activeSelf);
        Assert.True(Find(C + "/CenterIsland").activeSelf);
    }

    [Fact]
    public void TheRootsRefuseTheTreeBranch()
    {
        // Starts directly in the town center with only the branch, so no garden progress is set.
        StartLevel("TownCenter", Objects, Fields, TreeBranch);
        UseItem(TreeBranch, Find(C + "/RootInteraction"));
        Assert.Equal("I don't think I can use this on that.", Said());
        // After 1.5 s the HUD has dropped the refused item, and neither the flag nor the roots or
        // island have changed.
        EngineDriver.RunSeconds(1.5f);
        Assert.Equal(None, Hud.SelectedItem);
        Assert.False(State.IsTownCenterRootCut);
        Assert.True(Find(C + "/Root").activeSelf);
        Assert.False(Find(C + "/CenterIsland").activeSelf);
    }

    [Fact]
    public void TheCaveEscapeIsBlockedUntilItsPuzzleIsDoneThenEndsTheGame()
    {
        // Starts in the Cave with an empty inventory; the first click on the exit is refused while
        // the puzzle flag is unset.
        StartLevel("Cave", Objects, Fields);
        Click("FillScenes/Cave/Escape");
        Assert.Equal("The way appears to be blocked. I can't fit through.", Said());
        Assert.False(State.IsGameComplete);

        // The puzzle flag is set directly, with no puzzle played, so the second click takes the
        // exit.
        State.IsCavePuzzleComplete = true;
        Click("FillScenes/Cave/Escape");
        // After the 3 s transition, the game is complete, the finale is queued, Finale is the
        // active scene and the Cave root is inactive.
        EngineDriver.RunSeconds(3f);
        Assert.True(State.IsGameComplete);
        Assert.True(State.IsFinaleQueued);
        Assert.Same(Find("FillScenes/Finale"), State.ActiveScene);
        Assert.False(Find("FillScenes/Cave").activeSelf);
    }
}
