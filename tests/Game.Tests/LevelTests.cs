using UnityEngine;
using Xunit;

// J10 and J11: a level's start from the saved profile, and saving in play.
public class LevelTests : GameTest
{
    static readonly string[] Scenes =
    {
        "FillScenes/Basement | HOScene",
        "FillScenes/Basement/Background",
        "FillScenes/Bathroom | HOScene",
        "FillScenes/Bathroom/Background",
    };

    [Fact]
    public void LevelStartRestoresTheActiveSceneAndInventoryFadesInAndNavigates()
    {
        GameState state = LevelBuilder.StartProfile("Elly");
        state.ActiveScenePath = "/FillScenes/Bathroom";
        state.ItemsInInventoryArray[0] = HUDController.InventoryItem.IcePick;
        state.ItemsInInventoryArray[1] = HUDController.InventoryItem.HairPin;

        LevelBuilder.Build(Scenes);
        HUDController hud = GameManager.Instance.HUD;
        Assert.Equal(new[] { HUDController.InventoryItem.IcePick, HUDController.InventoryItem.HairPin }, state.ItemsInInventory);
        Assert.Equal("InvHairpinSmall", Find(LevelBuilder.Hud + "/CenterPanel/InventoryPanel/InventoryItemButtons/Slot1/InventoryImage").GetComponent<UISprite>().spriteName);

        EngineDriver.RunFrames(2);
        Assert.Same(Find("FillScenes/Bathroom"), state.ActiveScene);
        Assert.True(Find("FillScenes/Bathroom").activeSelf);
        Assert.False(Find("FillScenes/Basement").activeSelf);
        Assert.Equal(1f, Find(LevelBuilder.Hud + "/TransitionPanel").GetComponent<UIPanel>().alpha);

        EngineDriver.RunSeconds(2.5f);
        Assert.Equal(0f, Find(LevelBuilder.Hud + "/TransitionPanel").GetComponent<UIPanel>().alpha);
        Assert.True(hud.IsInputAllowed());
    }
}
