/*
 * Plays two chapter 1 puzzles end to end, plus one refusal. At the end table, melted glue places a
 * pan and the brush then glues the chip to the cup. At the nightstand, a knob turns the closed
 * drawer into the secret drawer, whose forceps are taken. Each test starts its level with its own
 * inventory and checks flags, object visibility and the inventory after each step.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static HUDController.InventoryItem;

// Chapter 1, the city (Elly's apartment, her bedroom's nightstand).
public class StoryChapter1Tests : StoryTest
{
    const string T = "FillScenes/EllysApartmentEndTable";
    const string N = "FillScenes/EllysBedroomNightstand";

    /// <summary>
    /// Appends the sound objects made by LevelBuilder.Sounds for the sounds these scenes'
    /// controllers play.
    /// </summary>
    static readonly string[] Objects = new[]
    {
        T + " | HOScene",
        T + "/Background | BoxCollider, EllysApartmentEndTableSceneController",
        T + "/Pan | BoxCollider, EllysApartmentEndTableGluePanController | inactive",
        T + "/MeltedGlue | tk2dSprite | inactive",
        T + "/ChipOnTable | tk2dSprite, BoxCollider, EllysApartmentEndTableCupChipController",
        T + "/ChipOnCup | tk2dSprite",
        T + "/Brush | tk2dSprite, tk2dSpriteAnimator | inactive",
        N + " | HOScene",
        N + "/Background",
        N + "/ClosedDrawer | BoxCollider, NightstandClosedDrawerController",
        N + "/ClosedDrawer/Knob | | inactive",
        N + "/NormalDrawer | | inactive",
        N + "/NormalDrawer/Drawer | BoxCollider, NightstandNormalDrawerController",
        N + "/SecretDrawer | | inactive",
        N + "/SecretDrawer/Drawer | BoxCollider, NightstandSecretDrawerController",
        N + "/SecretDrawer/Forceps | BoxCollider, NightstandForcepsController",
    }.Concat(LevelBuilder.Sounds("EllysApartmentEndTable_PlaceGlueOnTable", "EllysBedroomNightstand_TwistKnob",
        "EllysBedroomNightstand_SecretDrawer", "EllysBedroomNightstand_NormalDrawer")).ToArray();

    /// <summary>
    /// Wires the scene controller and the pan controller to the same chip and glue objects, and
    /// each drawer controller back to the closed drawer.
    /// </summary>
    static readonly string[] Fields =
    {
        T + "/Background:EllysApartmentEndTableSceneController.Pan = " + T + "/Pan",
        T + "/Background:EllysApartmentEndTableSceneController.MeltedGlue = " + T + "/MeltedGlue",
        T + "/Background:EllysApartmentEndTableSceneController.ChipOnTable = " + T + "/ChipOnTable",
        T + "/Background:EllysApartmentEndTableSceneController.ChipOnCup = " + T + "/ChipOnCup",
        T + "/Pan:EllysApartmentEndTableGluePanController.Glue = " + T + "/MeltedGlue",
        T + "/Pan:EllysApartmentEndTableGluePanController.ChipOnTable = " + T + "/ChipOnTable",
        T + "/Pan:EllysApartmentEndTableGluePanController.ChipOnCup = " + T + "/ChipOnCup",
        T + "/Pan:EllysApartmentEndTableGluePanController.Brush = " + T + "/Brush",
        N + "/ClosedDrawer:NightstandClosedDrawerController.Knob = " + N + "/ClosedDrawer/Knob",
        N + "/ClosedDrawer:NightstandClosedDrawerController.NormalDrawer = " + N + "/NormalDrawer",
        N + "/ClosedDrawer:NightstandClosedDrawerController.SecretDrawer = " + N + "/SecretDrawer",
        N + "/NormalDrawer/Drawer:NightstandNormalDrawerController.ClosedDrawer = " + N + "/ClosedDrawer",
        N + "/SecretDrawer/Drawer:NightstandSecretDrawerController.ClosedDrawer = " + N + "/ClosedDrawer",
    };

    [Fact]
    public void TheMeltedGlueAndBrushMendTheCup()
    {
        StartLevel("EllysApartmentEndTable", Objects, Fields, GlueMelted, GlueBrush);
        Click(T + "/ChipOnTable");
        // Clicking the chip before any glue is placed only gives a hint line.
        Assert.Equal("This chip looks like it could fit in the cup, if I had a way to glue it.", Said());

        // Melted glue used on the table background places the pan, which shows both the pan and
        // the glue.
        UseItem(GlueMelted, Find(T + "/Background"));
        Assert.True(State.IsEllysApartmentEndTableGluePanPlacedOnEndTable);
        Assert.True(Find(T + "/Pan").activeSelf);
        Assert.True(Find(T + "/MeltedGlue").activeSelf);

        UseItem(GlueBrush, Find(T + "/Pan"));
        // Eight seconds cover the brush sequence; after it the chip on the table is hidden, the
        // brush is gone, both glue items are used up, and input is allowed again.
        EngineDriver.RunSeconds(8f);
        Assert.True(State.IsEllysApartmentEndTableChipPlaced);
        Assert.False(Find(T + "/ChipOnTable").activeSelf);
        Assert.False(Find(T + "/Brush").activeSelf);
        Assert.Empty(State.ItemsInInventory);
        Assert.True(Hud.IsInputAllowed());
    }

    [Fact]
    public void TheKnobOpensTheNightstandsSecretDrawerWithTheForceps()
    {
        StartLevel("EllysBedroomNightstand", Objects, Fields, Knob);
        UseItem(Knob, Find(N + "/ClosedDrawer"));
        Assert.True(State.IsEllysBedroomNightstandKnobPlaced);
        Assert.True(Find(N + "/ClosedDrawer/Knob").activeSelf);

        // With the knob placed, clicking the closed drawer opens the secret drawer rather than the
        // normal one, which stays hidden.
        Click(N + "/ClosedDrawer");
        Assert.True(State.EllysBedroomNightstandSecretOpen);
        Assert.False(Find(N + "/NormalDrawer").activeSelf);
        Click(N + "/SecretDrawer/Forceps");
        TakeNewItem();
        // The forceps arrive as ForcepsRight, the only item left since the knob was used up.
        Assert.Equal(new[] { ForcepsRight }, State.ItemsInInventory);
        Assert.True(State.IsEllysBedroomNightstandForcepsTaken);
    }

    [Fact]
    public void SolidGlueIsRefusedOnTheEndTable()
    {
        StartLevel("EllysApartmentEndTable", Objects, Fields, GlueSolid);
        UseItem(GlueSolid, Find(T + "/Background"));
        Assert.Equal("I can't use the glue while it is solid.", Said());
        Assert.False(State.IsEllysApartmentEndTableGluePanPlacedOnEndTable);
        Assert.False(Find(T + "/Pan").activeSelf);
        // After 1.5 seconds the refused glue is back in the inventory and nothing is selected.
        EngineDriver.RunSeconds(1.5f);
        Assert.Equal(new[] { GlueSolid }, State.ItemsInInventory);
        Assert.Equal(HUDController.InventoryItem.None, Hud.SelectedItem);
    }
}
