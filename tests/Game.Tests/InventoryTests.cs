/*
 * Checks the inventory. Start copies the given items into the profile's inventory array from slot
 * 0, builds a Basement scene with the given objects and fields, and runs two seconds. Tests then
 * click scene objects and HUD slots through Program.Run. They read back the state's
 * ItemsInInventory, the HUD's SelectedItem, slot sprites and dialog text. The cases cover taking
 * an item, selecting it, using it on the wrong and the right object, tooltips, combining two
 * items, and using an item that converts or is kept.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using Item = HUDController.InventoryItem;

// The inventory, from a level's scene objects and the GameHUD's slots.
public class InventoryTests : GameTest
{
    /// <summary>
    /// Slot index is appended, so Slots + "1" is the second slot.
    /// </summary>
    const string Slots = "GameHUD/CenterPanel/InventoryPanel/InventoryItemButtons/Slot";

    // A level in the basement with the given inventory, faded in
    static GameState Start(Item[] items, string[] objects, string[] fields)
    {
        GameState state = LevelBuilder.StartProfile("Elly");
        // Items fill the array from index 0, so the first item sits in Slot0. CopyTo throws if the
        // array is shorter than the list.
        items.CopyTo(state.ItemsInInventoryArray, 0);
        LevelBuilder.Build(new[] { "FillScenes/Basement | HOScene", "FillScenes/Basement/Background | GenericSceneController" }.Concat(objects),
            new[] { "Loader:TestGameLoader.InitialScene = FillScenes/Basement" }.Concat(fields), new string[0]);
        EngineDriver.RunSeconds(2f);
        return state;
    }

    static void Click(string path)
    {
        Program.Run("click " + path);
    }

    static string Dialog()
    {
        return Find("GameHUD/DialogPanel/DialogText").GetComponent<UILabel>().text;
    }

    [Fact]
    public void TakeSelectUseOnTheWrongObjectThenOnTheRightOne()
    {
        // Hook gives an item. Lock takes the IcePick. Crate wants a HairPin, which is not held.
        GameState state = Start(new[] { Item.IcePick }, new[]
        {
            "FillScenes/Basement/Hook | BoxCollider, AddInventoryItem",
            "FillScenes/Basement/Lock | BoxCollider, UseInventoryItem",
            "FillScenes/Basement/Crate | BoxCollider, UseInventoryItem",
        }, new[]
        {
            "FillScenes/Basement/Hook:AddInventoryItem.item = Hook",
            "FillScenes/Basement/Hook:AddInventoryItem.stateToSet = IsIntroductionHookTaken",
            "FillScenes/Basement/Lock:UseInventoryItem.item = IcePick",
            "FillScenes/Basement/Lock:UseInventoryItem.stateToSet = IsIntroductionIcePickPlaced",
            "FillScenes/Basement/Crate:UseInventoryItem.item = HairPin",
        });
        HUDController hud = GameManager.Instance.HUD;

        Click("FillScenes/Basement/Hook");
        // Taking the hook sets its state at once and opens the new-item dialog, which blocks
        // input.
        Assert.True(state.IsIntroductionHookTaken);
        Assert.True(Find("GameHUD/NewInventoryDialog").activeSelf);
        Assert.Equal("A large hook. Great for hooking things.", Find("GameHUD/NewInventoryDialog/Label").GetComponent<UILabel>().text);
        Assert.False(hud.IsInputAllowed());

        // Waits 0.6 s before pressing OK.
        EngineDriver.RunSeconds(0.6f);
        Click("GameHUD/NewInventoryDialog/OKButton");
        EngineDriver.RunSeconds(1.5f);
        // The hook is added after the IcePick, in Slot1.
        Assert.Equal(new[] { Item.IcePick, Item.Hook }, state.ItemsInInventory);
        Assert.Equal("InvHookSmall", Find(Slots + "1/InventoryImage").GetComponent<UISprite>().spriteName);
        Assert.False(Find("GameHUD/NewInventoryDialog").activeSelf);
        Assert.True(hud.IsInputAllowed());

        Click(Slots + "0");
        Assert.Equal(Item.IcePick, hud.SelectedItem);
        Assert.True(Find("GameHUD/SelectedItemPanel").activeSelf);
        // While an item is held, its slot image is cleared to transparent.
        Assert.Equal(Color.clear, Find(Slots + "0/InventoryImage").GetComponent<UISprite>().color);

        // Using the IcePick on an object that wants a HairPin returns it. The slot image goes back
        // to white, a dialog explains, and both items stay.
        Click("FillScenes/Basement/Crate");
        EngineDriver.RunSeconds(1.2f);
        Assert.Equal(Item.None, hud.SelectedItem);
        Assert.False(Find("GameHUD/SelectedItemPanel").activeSelf);
        Assert.Equal(Color.white, Find(Slots + "0/InventoryImage").GetComponent<UISprite>().color);
        Assert.Equal("I don't think I can use this on that.", Dialog());
        Assert.Equal(2, state.ItemsInInventory.Count);

        Click(Slots + "0");
        // The right object takes the IcePick. The Hook shifts down to Slot0 and Slot1's image is
        // hidden.
        Click("FillScenes/Basement/Lock");
        Assert.True(state.IsIntroductionIcePickPlaced);
        Assert.Equal(new[] { Item.Hook }, state.ItemsInInventory);
        Assert.Equal("InvHookSmall", Find(Slots + "0/InventoryImage").GetComponent<UISprite>().spriteName);
        Assert.False(Find(Slots + "1/InventoryImage").activeSelf);
        Assert.False(Find("GameHUD/SelectedItemPanel").activeSelf);
        Assert.True(hud.IsInputAllowed());
    }

    [Fact]
    public void TooltipNamesTheItemUnderTheMouseAndIsDismissed()
    {
        // Starts the tooltip panel fully transparent.
        Start(new[] { Item.IcePick, Item.HairPin }, new string[0], new[] { LevelBuilder.Hud + "/NavTooltipPanel:UIPanel.mAlpha = 0" });
        HUDController hud = GameManager.Instance.HUD;
        UILabel label = Find("GameHUD/NavTooltipPanel/Label").GetComponent<UILabel>();

        // With only two items held, the tooltip for the fifth slot leaves the text empty.
        hud.ShowItemTooltip5();
        Assert.Equal("", label.text);

        // HairPin is the second item held, and ShowItemTooltip2 names it.
        hud.ShowItemTooltip2();
        EngineDriver.RunSeconds(1f);
        Assert.Equal("Hairpin", label.text);
        Assert.Equal(Color.white, label.color);
        // The panel fades in to 0.9, compared to three decimal places.
        Assert.Equal(0.9f, Find("GameHUD/NavTooltipPanel").GetComponent<UIPanel>().alpha, 3);

        hud.DismissTooltip();
        EngineDriver.RunSeconds(1f);
        Assert.Equal(0f, Find("GameHUD/NavTooltipPanel").GetComponent<UIPanel>().alpha);
    }

    /// <summary>
    /// Each row gives the selected item, the other item, the inventory expected afterwards, and the
    /// dialog expected. A null dialog means the combine worked and the new-item dialog shows.
    /// </summary>
    [Theory]
    [InlineData(Item.ForcepsLeft, Item.ForcepsRight, new[] { Item.Forceps }, null)]
    [InlineData(Item.CupFilled, Item.HotKnob, new[] { Item.Forceps, Item.Knob }, null)]
    [InlineData(Item.PencilBroken, Item.PencilSharpener, new[] { Item.PencilSharpened }, null)]
    [InlineData(Item.SkimmerNet, Item.SkimmerHandle, new[] { Item.Skimmer }, null)]
    [InlineData(Item.GrapplingHook, Item.RopeForGrapplingHook, new[] { Item.GrapplingHookWithRope }, null)]
    [InlineData(Item.Tinder, Item.Torch, new[] { Item.TorchMoss }, null)]
    [InlineData(Item.Ch7FlintLighter, Item.TorchMoss, new[] { Item.TorchLit }, null)]
    [InlineData(Item.Torch, Item.Ch7FlintLighter, new[] { Item.Ch7FlintLighter, Item.Torch }, "The torch is too damp to be lit with the flint.")]
    [InlineData(Item.Ch7FlintLighter, Item.Tinder, new[] { Item.Tinder, Item.Ch7FlintLighter }, "The moss will burn my hand if I light it like that.")]
    [InlineData(Item.IcePick, Item.HairPin, new[] { Item.HairPin, Item.IcePick }, "These don't seem to work together.")]
    public void CombiningTwoItems(Item selected, Item other, Item[] after, string dialog)
    {
        // The selected item sits right of the other, so the combine moves it left
        GameState state = Start(new[] { other, selected }, new string[0], new string[0]);

        // Slot1 holds the selected item and Slot0 the other, so this picks up one and uses it on
        // the other.
        Click(Slots + "1");
        Click(Slots + "0");
        EngineDriver.RunSeconds(1.2f);
        if (dialog == null)
        {
            Assert.True(Find("GameHUD/NewInventoryDialog").activeSelf);
            Click("GameHUD/NewInventoryDialog/OKButton");
            EngineDriver.RunSeconds(1.5f);
        }
        else
            Assert.Equal(dialog, Dialog());

        Assert.Equal(after, state.ItemsInInventory);
        Assert.Equal(Item.None, GameManager.Instance.HUD.SelectedItem);
        Assert.True(GameManager.Instance.HUD.IsInputAllowed());

        // The next item taken shows in its slot
        GameManager.Instance.HUD.AddItemToInventoryNoDialog(Item.Vinegar);
        // after.Length is the index of the first free slot. For example, after a single Forceps
        // the Vinegar goes in Slot1, and its image must be white.
        Assert.Equal(Color.white, Find(Slots + after.Length + "/InventoryImage").GetComponent<UISprite>().color);
    }

    [Fact]
    public void UsingAnItemCanConvertItOrKeepItAsTheStateSays()
    {
        // WaterContainerEmpty is in Slot1 and HairPin in Slot0.
        GameState state = Start(new[] { Item.HairPin, Item.WaterContainerEmpty }, new[]
        {
            "FillScenes/Basement/Pool | BoxCollider, UseInventoryItem",
            "FillScenes/Basement/Door | BoxCollider, UseInventoryItem, MarkRemoveInventoryItem",
        }, new[]
        {
            "FillScenes/Basement/Pool:UseInventoryItem.item = WaterContainerEmpty",
            "FillScenes/Basement/Pool:UseInventoryItem.newItemReceived = WaterContainerFull",
            "FillScenes/Basement/Pool:UseInventoryItem.announceNewItem = false",
            "FillScenes/Basement/Pool:UseInventoryItem.stateToSet = IsCircularStatueWaterContainerTaken",
            "FillScenes/Basement/Door:UseInventoryItem.item = HairPin",
            "FillScenes/Basement/Door:UseInventoryItem.stateToSet = IsIntroductionHairPinPlaced",
            "FillScenes/Basement/Door:MarkRemoveInventoryItem.sourceScript = FillScenes/Basement/Door",
            "FillScenes/Basement/Door:MarkRemoveInventoryItem.stateToSet = IsIntroductionIcePickPlaced",
        });
        HUDController hud = GameManager.Instance.HUD;

        Click(Slots + "1");
        Click("FillScenes/Basement/Pool");
        // The converted item replaces the original in the same slot and stays selected.
        Assert.Equal(new[] { Item.HairPin, Item.WaterContainerFull }, state.ItemsInInventory);
        Assert.Equal(Item.WaterContainerFull, hud.SelectedItem);
        Assert.Equal("InvWaterContainerFullSmall", Find(Slots + "1/InventoryImage").GetComponent<UISprite>().spriteName);
        Assert.True(state.IsCircularStatueWaterContainerTaken);
        // Hands the held item back before the next selection.
        hud.ReturnSelectedItem();
        EngineDriver.RunSeconds(1.2f);

        Click(Slots + "0");
        Click("FillScenes/Basement/Door");
        EngineDriver.RunSeconds(1.2f);
        Assert.True(state.IsIntroductionHairPinPlaced);
        // Using the HairPin on the door sets its state but keeps the HairPin, and the selection is
        // cleared.
        Assert.Equal(new[] { Item.HairPin, Item.WaterContainerFull }, state.ItemsInInventory);
        Assert.Equal(Item.None, hud.SelectedItem);

        // Removing the HairPin directly shifts the full container to Slot0 and hides Slot1's
        // image.
        hud.RemoveItemFromInventory(Item.HairPin);
        Assert.Equal(new[] { Item.WaterContainerFull }, state.ItemsInInventory);
        Assert.Equal("InvWaterContainerFullSmall", Find(Slots + "0/InventoryImage").GetComponent<UISprite>().spriteName);
        Assert.False(Find(Slots + "1/InventoryImage").activeSelf);
    }
}
