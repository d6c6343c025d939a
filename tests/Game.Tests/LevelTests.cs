/*
 * Checks what a level does with the saved profile: the saved scene and inventory come back, and
 * the start fades in with input blocked. It also checks which scene a saved path leads to, and
 * that navigating or changing level writes a save that a fresh build restores. Every test sets the
 * profile, builds the same tables through Build, then runs frames or seconds before asserting.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// A level's start from the saved profile, and saving in play.
public class LevelTests : GameTest
{
    /// <summary>
    /// Each name gives a fill scene and its Background; "Basement" gives "FillScenes/Basement |
    /// HOScene" and "FillScenes/Basement/Background | GenericSceneController". The medicine cabinet
    /// is an embed, and the two arrows link Basement and Bathroom.
    /// </summary>
    static readonly string[] Scenes = new[] { "Basement", "Bathroom", "CityMap", "Hugh", "DemoEnding", "Yacht" }
        .SelectMany(s => new[] { "FillScenes/" + s + " | HOScene", "FillScenes/" + s + "/Background | GenericSceneController" })
        .Concat(new[]
        {
            "EmbedScenes/MedicineCabinet | HOScene",
            "EmbedScenes/MedicineCabinet/Background | GenericSceneController",
            "FillScenes/Basement/ToBathroom | BoxCollider, NavigationController",
            "FillScenes/Bathroom/ToBasement | BoxCollider, NavigationController",
        }).ToArray();

    /// <summary>
    /// InitialScene is where the loader goes when the saved path is empty, as the theory's first
    /// case checks.
    /// </summary>
    static readonly string[] Fields =
    {
        "EmbedScenes/MedicineCabinet:HOScene.TypeOfScene = Embed",
        "EmbedScenes/MedicineCabinet:HOScene.ParentScene = FillScenes/Bathroom",
        "FillScenes/Basement/ToBathroom:NavigationController.DestinationScene = FillScenes/Bathroom",
        "FillScenes/Basement/ToBathroom:NavigationController.TransitionType = Fade",
        "FillScenes/Bathroom/ToBasement:NavigationController.DestinationScene = FillScenes/Basement",
        "FillScenes/Bathroom/ToBasement:NavigationController.TransitionType = Fade",
        "Loader:TestGameLoader.InitialScene = FillScenes/Basement",
    };

    static void Build()
    {
        LevelBuilder.Build(Scenes, Fields, new string[0]);
    }

    [Fact]
    public void LevelStartRestoresTheActiveSceneAndInventoryFadesInAndNavigates()
    {
        // Scene and items are set before Build, since the level reads them when it starts.
        GameState state = LevelBuilder.StartProfile("Elly");
        state.ActiveScenePath = "/FillScenes/Bathroom";
        state.ItemsInInventoryArray[0] = HUDController.InventoryItem.IcePick;
        state.ItemsInInventoryArray[1] = HUDController.InventoryItem.HairPin;

        Build();
        HUDController hud = GameManager.Instance.HUD;
        Assert.Equal(new[] { HUDController.InventoryItem.IcePick, HUDController.InventoryItem.HairPin }, state.ItemsInInventory);
        // Slot1 is the second slot, so it shows the hair pin saved at index 1.
        Assert.Equal("InvHairpinSmall", Find("GameHUD/CenterPanel/InventoryPanel/InventoryItemButtons/Slot1/InventoryImage").GetComponent<UISprite>().spriteName);

        // Two frames in, the saved scene is shown and the other is hidden, while the transition
        // panel is fully opaque and input is still blocked.
        EngineDriver.RunFrames(2);
        Assert.Same(Find("FillScenes/Bathroom"), state.ActiveScene);
        Assert.True(Find("FillScenes/Bathroom").activeSelf);
        Assert.False(Find("FillScenes/Basement").activeSelf);
        Assert.Equal(1f, Find("GameHUD/TransitionPanel").GetComponent<UIPanel>().alpha);
        Assert.False(hud.IsInputAllowed());

        // By 2.5 seconds the fade-in has finished and input is allowed.
        EngineDriver.RunSeconds(2.5f);
        Assert.Equal(0f, Find("GameHUD/TransitionPanel").GetComponent<UIPanel>().alpha);
        Assert.True(hud.IsInputAllowed());
    }

    /// <summary>
    /// An empty path falls back to InitialScene, and an embed path starts in its ParentScene,
    /// Bathroom. The last two cases pin the scenes the level starts in for DemoEnding and Yacht.
    /// </summary>
    [Theory]
    [InlineData("", "Basement")]
    [InlineData("/EmbedScenes/MedicineCabinet", "Bathroom")]
    [InlineData("/FillScenes/DemoEnding", "CityMap")]
    [InlineData("/FillScenes/Yacht", "Hugh")]
    public void TheSavedSceneDecidesWhereTheLevelStarts(string saved, string started)
    {
        LevelBuilder.StartProfile("Elly").ActiveScenePath = saved;

        Build();
        EngineDriver.RunFrames(2);

        Assert.Equal(started, GameManager.Instance.State.ActiveScene.name);
        Assert.True(Find("FillScenes/" + started).activeSelf);
    }

    [Fact]
    public void NavigationSavesTheSceneThatAReloadRestores()
    {
        LevelBuilder.StartProfile("Elly");
        Build();
        // Lets the start fade finish so the arrow's click is accepted.
        EngineDriver.RunSeconds(2f);

        Program.Run("click FillScenes/Basement/ToBathroom");
        // Right after the click, the save holds the scene being left, Basement.
        Assert.Equal("/FillScenes/Basement", new SaveGameManager().ReadState(SavePath("Elly")).ActiveScenePath);
        EngineDriver.RunSeconds(2.5f);
        Assert.False(Find("FillScenes/Basement").activeSelf);
        Program.Run("click FillScenes/Bathroom/ToBasement");
        EngineDriver.RunSeconds(2.5f);
        Assert.Same(Find("FillScenes/Basement"), GameManager.Instance.State.ActiveScene);

        // Each click saved the scene it left, so the second click wrote Bathroom. The reload
        // restores that scene, although Basement was active at the reset.
        EngineDriver.Reset();
        GameManager.Instance.StartManager();
        Build();
        EngineDriver.RunFrames(2);
        Assert.Equal("/FillScenes/Bathroom", GameManager.Instance.State.ActiveScenePath);
        Assert.Same(Find("FillScenes/Bathroom"), GameManager.Instance.State.ActiveScene);
    }

    [Fact]
    public void LevelChangeSavesFadesOutAndTheNextLevelStartsFromTheSave()
    {
        // The profile is already on level 3 when LoadLevel(3) is called below.
        LevelBuilder.StartProfile("Elly").ActiveLevel = 3;
        Build();
        EngineDriver.RunSeconds(2f);

        GameManager.Instance.State.ActiveScene = Find("FillScenes/Hugh");
        GameManager.Instance.LoadLevel(3);
        // One frame after LoadLevel, the save holds the active scene and input is blocked for the
        // fade-out.
        EngineDriver.RunFrames(1);
        Assert.Equal("/FillScenes/Hugh", new SaveGameManager().ReadState(SavePath("Elly")).ActiveScenePath);
        Assert.False(GameManager.Instance.HUD.IsInputAllowed());
        EngineDriver.RunSeconds(1.1f);
        // After the 1.1 second fade-out, level 3 is loaded and the HUD is gone.
        Assert.Equal(3, Application.loadedLevel);
        Assert.Null(Find("GameHUD"));

        // Rebuilding without StartProfile keeps the state GameManager.Instance held, so the
        // profile and Hugh come back.
        Build();
        EngineDriver.RunSeconds(2.5f);
        Assert.Equal("Elly", GameManager.Instance.State.ProfileName);
        Assert.Same(Find("FillScenes/Hugh"), GameManager.Instance.State.ActiveScene);
        Assert.True(GameManager.Instance.HUD.IsInputAllowed());
    }
}
