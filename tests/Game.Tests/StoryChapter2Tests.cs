/*
 * Plays the chapter 2 chain from the kitchen cart to the wine bottle. Lard frees the stuck drawer,
 * the corkscrew inside pulls the bottle's cork, and barbital added to the open bottle turns it
 * into spiked wine. The bottle is an embedded scene opened from Elly's suite, and the test follows
 * navigation into it and back out to its parent. A second test checks that the cork refuses the
 * barbital.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static HUDController.InventoryItem;

// Chapter 2, the train (the kitchen cart's drawer, the wine bottle in Elly's suite).
public class StoryChapter2Tests : StoryTest
{
    const string K = "FillScenes/KitchenCartDrawer";
    const string W = "EmbedScenes/EllysSuiteWineBottle";

    static readonly string[] Objects = new[]
    {
        K + " | HOScene",
        K + "/Background",
        K + "/ClosedDrawer | tk2dSprite, BoxCollider, KitchenCartDrawerClosedDrawerController",
        K + "/Lard | tk2dSprite, tk2dSpriteAnimator | inactive",
        K + "/DrawerOpen | | inactive",
        K + "/DrawerOpen/Corkscrew | tk2dSprite, BoxCollider, KitchenCartDrawerCorkscrewController",
        K + "/ToEllysSuite | BoxCollider, NavigationController",
        "FillScenes/EllysSuite | HOScene",
        "FillScenes/EllysSuite/Background",
        "FillScenes/EllysSuite/WineBottleNav | BoxCollider, NavigationController",
        W + " | HOScene",
        W + "/Background | BoxCollider, EllysSuiteWineBottleSceneController",
        W + "/Cork | tk2dSprite, tk2dSpriteAnimator, BoxCollider, EllysSuiteWineBottleCorkController",
        W + "/Barbital | tk2dSprite, tk2dSpriteAnimator",
        W + "/EmbedPanel | EmbedScenePanelController",
    }.Concat(LevelBuilder.Sounds("KitchenCartDrawer_UseLard", "KitchenCartDrawer_DrawerStuck", "KitchenCartDrawer_OpenDrawer",
        "EllysSuiteWineBottle_OpenBottle", "EllysSuiteWineBottle_AddBarbital", "EllysSuiteWineBottle_TakeBottle")).ToArray();

    /// <summary>
    /// The bottle scene is marked as an embed whose parent is the suite, which is where play
    /// returns after the bottle is taken.
    /// </summary>
    static readonly string[] Fields =
    {
        K + "/ClosedDrawer:KitchenCartDrawerClosedDrawerController.DrawerOpen = " + K + "/DrawerOpen",
        K + "/ClosedDrawer:KitchenCartDrawerClosedDrawerController.Lard = " + K + "/Lard",
        K + "/ToEllysSuite:NavigationController.DestinationScene = FillScenes/EllysSuite",
        "FillScenes/EllysSuite/WineBottleNav:NavigationController.DestinationScene = " + W,
        W + ":HOScene.TypeOfScene = Embed",
        W + ":HOScene.ParentScene = FillScenes/EllysSuite",
        W + "/Background:EllysSuiteWineBottleSceneController.Cork = " + W + "/Cork",
        W + "/Background:EllysSuiteWineBottleSceneController.Barbital = " + W + "/Barbital",
    };

    [Fact]
    public void TheLardedDrawerGivesTheCorkscrewThatOpensTheWineForTheBarbital()
    {
        StartLevel("KitchenCartDrawer", Objects, Fields, Lard, Barbital);
        Click(K + "/ClosedDrawer");
        // Without lard the drawer only gives the stuck line.
        Assert.Equal("The drawer is stuck. I will need something to help open it.", Said());

        UseItem(Lard, Find(K + "/ClosedDrawer"));
        Assert.True(State.IsKitchenCartDrawerLardApplied);
        Click(K + "/ClosedDrawer");
        Assert.True(State.IsKitchenCartDrawerOpened);
        Assert.True(Find(K + "/DrawerOpen").activeSelf);
        Click(K + "/DrawerOpen/Corkscrew");
        TakeNewItem();
        Assert.True(State.IsKitchenCartCorkscrewTaken);
        // New items are added after the existing ones, so the corkscrew follows the barbital.
        Assert.Equal(new[] { Barbital, Corkscrew }, State.ItemsInInventory);

        // Each navigation gets two seconds before the next click, so the new scene is active when
        // it is used.
        Click(K + "/ToEllysSuite");
        EngineDriver.RunSeconds(2f);
        Click("FillScenes/EllysSuite/WineBottleNav");
        EngineDriver.RunSeconds(2f);
        Assert.Same(Find(W), State.ActiveScene);

        UseItem(Corkscrew, Find(W + "/Cork"));
        EngineDriver.RunSeconds(2f);
        Assert.True(State.IsEllysSuiteWineBottleCorkRemoved);
        Assert.False(Find(W + "/Cork").activeSelf);

        // The barbital goes on the bottle's background, not on the cork, which is hidden by now.
        UseItem(Barbital, Find(W + "/Background"));
        EngineDriver.RunSeconds(3f);
        Assert.False(Find(W + "/Barbital").activeSelf);
        TakeNewItem();
        Assert.True(State.IsEllysSuiteWineBottleTaken);
        // Taking the bottle leaves only the spiked wine, so the corkscrew and the barbital are
        // both gone by this point.
        Assert.Equal(new[] { SpikedWine }, State.ItemsInInventory);
        EngineDriver.RunSeconds(2f);
        // Two more seconds bring play back to the suite, the embed's parent.
        Assert.Same(Find("FillScenes/EllysSuite"), State.ActiveScene);
    }

    [Fact]
    public void TheCorkRefusesTheBarbital()
    {
        StartLevel("EllysSuite", Objects, Fields, Barbital);
        Click("FillScenes/EllysSuite/WineBottleNav");
        EngineDriver.RunSeconds(2f);
        UseItem(Barbital, Find(W + "/Cork"));
        // The cork answers an item it has no use for with the general refusal line.
        Assert.Equal("I don't think I can use this on that.", Said());
        Assert.False(State.IsEllysSuiteWineBottleCorkRemoved);
        Assert.True(Find(W + "/Cork").activeSelf);
        // After 1.5 seconds the barbital is returned and the selection cleared.
        EngineDriver.RunSeconds(1.5f);
        Assert.Equal(new[] { Barbital }, State.ItemsInInventory);
        Assert.Equal(HUDController.InventoryItem.None, Hud.SelectedItem);
    }
}
