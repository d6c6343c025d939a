/*
 * Builds the sphinx front out of generic helpers that form a chain. One sets the chapter's
 * starting inventory and one sets a flag when the entrance is clicked. Another swaps sand for a
 * hole, one reacts to that flag by enabling the opening, and the opening then sets a second flag
 * itself. The first test walks the chain from a fresh start; the second returns with the dig flag
 * already set.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static HUDController.InventoryItem;

// The state helpers placed in scenes, on the sphinx's front in chapter 5 (whose flags only these helpers set).
public class StateHelperTests : StoryTest
{
    const string F = "FillScenes/SphinxFront";

    /// <summary>
    /// Each entry names an object path, then its components, and may mark the object inactive.
    /// </summary>
    static readonly string[] Objects = new[]
    {
        F + " | HOScene",
        F + "/Background | GenericSceneController, SetChapterInventory, StateBasedEnable",
        F + "/Entrance | BoxCollider, SetGameState, HOAnimationObjectDisable",
        F + "/Entrance/Sand",
        F + "/Entrance/Hole | | inactive",
        F + "/Opening | SetGameStateAuto | inactive",
    };

    static readonly string[] Fields =
    {
        F + ":HOScene.SceneName = Sphinx",
        F + "/Background:SetChapterInventory.stateToSet = StartedChapter5",
        F + "/Background:SetChapterInventory.initialInventory = Sledgehammer, None, ShovelBent",
        F + "/Background:StateBasedEnable.stateManagerVariable = SphinxEntranceDugOut",
        F + "/Background:StateBasedEnable.objectsToEnable = " + F + "/Opening",
        F + "/Background:StateBasedEnable.scriptsToDisable = " + F + "/Entrance", // its first script, SetGameState
        F + "/Background:GenericSceneController.stateChecks = SphinxEntranceDugOut",
        F + "/Entrance:SetGameState.stateToSet = SphinxEntranceDugOut",
        F + "/Entrance:SetGameState.animation = " + F + "/Entrance",
        F + "/Entrance:HOAnimationObjectDisable.timeBeforeDisable = 0.5",
        F + "/Entrance:HOAnimationObjectDisable.objectsToEnable = " + F + "/Entrance/Hole",
        F + "/Entrance:HOAnimationObjectDisable.objectsToDisable = " + F + "/Entrance/Sand",
        F + "/Opening:SetGameStateAuto.stateToSet = SphinxEntranceOpen",
    };

    [Fact]
    public void TheChapterInventoryIsSetOnceTheEntranceDugOutEnablesTheOpeningThatOpensIt()
    {
        LevelBuilder.StartProfile("Elly");
        StartLevel("SphinxFront", Objects, Fields, LifeboatCrank, Die, Mercury);
        Assert.True(State.StartedChapter5);
        // The chapter inventory replaces the three starting items; the None entry adds no item, so
        // only two remain and the Slot2 image stays hidden.
        Assert.Equal(new[] { Sledgehammer, ShovelBent }, State.ItemsInInventory);
        Assert.False(Find(LevelBuilder.Hud + "/CenterPanel/InventoryPanel/InventoryItemButtons/Slot2/InventoryImage").activeSelf);

        Click(F + "/Entrance");
        // The flag is not set on the click itself; HOAnimationObjectDisable waits 0.5 seconds, so
        // 0.6 seconds later the flag is set, the sand is hidden and the hole is shown.
        Assert.False(State.SphinxEntranceDugOut);
        EngineDriver.RunSeconds(0.6f);
        Assert.True(State.SphinxEntranceDugOut);
        Assert.False(Find(F + "/Entrance/Sand").activeSelf);
        Assert.True(Find(F + "/Entrance/Hole").activeSelf);
        // StateBasedEnable answers the flag by turning off the entrance's SetGameState and
        // enabling the opening.
        Assert.False(Find(F + "/Entrance").GetComponent<SetGameState>().enabled);
        Assert.True(Find(F + "/Opening").activeSelf);
        // Two frames give the newly enabled SetGameStateAuto time to set its flag and turn itself
        // off.
        EngineDriver.RunFrames(2);
        Assert.True(State.SphinxEntranceOpen);
        Assert.False(Find(F + "/Opening").GetComponent<SetGameStateAuto>().enabled);
    }

    [Fact]
    public void AReturnToTheSceneKeepsTheInventoryAndReappliesTheFlagsItChecks()
    {
        GameState state = LevelBuilder.StartProfile("Elly");
        // Both flags are set before the level starts, as if the scene had been left after the dig.
        state.StartedChapter5 = state.SphinxEntranceDugOut = true;
        StartLevel("SphinxFront", Objects, Fields, Die);
        // Since chapter 5 has already started, the chapter inventory is not applied again and the
        // Die stays.
        Assert.Equal(new[] { Die }, State.ItemsInInventory);
        Assert.True(Find(F + "/Opening").activeSelf);
        Assert.False(Find(F + "/Entrance").GetComponent<SetGameState>().enabled);
        Assert.True(State.SphinxEntranceOpen);
    }
}
