/*
 * Plays three chapter 4 puzzles end to end, one refusal and two checks on returning to a scene.
 * The atrium's nail file opens the library bookcase to reach the lifeboat crank. On the yacht the
 * crank, the nut and the wrench go into the boat lever in that order before it can lower the
 * lifeboat. The return checks start a profile with flags already set and verify that the scene
 * rebuilds itself from them. There the flower pot key is given once, and the fallen camera shows
 * its tag removed.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static HUDController.InventoryItem;

// Chapter 4, the mansion (atrium, library, smoking room) and the yacht.
public class StoryChapter4Tests : StoryTest
{
    /// <summary>
    /// Short path prefixes for the atrium, the library, the upper deck and its embedded boat lever
    /// scene.
    /// </summary>
    const string A = "FillScenes/Atrium", L = "FillScenes/Library", U = "FillScenes/UpperDeck", E = "EmbedScenes/UpperDeckBoatLever";

    static readonly string[] Objects = new[]
    {
        A + " | HOScene",
        A + "/Background | AtriumSceneController",
        A + "/Henry | BoxCollider",
        A + "/HenryInAtrium",
        A + "/Table",
        A + "/Table/NailFile | BoxCollider, AtriumTableNailFileController",
        A + "/Table/ClockKey | BoxCollider, AtriumTableClockKeyController",
        A + "/LibraryNav | BoxCollider, NavigationController",
        L + " | HOScene",
        L + "/Background | LibrarySceneController, StateBasedEnable",
        L + "/BookcaseDoor | BoxCollider, LibraryBookcaseDoorController",
        L + "/BookcaseOpen | | inactive",
        L + "/BookcaseOpen/Crank | BoxCollider, LibraryBookcaseCrankController",
        U + " | HOScene",
        U + "/Background | GenericSceneController",
        U + "/LeverNav | BoxCollider, NavigationController",
        E + " | HOScene",
        E + "/Background | GenericSceneController",
        E + "/EmbedPanel | EmbedScenePanelController",
        E + "/LeverBase | BoxCollider, UpperDeckBoatLeverBaseController",
        E + "/Lever | BoxCollider, UpperDeckBoatLeverCrankController | inactive",
        E + "/Nut | | inactive",
        E + "/Wrench | tk2dSprite",
    }.Concat(LevelBuilder.Sounds("Atrium_AmbientNoise", "Library_AmbientNoise", "LibraryBookcase_UnlockCabinet", "LibraryBookcase_OpenCabinet",
        "UpperDeckBoatLever_AddLever", "UpperDeckBoatLever_UseWrench", "UpperDeckBoatLever_UseCrank", "UpperDeckBoatLever_LifeboatDown")).ToArray();

    /// <summary>
    /// The library's StateBasedEnable swaps the closed bookcase door for the open bookcase once its
    /// opened flag is set; the lever scene is an embed whose parent is the upper deck.
    /// </summary>
    static readonly string[] Fields =
    {
        A + ":HOScene.SceneName = Atrium",
        L + ":HOScene.SceneName = Library",
        A + "/Background:AtriumSceneController.HenryInAtrium = " + A + "/HenryInAtrium",
        A + "/Background:AtriumSceneController.Henry = " + A + "/Henry",
        A + "/Background:AtriumSceneController.Table = " + A + "/Table",
        A + "/Background:AtriumSceneController.NailFile = " + A + "/Table/NailFile",
        A + "/Background:AtriumSceneController.Key = " + A + "/Table/ClockKey",
        A + "/LibraryNav:NavigationController.DestinationScene = " + L,
        L + "/Background:LibrarySceneController.Crank = " + L + "/BookcaseOpen/Crank",
        L + "/Background:LibrarySceneController.CrankNav = " + L + "/BookcaseOpen",
        L + "/Background:StateBasedEnable.stateManagerVariable = IsLibraryBookcaseDoorOpened",
        L + "/Background:StateBasedEnable.objectsToEnable = " + L + "/BookcaseOpen",
        L + "/Background:StateBasedEnable.objectsToDisable = " + L + "/BookcaseDoor",
        L + "/BookcaseDoor:LibraryBookcaseDoorController.DoorOpen = " + L + "/BookcaseOpen",
        U + ":HOScene.SceneName = Upper Deck",
        U + "/LeverNav:NavigationController.DestinationScene = " + E,
        E + ":HOScene.TypeOfScene = Embed",
        E + ":HOScene.ParentScene = " + U,
        E + "/LeverBase:UpperDeckBoatLeverBaseController.Lever = " + E + "/Lever",
        E + "/LeverBase:UpperDeckBoatLeverBaseController.Nut = " + E + "/Nut",
        E + "/LeverBase:UpperDeckBoatLeverBaseController.Wrench = " + E + "/Wrench",
    };

    [Fact]
    public void TheAtriumNailFileOpensTheLibraryBookcaseAndItsCrankIsTaken()
    {
        // No items are passed, so the level starts with an empty inventory.
        StartLevel("Atrium", Objects, Fields);
        Click(A + "/Table/NailFile");
        TakeNewItem();
        Assert.True(State.IsAtriumTableNailFileTaken);
        Assert.False(Find(A + "/Table/NailFile").activeSelf);
        Assert.Equal(new[] { NailFile }, State.ItemsInInventory);

        Click(A + "/LibraryNav");
        // Three seconds let the navigation to the library finish before its objects are clicked.
        EngineDriver.RunSeconds(3f);
        Assert.Same(Find(L), State.ActiveScene);
        Click(L + "/BookcaseDoor");
        Assert.Equal("It is locked. I need something to help me open it discreetly.", Said());

        // The nail file opens the door and is used up; the opened flag then hides the door and
        // shows the open bookcase with the crank.
        UseItem(NailFile, Find(L + "/BookcaseDoor"));
        Assert.True(State.IsLibraryBookcaseDoorOpened);
        Assert.Empty(State.ItemsInInventory);
        Assert.False(Find(L + "/BookcaseDoor").activeSelf);
        Assert.True(Find(L + "/BookcaseOpen").activeSelf);

        Click(L + "/BookcaseOpen/Crank");
        TakeNewItem();
        Assert.True(State.IsLibraryBookcaseCrankTaken);
        Assert.False(Find(L + "/BookcaseOpen/Crank").activeSelf);
        Assert.Equal(new[] { LifeboatCrank }, State.ItemsInInventory);
    }

    [Fact]
    public void TheClockKeyDoesNotFitTheBookcase()
    {
        StartLevel("Library", Objects, Fields, ClockKey2);
        UseItem(ClockKey2, Find(L + "/BookcaseDoor"));
        // A key that doesn't fit gets its own line; after 1.5 seconds the key is back, nothing is
        // selected and the door is still closed.
        Assert.Equal("This key doesn't fit. I will need to try something else.", Said());
        EngineDriver.RunSeconds(1.5f);
        Assert.Equal(None, Hud.SelectedItem);
        Assert.False(State.IsLibraryBookcaseDoorOpened);
        Assert.Equal(new[] { ClockKey2 }, State.ItemsInInventory);
        Assert.True(Find(L + "/BookcaseDoor").activeSelf);
    }

    [Fact]
    public void TheCrankNutAndWrenchOnTheBoatLeverLowerTheLifeboat()
    {
        StartLevel("UpperDeck", Objects, Fields, LifeboatCrank, Nut, Wrench);
        Click(U + "/LeverNav");
        EngineDriver.RunSeconds(3f);
        Assert.Same(Find(E), State.ActiveScene);

        // The crank goes on the lever base first, which shows the lever.
        UseItem(LifeboatCrank, Find(E + "/LeverBase"));
        Assert.True(State.IsUpperDeckBoatLeverCrankPlaced);
        Assert.True(Find(E + "/Lever").activeSelf);
        Assert.False(Find(E + "/Lever").collider.enabled); // not to be turned until fastened

        // The wrench is refused while there is no nut, and the four-second wait lets that refusal
        // end before the next item.
        UseItem(Wrench, Find(E + "/LeverBase"));
        Assert.Equal("I don't think I can use this on that.", Said());
        EngineDriver.RunSeconds(4f);
        // The nut must go on before the wrench; placing it shows the nut on the base.
        UseItem(Nut, Find(E + "/LeverBase"));
        Assert.True(Find(E + "/Nut").activeSelf);
        // Tightening with the wrench sets the flag and uses up the last item; five seconds later
        // the ready line is said and input is allowed again.
        UseItem(Wrench, Find(E + "/LeverBase"));
        Assert.True(State.IsUpperDeckBoatLeverNutTightened);
        Assert.Empty(State.ItemsInInventory);
        EngineDriver.RunSeconds(5f);
        Assert.Equal("I think the lever is ready to use now.", Said());
        Assert.True(Hud.IsInputAllowed());

        // Clicking the now usable lever lowers the lifeboat, and six seconds later play is back on
        // the upper deck, the embed's parent.
        Click(E + "/Lever");
        Assert.True(State.IsUpperDeckBoatLeverLifeBoatLowered);
        EngineDriver.RunSeconds(6f);
        Assert.Same(Find(U), State.ActiveScene);
    }

    // The suite key under the cut strap is taken with an empty hand, once
    [Fact]
    public void TheFlowerPotSuiteKeyIsTakenOnce()
    {
        const string Pot = "FillScenes/UpperDeckHallway/FlowerPot";
        // The dirt and the leather ring are already dealt with, so the key can be taken on the
        // first click.
        GameState state = LevelBuilder.StartProfile("Elly");
        state.IsUpperDeckHallwayFlowerPotDirtRemoved = state.IsUpperDeckHallwayFlowerPotLeatherRingCut = true;
        StartLevel("UpperDeckHallway",
            new[] { "FillScenes/UpperDeckHallway | HOScene", "FillScenes/UpperDeckHallway/Background | GenericSceneController",
                    Pot + " | BoxCollider, UpperDeckHallwayFlowerPotDigSpotController", Pot + "/Key" },
            new[] { Pot + ":UpperDeckHallwayFlowerPotDigSpotController.Key = " + Pot + "/Key" });
        Click(Pot);
        TakeNewItem();
        Assert.Equal(new[] { SuiteKey }, State.ItemsInInventory);
        Assert.False(Find(Pot + "/Key").activeSelf);

        Hud.RemoveItemFromInventory(SuiteKey); // used on the suite's door
        // Clicking the pot again after the key has left the inventory gives nothing new, so the
        // key is handed out only once.
        Click(Pot);
        TakeNewItem();
        Assert.Empty(State.ItemsInInventory);
    }

    // Back at the fallen camera after the knife took its tag off: the flap shows, and it is the one thing to click
    [Fact]
    public void TheFallenCameraTagStaysOffOnReturn()
    {
        const string Housing = "FillScenes/LowerDeckFallenCamera/Housing";
        // The profile already has the tag removed, so the housing controller must set its objects
        // up from that flag when the level starts.
        LevelBuilder.StartProfile("Elly").IsLowerDeckFallenCameraTagRemoved = true;
        StartLevel("LowerDeckFallenCamera",
            new[] { "FillScenes/LowerDeckFallenCamera | HOScene", Housing + " | BoxCollider, LowerDeckFallenCameraHousingController", Housing + "/Tag1 | tk2dSprite",
                    Housing + "/Tag2 | tk2dSprite | inactive", Housing + "/Tag3 | tk2dSprite | inactive", Housing + "/Tag4 | tk2dSprite, BoxCollider | inactive" }
                .Concat(Enumerable.Range(1, 3).Select(k => Housing + "/Knife" + k + " | tk2dSprite | inactive")),
            new[] { "Tag1", "Tag2", "Tag3", "Tag4", "Knife1", "Knife2", "Knife3" }.Select(o => Housing + ":LowerDeckFallenCameraHousingController." + o + " = " + Housing + "/" + o));
        // The removed tag is fully transparent and the housing's own collider is off, while Tag4
        // is active, opaque and has its collider on.
        Assert.Equal(Color.clear, Find(Housing + "/Tag1").GetComponent<tk2dSprite>().color);
        Assert.True(Find(Housing + "/Tag4").activeSelf);
        Assert.Equal(Color.white, Find(Housing + "/Tag4").GetComponent<tk2dSprite>().color);
        Assert.True(Find(Housing + "/Tag4").collider.enabled);
        Assert.False(Find(Housing).collider.enabled);
    }
}
