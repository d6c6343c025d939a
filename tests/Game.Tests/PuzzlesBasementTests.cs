/*
 * Drives the basement window's lock-pick puzzle from start to finish. StartWindow builds the
 * close-up scene from name strings, giving objects with their components and then the field
 * wirings. It also puts the ice pick and the hair pin in the first two inventory slots and uses
 * both on the lock. Move plays one tool step as a hover, a glow click and an arrow click, and Pick
 * pairs one ice-pick step with one hair-pin step for a single pin. The tests check that four pins
 * in order open the lock and return to the room, that a wrong pair leaves progress where it was,
 * and that skipping works.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The basement window's padlock, picked with the ice pick and the hair pin, four pins one after the other.
public class PuzzlesBasementTests : PuzzleCloseUpTest
{
    const string Window = "EmbedScenes/BasementWindow";
    /// <summary>
    /// Order of the four direction names used for the pick states, the glow states and the arrows;
    /// ToolFields sets each DirectionalArrowController.Direction from the same strings.
    /// </summary>
    static readonly string[] Directions = { "Up", "Left", "Down", "Right" };

    // The ice pick or hair pin: its pick and glow states and its arrows, three groups of five as its OnDisable walks them
    static IEnumerable<string> Tool(string name, string type)
    {
        string tool = Window + "/" + name;
        // The tool's root starts inactive, as do its four pick states, its glow and its Arrows
        // parent; the normal pick state and the arrow children are not marked inactive.
        yield return tool + " | " + type + "Controller | inactive";
        yield return tool + "/Pick";
        yield return tool + "/Pick/Normal | BoxCollider, LockPickItemController";
        foreach (string d in Directions) yield return tool + "/Pick/" + d + " | | inactive";
        yield return tool + "/Glow";
        yield return tool + "/Glow/Glow | BoxCollider, LockPickItemController | inactive";
        foreach (string d in Directions) yield return tool + "/Glow/" + d + " | | inactive";
        yield return tool + "/Arrows | " + type + "ArrowController | inactive";
        // Append adds Center as a fifth arrow, so each tool has five arrow objects but only four
        // direction states.
        foreach (string d in Directions.Append("Center")) yield return tool + "/Arrows/" + d + " | tk2dSprite, BoxCollider, DirectionalArrowController";
    }

    /// <summary>
    /// Wires each tool's controller to its arrows, its normal, glow and four direction states and
    /// the window's Background, and each arrow to its direction; the paths must match the ones Tool
    /// creates, so the two change together.
    /// </summary>
    static IEnumerable<string> ToolFields(string name, string type)
    {
        string tool = Window + "/" + name;
        yield return tool + ":" + type + "Controller.Arrows = " + tool + "/Arrows";
        yield return tool + ":" + type + "Controller.NormalState = " + tool + "/Pick/Normal";
        yield return tool + ":" + type + "Controller.GlowState = " + tool + "/Glow/Glow";
        yield return tool + ":" + type + "Controller.SceneController = " + Window + "/Background";
        yield return tool + "/Arrows:" + type + "ArrowController.SceneController = " + Window + "/Background";
        foreach (string d in Directions)
        {
            yield return tool + ":" + type + "Controller." + d + "State = " + tool + "/Pick/" + d;
            yield return tool + "/Arrows/" + d + ":DirectionalArrowController.Direction = " + d;
        }
        foreach (string d in Directions.Append("Center"))
            yield return tool + "/Arrows:" + type + "ArrowController." + d + " = " + tool + "/Arrows/" + d;
    }

    void StartWindow()
    {
        // The slots are written before StartPuzzle starts the level, and the two UseItem calls at
        // the end need both tools in the inventory.
        State.ItemsInInventoryArray[0] = HUDController.InventoryItem.IcePick;
        State.ItemsInInventoryArray[1] = HUDController.InventoryItem.HairPin;
        // Pins are named from one index: index 4 gives Pin2Step2 (4 / 3 + 1 = 2, 4 % 3 + 1 = 2),
        // so twelve indices from 0 cover four pins of three steps each.
        StartPuzzle(Window,
            new[] { Window + "/Background | BasementWindowSceneController", Window + "/Lock | BoxCollider, LockController", Window + "/KeyHoleMask",
                    Window + "/OpenedLock | tk2dSprite | inactive", Window + "/OutsideWindow", Window + "/Pins" }
                .Concat(Lines(12, i => Window + "/Pins/Pin" + (i / 3 + 1) + "Step" + (i % 3 + 1) + " | tk2dSprite"))
                .Concat(Tool("IcePick", "IcePick")).Concat(Tool("HairPin", "HairPin")),
            new[] { Window + "/Background:BasementWindowSceneController.IcePick = " + Window + "/IcePick",
                    Window + "/Background:BasementWindowSceneController.HairPin = " + Window + "/HairPin",
                    Window + "/Background:BasementWindowSceneController.Lock = " + Window + "/Lock",
                    Window + "/Lock:LockController.SceneController = " + Window + "/Background",
                    Window + "/Lock:LockController.KeyHoleMask = " + Window + "/KeyHoleMask",
                    Window + "/Lock:LockController.OpenedLock = " + Window + "/OpenedLock",
                    Window + "/Lock:LockController.OutsideWindow = " + Window + "/OutsideWindow" }
                .Concat(ToolFields("IcePick", "IcePick")).Concat(ToolFields("HairPin", "HairPin")),
            "BasementWindow_PickLock", "BasementWindow_StageCorrect", "BasementWindow_PadlockShake", "BasementWindow_PadlockOpened", "Basement_WindowOpening");
        // Placing both tools on the lock is what BasementWindowLockPickedPinByPin checks first:
        // both introduction flags set and the inventory empty.
        UseItem(HUDController.InventoryItem.IcePick, Find(Window + "/Lock"));
        UseItem(HUDController.InventoryItem.HairPin, Find(Window + "/Lock"));
    }

    // The mouse over the tool lights it (the glow then under the mouse), a click on the glow selects it, a click on an
    // arrow moves it that way
    void Move(string tool, string direction)
    {
        EngineDriver.Hover(Find(Window + "/" + tool + "/Pick/Normal"));
        EngineDriver.Step();
        EngineDriver.Click(Find(Window + "/" + tool + "/Glow/Glow"));
        // Two frames after each click let the selection, and then the arrow's move, register
        // before the next input.
        EngineDriver.RunFrames(2);
        EngineDriver.Click(Find(Window + "/" + tool + "/Arrows/" + direction));
        EngineDriver.RunFrames(2);
        // Hover(null) takes the mouse off the tool, and the 1.2 s wait lets the move play out
        // before the next Move.
        EngineDriver.Hover(null);
        EngineDriver.RunSeconds(1.2f);
    }

    // One pin: the ice pick's move, then the hair pin's, then both back to the middle
    void Pick(string pick, string pin)
    {
        Move("IcePick", pick);
        Move("HairPin", pin);
        // The extra 2.5 s covers both tools going back to the middle, so the next Pick starts from
        // there.
        EngineDriver.RunSeconds(2.5f);
    }

    [Fact]
    public void BasementWindowLockPickedPinByPin()
    {
        StartWindow();
        Assert.True(State.IsIntroductionIcePickPlaced && State.IsIntroductionHairPinPlaced);
        Assert.Empty(State.ItemsInInventory);
        Assert.True(State.ActiveScene.GetComponent<HOScene>().IsPuzzle);
        // The first correct pair lights Pin2Step1, the first step of the next pin.
        Pick("Up", "Up");
        Assert.Equal(Color.white, Find(Window + "/Pins/Pin2Step1").GetComponent<tk2dSprite>().color);
        Pick("Down", "Down");
        Pick("Left", "Right");
        Pick("Left", "Right");
        // Up/Up, Down/Down and Left/Right twice are the four pins; after the fourth the lock's
        // flag is set and the puzzle is counted once.
        Assert.True(State.IsIntroductionBasementLockOpened);
        Assert.Equal(1, State.PuzzlesCompleted);
        Assert.True(Find(Window + "/OpenedLock").activeSelf);
        // After the 3 s wait the room is the active scene.
        EngineDriver.RunSeconds(3f);
        Assert.Same(Find("FillScenes/Room"), State.ActiveScene);
    }

    [Fact]
    public void BasementWindowWrongMovesLeaveThePin()
    {
        StartWindow();
        // Ice pick Up with hair pin Down is a wrong pair: the player is told so, Pin1Step1 stays
        // white, Pin2Step1 stays clear and the ice pick shows its normal state again.
        Pick("Up", "Down");
        Assert.Equal("I don't think that did anything.", Said());
        Assert.Equal(Color.white, Find(Window + "/Pins/Pin1Step1").GetComponent<tk2dSprite>().color);
        Assert.Equal(Color.clear, Find(Window + "/Pins/Pin2Step1").GetComponent<tk2dSprite>().color);
        Assert.True(Find(Window + "/IcePick/Pick/Normal").activeSelf);
        // A correct pair after the wrong one still reaches Pin2Step1, so the wrong pair cost no
        // progress.
        Pick("Up", "Up");
        Assert.Equal(Color.white, Find(Window + "/Pins/Pin2Step1").GetComponent<tk2dSprite>().color);
    }

    [Fact]
    public void BasementWindowSkipped()
    {
        StartWindow();
        // SkipWhenFilled is handed the flag that the skip should set.
        SkipWhenFilled(() => State.IsIntroductionBasementLockOpened);
    }
}
