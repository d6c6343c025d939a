/*
 * Tests of the prologue that build the basement and the bathroom from two table pairs: Objects
 * with Fields for the bathroom and Basement with BasementFields for the basement. The basement
 * test sets tutorial and task progress on the profile before building the level. It then checks
 * the exits shown on start, the door lock's refusal and a crate pushed by dragging. The bathroom
 * tests drain the sink with the Hook and take the pick, and they check that the medicine cabinet
 * refuses an item and leaves the bathroom active.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static HUDController.InventoryItem;

// The prologue, Elly's house basement and bathroom.
public class StoryPrologueTests : StoryTest
{
    /// <summary>
    /// B shortens the bathroom root and is also the scene the refusal test expects to remain
    /// active.
    /// </summary>
    const string B = "FillScenes/Bathroom";

    /// <summary>
    /// HookAndPlug under the plug starts inactive, and the flashback scene has only a bare
    /// Background with no components.
    /// </summary>
    static readonly string[] Objects = new[]
    {
        B + " | HOScene",
        B + "/Background | BathroomSceneController",
        B + "/SinkWater | tk2dSprite",
        B + "/Sink | BoxCollider, PickBathroomSinkController",
        B + "/SinkPlug | tk2dSprite, BoxCollider, PlugBathroomSinkController",
        B + "/SinkPlug/HookAndPlug | tk2dSprite | inactive",
        B + "/MedicineCabinet | BoxCollider, MedicineCabinetNavigationController",
        "FillScenes/MirrorFlashback | HOScene",
        "FillScenes/MirrorFlashback/Background",
    }.Concat(LevelBuilder.Sounds("Bathroom_AmbientNoise", "Bathroom_OpenCabinet", "BathroomSink_RemovePlug", "BathroomSink_DrainSink")).ToArray();

    /// <summary>
    /// WaterLevels takes a two-item list that names the same SinkWater object twice, and both
    /// flashback fields of the cabinet point at the MirrorFlashback root.
    /// </summary>
    static readonly string[] Fields =
    {
        B + ":HOScene.SceneName = Bathroom",
        B + "/Background:BathroomSceneController.SinkWater = " + B + "/SinkWater",
        B + "/SinkPlug:PlugBathroomSinkController.HookAndPlug = " + B + "/SinkPlug/HookAndPlug",
        B + "/SinkPlug:PlugBathroomSinkController.WaterLevels = " + B + "/SinkWater, " + B + "/SinkWater",
        B + "/MedicineCabinet:MedicineCabinetNavigationController.PreFlashbackScene = FillScenes/MirrorFlashback",
        B + "/MedicineCabinet:MedicineCabinetNavigationController.PostFlashbackScene = FillScenes/MirrorFlashback",
    };

    /// <summary>
    /// The bathroom exit, window and door start inactive, and the door's Lock hotspot is built
    /// under the inactive door.
    /// </summary>
    static readonly string[] Basement = new[]
    {
        "FillScenes/Basement | HOScene",
        "FillScenes/Basement/Background | BasementSceneController",
        "FillScenes/Basement/LightRay | tk2dSprite",
        "FillScenes/Basement/Crate | tk2dSprite, BoxCollider, PushCrateController",
        "FillScenes/Basement/Bathroom | | inactive",
        "FillScenes/Basement/BasementWindow | | inactive",
        "FillScenes/Basement/BasementDoor | | inactive",
        "FillScenes/Basement/BasementDoor/Lock | BoxCollider, IntroductionBasementDoorLockController",
    }.Concat(LevelBuilder.Sounds("Basement_AmbientNoise", "Basement_LightBulb", "Basement_WhereAmI", "Basement_DragCrate")).ToArray();

    /// <summary>
    /// All three light-ray fields point at the one LightRay object, and unlike the bathroom table,
    /// no SceneName is set for the basement.
    /// </summary>
    static readonly string[] BasementFields =
    {
        "FillScenes/Basement/Background:BasementSceneController.LightRay1 = FillScenes/Basement/LightRay",
        "FillScenes/Basement/Background:BasementSceneController.LightRay2 = FillScenes/Basement/LightRay",
        "FillScenes/Basement/Background:BasementSceneController.LightRay3 = FillScenes/Basement/LightRay",
        "FillScenes/Basement/Background:BasementSceneController.Bathroom = FillScenes/Basement/Bathroom",
        "FillScenes/Basement/Background:BasementSceneController.BasementWindow = FillScenes/Basement/BasementWindow",
        "FillScenes/Basement/Background:BasementSceneController.BasementDoor = FillScenes/Basement/BasementDoor",
        "FillScenes/Basement/Background:BasementSceneController.Crate = FillScenes/Basement/Crate",
    };

    [Fact]
    public void AfterTheTutorialTheWayOutShowsAndTheCrateIsPushedUnderTheWindow()
    {
        // The profile is created first, so the tutorial and task flags are in place when the level
        // is built; with them, the bathroom exit and the door are active on start.
        GameState state = LevelBuilder.StartProfile("Elly");
        state.IsTutorialStep8Complete = true;
        state.UpdateTaskState(1, GameState.TaskState.Active);   // past the first visit's "Where am I?"
        StartLevel("Basement", Basement, BasementFields);
        Assert.True(Find("FillScenes/Basement/Bathroom").activeSelf);
        Assert.True(Find("FillScenes/Basement/BasementDoor").activeSelf);
        Click("FillScenes/Basement/BasementDoor/Lock");
        Assert.Equal("Escaping this way will lead me back to my captors.", Said());

        GameObject crate = Find("FillScenes/Basement/Crate");
        // The crate is placed at x = -240.5 and dragged 450 units to the right. Yet the test
        // expects it to stop at x = 160.5, not at -240.5 + 450 = 209.5, and expects its collider
        // to be turned off once the push is complete.
        crate.transform.localPosition = new Vector3(-240.5f, -174.5f, 0.6f);
        EngineDriver.Drag(crate, new Vector3(450, 0, 0), 20);
        Assert.True(State.IsIntroductionBasementPushCrateComplete);
        Assert.Equal(160.5f, crate.transform.localPosition.x);
        Assert.False(crate.collider.enabled);
    }

    [Fact]
    public void TheHookDrainsTheSinkAndThePickIsTaken()
    {
        // Starts in the bathroom holding the Hook.
        StartLevel("Bathroom", Objects, Fields, Hook);
        Click(B + "/Sink");
        Assert.Equal("There is something inside.", Said());

        // The Hook is used on the plug, not on the sink; 3 s cover the drain, after which the plug
        // is hidden and the Hook is gone.
        UseItem(Hook, Find(B + "/SinkPlug"));
        EngineDriver.RunSeconds(3f);
        Assert.True(State.IsIntroductionBathroomSinkPlugComplete);
        Assert.False(Find(B + "/SinkPlug").activeSelf);
        Assert.DoesNotContain(Hook, State.ItemsInInventory);

        // With the sink drained, clicking it hands out the ice pick, hides the sink and leaves
        // IcePick as the only item.
        Click(B + "/Sink");
        TakeNewItem();
        Assert.True(State.IsIntroductionBathroomSinkPickTaken);
        Assert.False(Find(B + "/Sink").activeSelf);
        Assert.Equal(new[] { IcePick }, State.ItemsInInventory);
    }

    [Fact]
    public void TheMedicineCabinetRefusesAnItem()
    {
        StartLevel("Bathroom", Objects, Fields, IcePick);
        UseItem(IcePick, Find(B + "/MedicineCabinet"));
        // The refusal uses the same line as the town-center roots.
        Assert.Equal("I don't think I can use this on that.", Said());
        EngineDriver.RunSeconds(1.5f);
        Assert.Equal(HUDController.InventoryItem.None, Hud.SelectedItem);
        // After the refusal, the flashback has not run and the bathroom root is still the active
        // scene.
        Assert.False(State.IsIntroductionMirroFlashbackComplete);
        Assert.Same(Find(B), State.ActiveScene);
    }
}
