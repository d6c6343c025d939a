/*
 * Tests of the Egypt chapters that build the corridor, statue and temple-front scenes from the
 * Objects and Fields tables and play them with StoryTest's helpers. Frames generates the statue's
 * animation-frame paths, which are used both to build the frame objects and to fill the statue
 * controller's frame-list fields. The first test carries the Machete from the Thomas corridor to
 * the statue. It then checks the rope-cut sequence before and after its animation time and takes
 * the weight. The second test checks that the temple's left statue refuses the Machete.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static HUDController.InventoryItem;

// Chapters 5 and 6, Egypt (the temple front, the corridor under the city).
public class StoryEgyptTests : StoryTest
{
    /// <summary>
    /// T and S shorten the Thomas corridor and statue scene roots; S is also the statue
    /// navigation's destination.
    /// </summary>
    const string T = "FillScenes/CorridorThomas", S = "FillScenes/CorridorStatue";

    // The statue's rope-cut animation: six frames of each arm and of the rope, the first one showing
    static string[] Frames(string name)
    {
        // Each name yields six paths numbered 0 to 5; for example, Frames("LeftArm") gives
        // S/Statue/LeftArm0 through S/Statue/LeftArm5.
        return Enumerable.Range(0, 6).Select(i => S + "/Statue/" + name + i).ToArray();
    }

    /// <summary>
    /// After the fixed objects come the RopeCut, LeftArm and RightArm frames. Index 0 of each is
    /// built plainly, and indices 1 to 5 get " | | inactive", an empty component part with the
    /// inactive mark, then the rope-cut sound entries follow.
    /// </summary>
    static readonly string[] Objects = new[]
    {
        T + " | HOScene",
        T + "/Background | CorridorThomasSceneController",
        T + "/Thomas",
        T + "/AnimatedThomas",
        T + "/Machete | BoxCollider, CorridorThomasSwordController",
        T + "/StatueNav | BoxCollider, NavigationController",
        S + " | HOScene",
        S + "/Background | CorridorStatueSceneController",
        S + "/Statue | BoxCollider, CorridorStatueStatueController",
        S + "/Statue/Dialogue",
        S + "/Statue/CutRope | tk2dSprite, tk2dSpriteAnimator | inactive",
        S + "/Weight | BoxCollider, CorridorStatueWeightController | inactive",
        "FillScenes/TempleFront | HOScene",
        "FillScenes/TempleFront/Background | GenericSceneController",
        "FillScenes/TempleFront/LeftStatue | BoxCollider, TempleFrontLeftStatueController",
    }.Concat(new[] { "RopeCut", "LeftArm", "RightArm" }.SelectMany(f => Frames(f).Select((path, i) => path + (i == 0 ? "" : " | | inactive"))))
     .Concat(LevelBuilder.Sounds("CorridorStatue_CutRope")).ToArray();

    /// <summary>
    /// Each frame-list field takes its six paths joined with ", ", for example "S/Statue/RopeCut0,
    /// S/Statue/RopeCut1, …", in the same order the objects were built.
    /// </summary>
    static readonly string[] Fields =
    {
        T + ":HOScene.SceneName = Corridor",
        S + ":HOScene.SceneName = Statue",
        T + "/Background:CorridorThomasSceneController.Thomas = " + T + "/Thomas",
        T + "/Background:CorridorThomasSceneController.AnimatedThomas = " + T + "/AnimatedThomas",
        T + "/Background:CorridorThomasSceneController.Machete = " + T + "/Machete",
        T + "/StatueNav:NavigationController.DestinationScene = " + S,
        S + "/Statue:CorridorStatueStatueController.RopeCutFrames = " + string.Join(", ", Frames("RopeCut")),
        S + "/Statue:CorridorStatueStatueController.LeftArmFrames = " + string.Join(", ", Frames("LeftArm")),
        S + "/Statue:CorridorStatueStatueController.RightArmFrames = " + string.Join(", ", Frames("RightArm")),
        S + "/Statue:CorridorStatueStatueController.Weight = " + S + "/Weight",
        S + "/Statue:CorridorStatueStatueController.CutRope = " + S + "/Statue/CutRope",
        S + "/Statue:CorridorStatueStatueController.Dialogue = " + S + "/Statue/Dialogue",
    };

    [Fact]
    public void ThomassMacheteCutsTheStatuesRopeAndHerWeightIsTaken()
    {
        // Thomas's departure is set on the profile before the level is built, and the first
        // assertion expects Thomas to start hidden.
        LevelBuilder.StartProfile("Elly").IsCorridorThomasDeparted = true;
        StartLevel("CorridorThomas", Objects, Fields);
        Assert.False(Find(T + "/Thomas").activeSelf);
        // Clicking the machete and confirming the new-item dialog sets its flag and makes it the
        // only item.
        Click(T + "/Machete");
        TakeNewItem();
        Assert.True(State.IsCorridorThomasMacheteTaken);
        Assert.Equal(new[] { Machete }, State.ItemsInInventory);

        Click(T + "/StatueNav");
        // Three seconds let the move to the statue scene finish before the statue is clicked.
        EngineDriver.RunSeconds(3f);
        Click(S + "/Statue");
        Assert.Equal("It looks as if the rope is tying her hand down.", Said());

        // Immediately after the machete is used, the statue's collider is off, its Dialogue is
        // hidden and the Weight is still inactive. Three seconds later the Weight is shown and the
        // left arm rests on its last frame, LeftArm5, with LeftArm0 hidden, while the Machete
        // stays in the inventory.
        UseItem(Machete, Find(S + "/Statue"));
        Assert.True(State.IsCorridorStatueRopeCut);
        Assert.False(Find(S + "/Statue").GetComponent<Collider>().enabled);
        Assert.False(Find(S + "/Statue/Dialogue").activeSelf);
        Assert.False(Find(S + "/Weight").activeSelf);
        EngineDriver.RunSeconds(3f);
        Assert.True(Find(S + "/Weight").activeSelf);
        Assert.True(Find(S + "/Statue/LeftArm5").activeSelf);
        Assert.False(Find(S + "/Statue/LeftArm0").activeSelf);
        Assert.Equal(new[] { Machete }, State.ItemsInInventory);

        // The weight's item, Mercury, is appended after the Machete.
        Click(S + "/Weight");
        TakeNewItem();
        Assert.True(State.IsCorridorStatueWeightTaken);
        Assert.False(Find(S + "/Weight").activeSelf);
        Assert.Equal(new[] { Machete, Mercury }, State.ItemsInInventory);
    }

    [Fact]
    public void TheTempleStatueRefusesAnythingButTheSwordAndShield()
    {
        // Starts in the temple front with only the Machete; this scene's refusal line reads "use
        // that on this", worded unlike the other scenes.
        StartLevel("TempleFront", Objects, Fields, Machete);
        Click("FillScenes/TempleFront/LeftStatue");
        Assert.Equal("He must be jealous, his partner has all the tools.", Said());

        UseItem(Machete, Find("FillScenes/TempleFront/LeftStatue"));
        Assert.Equal("I don't think I can use that on this.", Said());
        // After 1.5 s the selection is dropped, the sword-or-shield flag stays unset and the
        // Machete is kept.
        EngineDriver.RunSeconds(1.5f);
        Assert.Equal(None, Hud.SelectedItem);
        Assert.False(State.EitherSwordOrShieldPlacedInStatue);
        Assert.Equal(new[] { Machete }, State.ItemsInInventory);
    }
}
