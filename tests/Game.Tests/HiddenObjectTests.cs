/*
 * Checks a hidden-object scene that is built from path strings rather than from a saved level.
 * Objects lists each game object with its components, Fields lists the component values, and Build
 * hands both to LevelBuilder and runs the engine for three seconds. Each test starts a profile and
 * sets ActiveScenePath before calling Build, so the scene reads and writes that GameState. The
 * tests then read the groups through Collectibles and click items through Collect. They check the
 * finder list, the data kept per scene, the reward, restoring after a save and reload, and where
 * the hint sparkle points.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// A hidden-object scene: its twelve collectibles, the finder list, the reward, the data kept in GameState, hints.
public class HiddenObjectTests : GameTest
{
    /// <summary>
    /// Prefix of every object path. SceneName is set to "Kitchen", which is the key the tests pass
    /// to GetHiddenObjectData and HintUsedOnHOScene.
    /// </summary>
    const string Kitchen = "FillScenes/Kitchen";
    const int Groups = 14;   // G0 (two cups) and G1 must be found; ten of the other twelve are picked at random

    /// <summary>
    /// Each entry reads "path | components | flags". Every item gets a Placed child with a
    /// BoxCollider, which is what a click hits, and an inactive Collect sprite holding a particle
    /// effect. G0 yields two items and every other group yields one, so the fourteen groups hold
    /// fifteen items.
    /// </summary>
    static IEnumerable<string> Objects()
    {
        yield return Kitchen + " | HOScene";
        yield return Kitchen + "/Background | GenericSceneController";
        yield return Kitchen + "/HintAtDoor | HOHintPosition";
        yield return Kitchen + "/HintSaid | HOHintDialog";
        for (int i = 0; i < Groups; i++)
        {
            yield return Group(i) + " | HOGroup";
            foreach (string item in Items(i))
            {
                yield return item + " | HOItem";
                yield return item + "/Placed | BoxCollider, HOPlacedItem";
                yield return item + "/Collect | tk2dSprite | inactive";
                yield return item + "/Collect/CollectParticleEffect | ParticleSystem";
            }
        }
    }

    /// <summary>
    /// Each entry reads "path:Component.field = value". Only G0 and G1 get IsCollectible here, so
    /// any other collectible group has to be marked by the scene itself.
    /// </summary>
    static IEnumerable<string> Fields()
    {
        yield return Kitchen + ":HOScene.SceneName = Kitchen";
        yield return Kitchen + ":HOScene.HasHiddenObjects = true";
        yield return Kitchen + ":HOScene.AllItemsFoundReward = Crowbar";
        yield return Kitchen + ":HOScene.AllItemsFoundState = EllysKitchenCrowbarTaken";
        // Joins all fourteen group paths, giving "FillScenes/Kitchen/G0, FillScenes/Kitchen/G1, …,
        // FillScenes/Kitchen/G13".
        yield return Kitchen + ":HOScene.HiddenObjects = " + string.Join(", ", Enumerable.Range(0, Groups).Select(Group));
        yield return Kitchen + ":HOScene.hints = " + Kitchen + "/HintAtDoor, " + Kitchen + "/HintSaid";
        yield return Kitchen + "/HintAtDoor:HOHintPosition.stateToCheck = EllysKitchenFilledCupTaken";
        yield return Kitchen + "/HintSaid:HOHintDialog.stateToCheck = IsEllysKitchenSinkFaucetsPlaced";
        yield return Group(0) + ":HOGroup.IsCollectible = true";
        yield return Group(1) + ":HOGroup.IsCollectible = true";
        for (int i = 0; i < Groups; i++)
        {
            // The "00" format yields Thing00 through Thing13. With two digits, string order
            // matches index order, and the first test depends on Thing00 sorting first.
            yield return Group(i) + ":HOGroup.FinderText = Thing" + i.ToString("00");
            foreach (string item in Items(i))
            {
                yield return item + ":HOItem.PlacedImage = " + item + "/Placed";
                yield return item + ":HOItem.CollectImage = " + item + "/Collect";
            }
        }
    }

    /// <summary>
    /// For example, Group(3) is "FillScenes/Kitchen/G3".
    /// </summary>
    static string Group(int i) { return Kitchen + "/G" + i; }

    /// <summary>
    /// Item paths for group i: Item0 and Item1 when i is 0, otherwise only Item0.
    /// </summary>
    static IEnumerable<string> Items(int i) { return Enumerable.Range(0, i == 0 ? 2 : 1).Select(j => Group(i) + "/Item" + j); }

    /// <summary>
    /// The three seconds of engine time let the scene set itself up before the HOScene is fetched.
    /// </summary>
    static HOScene Build()
    {
        LevelBuilder.Build(Objects(), Fields(), new string[0]);
        EngineDriver.RunSeconds(3f);
        return Find(Kitchen).GetComponent<HOScene>();
    }

    /// <summary>
    /// Walks the groups in index order and keeps those whose IsCollectible is true. Because G0 is
    /// set collectible, it is element 0 of the result, which the hint test relies on.
    /// </summary>
    static HOGroup[] Collectibles()
    {
        return Enumerable.Range(0, Groups).Select(i => Find(Group(i)).GetComponent<HOGroup>()).Where(g => g.IsCollectible).ToArray();
    }

    /// <summary>
    /// Clicks every item's placed image, including one already found, and runs 0.1 s after each
    /// click so the result lands before the next click.
    /// </summary>
    static void Collect(HOGroup group)
    {
        foreach (HOItem item in group.GetComponentsInChildren<HOItem>())
        {
            EngineDriver.Click(item.PlacedImage);
            EngineDriver.RunSeconds(0.1f);
        }
    }

    /// <summary>
    /// Text of the given row of the HUD finder list.
    /// </summary>
    static string FinderText(int line)
    {
        return GameManager.Instance.HUD.CenterPanel.FinderLabel[line].text;
    }

    [Fact]
    public void TwelveCollectiblesAreListedAndFindingThemAllGivesTheReward()
    {
        GameState state = LevelBuilder.StartProfile("Elly");
        state.ActiveScenePath = "/" + Kitchen;
        HOScene scene = Build();
        HOGroup[] collectibles = Collectibles();
        Assert.Equal(12, collectibles.Length);
        Assert.Contains(Find(Group(0)).GetComponent<HOGroup>(), collectibles);
        Assert.Contains(Find(Group(1)).GetComponent<HOGroup>(), collectibles);
        // The saved hidden-object data must name exactly the twelve collectible groups. Both sides
        // are sorted, so their order does not matter.
        Assert.Equal(collectibles.Select(g => g.name).OrderBy(n => n), state.GetHiddenObjectData("Kitchen").Select(d => d.GameObjectName).OrderBy(n => n));
        // G0 has two items left to find, so its row shows the count "(2)".
        Assert.Equal("Thing00 (2)", FinderText(0));
        // The other eleven rows hold the remaining collectibles' texts in sorted order. Skip(1)
        // drops Thing00, which always sorts first.
        Assert.Equal(collectibles.Select(g => g.FinderText).OrderBy(t => t).Skip(1), Enumerable.Range(1, 11).Select(FinderText));

        // Finding one of G0's two items drops the count to "(1)" and hides both of that item's
        // images. The group is not collected yet, but the first item of the first data entry is
        // marked found.
        EngineDriver.Click(Find(Group(0) + "/Item0/Placed"));
        EngineDriver.RunSeconds(2f);
        Assert.Equal("Thing00 (1)", FinderText(0));
        Assert.False(Find(Group(0) + "/Item0/Placed").activeSelf);
        Assert.False(Find(Group(0) + "/Item0/Collect").activeSelf);
        Assert.False(Find(Group(0)).GetComponent<HOGroup>().IsCollected);
        Assert.True(state.GetHiddenObjectData("Kitchen")[0].Items[0].IsFound);

        // Finds every remaining item. G0's Item0 is clicked a second time along the way.
        foreach (HOGroup group in collectibles) Collect(group);
        Assert.True(scene.AreAllObjectsFound);
        // Row 0, G0's row, gets its line object shown once the group is collected.
        Assert.True(GameManager.Instance.HUD.CenterPanel.Lines[0].activeSelf);
        // Finding everything sets the AllItemsFoundState flag, counts one completed scene and
        // opens the new-item dialog for the Crowbar reward.
        Assert.True(state.EllysKitchenCrowbarTaken);
        Assert.Equal(1, state.HiddenObjectScenesCompleted);
        Assert.True(GameManager.Instance.HUD.NewInventoryDialog.gameObject.activeSelf);
        Assert.True(state.GetHiddenObjectData("Kitchen").All(d => d.IsCollected));
    }

    [Fact]
    public void AReloadedSceneShowsTheSameListWithWhatWasFound()
    {
        LevelBuilder.StartProfile("Elly").ActiveScenePath = "/" + Kitchen;
        Build();
        // Names of the collectibles picked for this run, in index order, to compare after the
        // reload.
        string[] picked = Collectibles().Select(g => g.name).ToArray();
        // Finds only G0's second item, leaving Item0 unfound.
        EngineDriver.Click(Find(Group(0) + "/Item1/Placed"));
        Collect(Find(Group(1)).GetComponent<HOGroup>());
        // The save has to come before Reset, because StartManager and Build then restore state
        // from it.
        GameManager.Instance.SaveGame();

        EngineDriver.Reset();
        GameManager.Instance.StartManager();
        Build();
        // The same twelve groups must be picked again, rather than a fresh random choice.
        Assert.Equal(picked, Collectibles().Select(g => g.name));
        Assert.Equal("Thing00 (1)", FinderText(0));
        Assert.False(Find(Group(0) + "/Item1/Placed").activeSelf);
        Assert.True(Find(Group(0) + "/Item0/Placed").activeSelf);
        Assert.True(Find(Group(1)).GetComponent<HOGroup>().IsCollected);
        // G1's text, Thing01, sorts second, so its line is at row 1.
        Assert.True(GameManager.Instance.HUD.CenterPanel.Lines[1].activeSelf);
    }

    [Fact]
    public void HintsPointAtAGroupStillToFindThenAtTheScenesOwnHints()
    {
        GameState state = LevelBuilder.StartProfile("Elly");
        state.ActiveScenePath = "/" + Kitchen;
        // At difficulty 0 the hint recharges fastest, and the 30-second waits below depend on it
        // being ready.
        state.DifficultyLevel = 0;
        HOScene scene = Build();
        HOGroup[] collectibles = Collectibles();
        // Leaves only collectibles[0], which is G0, unfound.
        foreach (HOGroup group in collectibles.Skip(1)) Collect(group);
        HOGroup last = collectibles[0];
        // The placed image and the door hint are moved to known spots. The two sparkle positions
        // expected below differ by (300, 40, 0), the same as the gap between these two targets.
        last.GetComponentInChildren<HOItem>().PlacedImage.transform.localPosition = new Vector3(100f, 50f, 0f);
        Find(Kitchen + "/HintAtDoor").transform.position = new Vector3(-200f, 10f, 0f);
        Transform sparkle = GameManager.Instance.HUD.HintSparkle.transform;

        EngineDriver.RunSeconds(30f);
        UICamera.Click(Find(LevelBuilder.Hud + "/BottomPanel/HintButton"));
        EngineDriver.RunSeconds(3.1f);
        // Using a hint is recorded under the scene name.
        Assert.True(state.HintUsedOnHOScene["Kitchen"]);
        Assert.InRange(Vector3.Distance(new Vector3(128.7f, -19.29f, 2f), sparkle.localPosition), 0f, 0.01f);

        Collect(last);
        Assert.True(scene.AreAllObjectsFound);
        // HiddenObjectScenesCompleted stays 0 here, whereas it reached 1 in the first test, where
        // no hint was used.
        Assert.Equal(0, state.HiddenObjectScenesCompleted);

        // With every group found, the hint moves on to the scene's own hints, and the sparkle
        // lands on HintAtDoor.
        EngineDriver.RunSeconds(30f);
        UICamera.Click(Find(LevelBuilder.Hud + "/BottomPanel/HintButton"));
        EngineDriver.RunSeconds(3.1f);
        Assert.InRange(Vector3.Distance(new Vector3(-171.3f, -59.29f, 2f), sparkle.localPosition), 0f, 0.01f);

        // Sets the state HintAtDoor checks. After it is set, the hint button shows the dialog text
        // instead of moving the sparkle.
        state.EllysKitchenFilledCupTaken = true;
        EngineDriver.RunSeconds(30f);
        UICamera.Click(Find(LevelBuilder.Hud + "/BottomPanel/HintButton"));
        EngineDriver.RunSeconds(1f);
        Assert.Equal("There is nothing more to do here at the moment.", Find(LevelBuilder.Hud + "/DialogPanel/DialogText").GetComponent<UILabel>().text);
    }
}
