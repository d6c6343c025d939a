/*
 * Plays the power pole puzzle. Two planks go into the pole's cuts, and the third plank fits only
 * once the axe has made a third cut. With three planks placed, the key out of reach is swapped for
 * one that can be taken. A second test checks that the third plank is refused on the uncut pole.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static HUDController.InventoryItem;

// Chapter 3, the western town (the power pole's planks and the general store's key).
public class StoryChapter3Tests : StoryTest
{
    const string P = "FillScenes/PowerPole";

    static readonly string[] Objects = new[]
    {
        P + " | HOScene",
        P + "/Background | StateBasedEnable",
        P + "/Planks | BoxCollider, PowerPolePlanksController",
        P + "/CutPole | HOAnimationSprite",
        P + "/CutPole/Axe | tk2dSprite, tk2dSpriteAnimator | inactive",
        P + "/Key | BoxCollider, PowerPoleKeyController",
        P + "/KeyInReach | BoxCollider, AddInventoryItem | inactive",
        P + "/GeneralStoreDoor | BoxCollider, LockedGeneralStoreDoor",
        P + "/GeneralStoreDoor/Knob | HOAnimation",
    }.Concat(LevelBuilder.Sounds("MainStreet_PowerPole_PlacePlanks")).ToArray();

    /// <summary>
    /// StateBasedEnable swaps the unreachable key for the reachable one once ThreePlanksUsedOnPole
    /// is set; the reachable key gives GeneralStoreKey and sets its taken flag.
    /// </summary>
    static readonly string[] Fields =
    {
        P + "/Background:StateBasedEnable.stateManagerVariable = ThreePlanksUsedOnPole",
        P + "/Background:StateBasedEnable.objectsToEnable = " + P + "/KeyInReach",
        P + "/Background:StateBasedEnable.objectsToDisable = " + P + "/Key",
        P + "/Planks:PowerPolePlanksController.CutPoleAnimation = " + P + "/CutPole",
        P + "/CutPole:HOAnimationSprite.spriteAnimator = " + P + "/CutPole/Axe",
        P + "/KeyInReach:AddInventoryItem.item = GeneralStoreKey",
        P + "/KeyInReach:AddInventoryItem.stateToSet = GeneralStoreKeyTaken",
        P + "/GeneralStoreDoor:LockedGeneralStoreDoor.knobAnimation = " + P + "/GeneralStoreDoor/Knob",
    };

    [Fact]
    public void ThePlanksAndTheAxesCutMakeStepsUpToTheStoreKey()
    {
        LevelBuilder.StartProfile("Elly").WoodPlank2Taken = true;
        StartLevel("PowerPole", Objects, Fields, WoodPlank1, WoodPlank2, WoodPlank3, Axe);
        Click(P + "/GeneralStoreDoor");
        Assert.Equal("It appears they are closed. Seems rather early.", Said());

        UseItem(WoodPlank1, Find(P + "/Planks"));
        UseItem(WoodPlank2, Find(P + "/Planks"));
        Assert.True(State.TwoPlanksUsedOnPole);
        Click(P + "/Key");
        Assert.Equal("Just one more plank and I can reach it.", Said());
        UseItem(WoodPlank3, Find(P + "/Planks"));
        // Before the third cut the plank is refused with a line, and 1.5 seconds let that refusal
        // finish before the axe is used.
        Assert.Equal("There's no place to put it.", Said());
        EngineDriver.RunSeconds(1.5f);

        UseItem(Axe, Find(P + "/Planks"));
        // Half a second covers the cut, and input must be allowed again before the plank can be
        // used.
        EngineDriver.RunSeconds(0.5f);
        Assert.True(State.ThirdCutOnPoleMade);
        Assert.True(Hud.IsInputAllowed());
        UseItem(WoodPlank3, Find(P + "/Planks"));
        // Two frames let StateBasedEnable see ThreePlanksUsedOnPole and swap the keys; by then the
        // axe and all three planks are used up.
        EngineDriver.RunFrames(2);
        Assert.True(State.ThreePlanksUsedOnPole);
        Assert.Empty(State.ItemsInInventory);
        Assert.False(Find(P + "/Key").activeSelf);

        Click(P + "/KeyInReach");
        TakeNewItem();
        Assert.True(State.GeneralStoreKeyTaken);
        Assert.Equal(new[] { GeneralStoreKey }, State.ItemsInInventory);
    }

    [Fact]
    public void TheUncutPoleRefusesTheWidePlank()
    {
        StartLevel("PowerPole", Objects, Fields, WoodPlank3);
        UseItem(WoodPlank3, Find(P + "/Planks"));
        // The wide plank on a pole without the third cut gets this line; the flag stays unset and
        // the plank comes back.
        Assert.Equal("The cuts are too wide for this board...it won't hold.", Said());
        Assert.False(State.WoodPlank3Used);
        EngineDriver.RunSeconds(1.5f);
        Assert.Equal(new[] { WoodPlank3 }, State.ItemsInInventory);
        Assert.Equal(HUDController.InventoryItem.None, Hud.SelectedItem);
    }
}
