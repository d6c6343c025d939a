/*
 * Describes a level scene as three string tables (object lines, field assignments and
 * button-to-method events), merges a test's own lines into them and hands the result to
 * TitleScene.Build. The fixed tables hold hand-written lines. GeneratedObjects, GeneratedFields
 * and GeneratedEvents produce the repeated lines from shared counts and name arrays, so object
 * lines and the fields that point at them stay in step. StartProfile or StartIn must put a
 * GameState on GameManager.Instance before Build; StartIn sets the saved scene and inventory first
 * and only then builds. After the build the FillCamera object gets the MainCamera tag.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

// A level scene's shared objects, as the level's scene file would hold them: the GameHUD with its HUDController and
// panels, SoundEffects, the cameras, the FillScenes/EmbedScenes roots and the TestGameLoader (built last, as its Awake
// looks the others up), through the generic builder TitleScene.Build.
//
// Usage (other tests): give the profile, then build with your own scene objects, fields and events, then run frames.
//   LevelBuilder.StartProfile("Elly").ActiveScenePath = "/FillScenes/Basement";
//   LevelBuilder.Build(new[] { "FillScenes/Basement | HOScene", "FillScenes/Basement/Background | BasementSceneController" },
//                      new[] { "FillScenes/Basement:HOScene.SceneName = Basement" }, new string[0]);
//   EngineDriver.RunFrames(2);   // HOScene.Start hides the scene, the loader navigates to it
// - Lines are the builder's: "path | Components | inactive", "object:Component.field = target, or a value, or a, b, c
//   for an array/list", "button -> object:Component.Method". HUD paths start with LevelBuilder.Hud.
// - An extra object line with the path of a table line replaces it (e.g. Hud + "/MapPanel/Background | MapChapter1Controller").
// - LevelBuilder.Sounds("Name", ...) gives SoundEffects children for the sounds your scripts play.
// - Without ActiveScenePath, set the loader's first scene: "Loader:TestGameLoader.InitialScene = FillScenes/Basement".
public static class LevelBuilder
{
    /// <summary>
    /// Public so tests can find HUD objects by path. Every HUD line in the tables starts with it,
    /// so a test's replacement line for a HUD object must start with it too.
    /// </summary>
    public const string Hud = "UI Root (2D)/Camera/Anchor/GameHUD";
    /// <summary>
    /// Short private alias that keeps the long table lines readable; it always equals Hud.
    /// </summary>
    const string H = Hud;

    /// <summary>
    /// GeneratedObjects passes these names through Sounds, so each one becomes a SoundEffects child
    /// with an AudioSource.
    /// </summary>
    static readonly string[] HudSounds = { "AchievementEarned", "Chapter1_HotKnobAndCup", "GuardianSuite_SharpenPencil",
        "HiddenObjectFound", "HintActivate", "HintRecharge", "ItemToInventory", "JournalClick", "JournalClose",
        "JournalWriting", "MiniGameComplete", "OpenMap", "Walking" };

    // The journal's task labels, "[ ] " and the task's name, in TaskPanelController.Task's order (the scene's texts are absent)
    static readonly string[] TaskNames = typeof(TaskPanelController.Task).GetFields().OrderBy(f => (int)f.GetValue(null)).Select(f => f.Name).ToArray();

    /// <summary>
    /// Each name yields an inactive sprite object at CombinePath(name) and a HUDController field
    /// named InventoryCombine plus the name that points at it, so a new name needs nothing else in
    /// this class.
    /// </summary>
    static readonly string[] Combines = { "Forceps", "Knob", "Skimmer", "GrapplingHook", "SharpenedPencil", "TorchMoss", "TorchLit" };

    /// <summary>
    /// Each name is both a HUDController field and a direct GameHUD child, since GeneratedFields
    /// assigns HUDController.&lt;name&gt; = GameHUD/&lt;name&gt;. Each of these 24 names has its
    /// object line in Objects, and any new entry needs one as well.
    /// </summary>
    static readonly string[] HudPanels = { "NewInventoryDialog", "SelectedItemPanel", "DialogPanel", "AchievementPanel", "EmptyPanel",
        "PauseMenuPanel", "OptionsPanel", "ExitConfirmPanel", "BottomPanel", "MovieFramePanel", "NavTooltipPanel", "CenterPanel",
        "JournalPanel", "MapPanel", "TaskPanel", "TutorialPanel", "FillBlock", "EmbedBlock", "EmbedFrameBlock", "TransitionPanel",
        "PuzzleInstructionsPanel", "HintActiveSparkle", "TaskActiveSparkle", "HintSparkle" };

    /// <summary>
    /// Parents come before their children, and a line whose third part reads inactive starts
    /// deactivated. An empty middle part, as for TransitionPlane, means an object with no
    /// components. The objects made by GeneratedObjects hang under parents listed here.
    /// </summary>
    public static readonly string[] Objects =
    {
        "SoundEffects | SoundEffectsController",
        "ForegroundCamera | Camera",
        "ForegroundCamera/Cursor | tk2dSprite, SoftwareCursorController | inactive",
        "FillCamera | Camera, AspectUtility, BlurEffect",
        "EmbedCamera | Camera, CameraClipHelper",
        "TransitionCamera | Camera, TransitionCameraController",
        "TransitionCamera/TransitionPlane | | inactive",
        "TransitionCamera/Backdrop",
        "FillScenes",
        "EmbedScenes",
        "UI Root (2D)",
        "UI Root (2D)/Camera | Camera, UICamera",
        "UI Root (2D)/Camera/Anchor",
        H + " | HUDController",
        H + "/BottomPanel",
        H + "/BottomPanel/HintButton | UIButton",
        H + "/BottomPanel/HintButton/Fill | UISprite",
        H + "/BottomPanel/SkipButton | UIButton | inactive",
        H + "/BottomPanel/SkipButton/Fill | UISprite",
        H + "/BottomPanel/JournalButton | UISprite, UISpriteAnimationEx, JournalButtonController",
        H + "/BottomPanel/MapButton | UISprite, UISpriteAnimationEx, MapButtonController",
        H + "/CenterPanel | BoxCollider, CenterPanelController",
        H + "/CenterPanel/FinderPanel",
        H + "/CenterPanel/FinderPanel/FinderItemPanel | UIPanel",
        H + "/CenterPanel/InventoryPanel",
        H + "/CenterPanel/InventoryPanel/PageLeftButton | UIButton",
        H + "/CenterPanel/InventoryPanel/PageLeftButton/Arrow | UISprite",
        H + "/CenterPanel/InventoryPanel/PageRightButton | UIButton",
        H + "/CenterPanel/InventoryPanel/PageRightButton/Arrow | UISprite",
        H + "/CenterPanel/InventoryPanel/InventoryItemButtons",
        H + "/SelectedItemPanel | | inactive",
        H + "/SelectedItemPanel/SelectedInventoryItemImage | UISprite",
        H + "/NewInventoryDialog | UIPanel | inactive",
        H + "/NewInventoryDialog/Mask | UISprite",
        H + "/NewInventoryDialog/Label | UILabel",
        H + "/NewInventoryDialog/LargeInventoryImage | UISprite",
        H + "/NewInventoryDialog/NewInventoryItemPanel | UISprite",
        H + "/NewInventoryDialog/OKButton | UIButton",
        H + "/NewInventoryDialog/OKButton/Background | UISprite",
        H + "/NewInventoryDialog/OKButton/Label | UILabel",
        H + "/DialogPanel | UIPanel | inactive",
        H + "/DialogPanel/Mask | UISprite",
        H + "/DialogPanel/DialogText | UILabel",
        H + "/AchievementPanel | UIPanel, AchievementPanelController",
        H + "/AchievementPanel/Background | UISprite",
        H + "/AchievementPanel/Title | UILabel",
        H + "/AchievementPanel/Description | UILabel",
        H + "/EmptyPanel | UIPanel, EmptyPanelController | inactive",
        H + "/PauseMenuPanel | UIPanel, PauseMenuController | inactive",
        H + "/PauseMenuPanel/Mask | UISprite",
        H + "/PauseMenuPanel/Resume | UIButton",
        H + "/PauseMenuPanel/Options | UIButton",
        H + "/PauseMenuPanel/Exit | UIButton",
        H + "/ExitConfirmPanel | UIPanel | inactive",
        H + "/ExitConfirmPanel/Yes | UIButton",
        H + "/ExitConfirmPanel/No | UIButton",
        H + "/OptionsPanel | UIPanel | inactive",
        H + "/OptionsPanel/Mask | UISprite",
        H + "/OptionsPanel/CursorCheckbox | UIToggle",
        H + "/OptionsPanel/FullscreenCheckbox | UIToggle",
        H + "/OptionsPanel/DialogVolumeSlider | UISlider",
        H + "/OptionsPanel/SoundFxVolumeSlider | UISlider",
        H + "/OptionsPanel/MusicVolumeSlider | UISlider",
        H + "/OptionsPanel/Apply | UIButton",
        H + "/OptionsPanel/Cancel | UIButton",
        H + "/MovieFramePanel | UIPanel, MovieFrameController | inactive",
        H + "/MovieFramePanel/TopFrame | UISprite",
        H + "/MovieFramePanel/BottomFrame | UISprite",
        H + "/MovieFramePanel/Script | UILabel",
        H + "/MovieFramePanel/Mask | UISprite | inactive",
        H + "/MovieFramePanel/FullScreenScript | UILabel | inactive",
        H + "/MovieFramePanel/SkipDialogPanel | UIPanel | inactive",
        H + "/MovieFramePanel/SkipDialogPanel/SkipDialogButton | UIButton",
        H + "/MovieFramePanel/SkipDialogPanel/SkipDialogButton/Background | UISprite",
        H + "/NavTooltipPanel | UIPanel, NavTooltipPanelController",
        H + "/NavTooltipPanel/Label | UILabel",
        H + "/NavTooltipPanel/Center | UISprite",
        H + "/NavTooltipPanel/Left | UISprite",
        H + "/NavTooltipPanel/Right | UISprite",
        H + "/JournalPanel | UIPanel, JournalPanelController | inactive",
        H + "/JournalPanel/TaskInfo | UILabel",
        H + "/JournalPanel/PageLeft | UIButton",
        H + "/JournalPanel/PageRight | UIButton",
        H + "/JournalPanel/TaskList | UIButton",
        H + "/JournalPanel/Close | UIButton",
        H + "/JournalPanel/Pages",
        H + "/JournalPanel/Tasks",
        H + "/MapPanel | UIPanel, MapPanelController | inactive",
        H + "/MapPanel/Background | MapController",
        H + "/MapPanel/Close | UIButton",
        H + "/TaskPanel | UIPanel, TaskPanelController",
        H + "/TaskPanel/Title | UILabel",
        H + "/TaskPanel/Label | UILabel",
        H + "/TutorialPanel | UIPanel, TutorialPanelController | inactive",
        H + "/TutorialPanel/Skip | UIButton",
        H + "/FillBlock | BoxCollider | inactive",
        H + "/EmbedBlock | BoxCollider | inactive",
        H + "/EmbedFrameBlock | BoxCollider | inactive",
        H + "/TransitionPanel | UIPanel",
        H + "/TransitionPanel/Background | UISprite",
        H + "/PuzzleInstructionsPanel | UIPanel | inactive",
        H + "/PuzzleInstructionsPanel/Label | UILabel",
        H + "/HintActiveSparkle | tk2dSprite, tk2dSpriteAnimator | inactive",
        H + "/TaskActiveSparkle | tk2dSprite, tk2dSpriteAnimator | inactive",
        H + "/HintSparkle",
        H + "/HintSparkle/HintParticleEffect | ParticleSystem",
    };

    /// <summary>
    /// The list values use the same counts as the loops in GeneratedObjects: 12 finder labels and
    /// lines, 16 inventory slots, 57 journal pages and one task label per TaskNames entry. Changing
    /// a count in only one place makes a field point at objects that are not built. Pages and slots
    /// are numbered from 0 and tasks from 1, so MinTask is 1 and MaxTask is the task count; with
    /// seven Task members the labels would run Task1 to Task7.
    /// </summary>
    public static readonly string[] Fields =
    {
        "FillCamera:Camera.orthographic = true",
        "EmbedCamera:Camera.orthographic = true",
        "EmbedCamera:CameraClipHelper.embedSceneRoot = EmbedScenes",
        "TransitionCamera:TransitionCameraController.TransitionPlane = TransitionCamera/TransitionPlane",
        "TransitionCamera:TransitionCameraController.Backdrop = TransitionCamera/Backdrop",
        H + ":HUDController.SoftwareCursor = ForegroundCamera/Cursor",
        H + ":HUDController.SoundEffects = SoundEffects",
        H + "/CenterPanel:CenterPanelController.FinderPanel = " + H + "/CenterPanel/FinderPanel",
        H + "/CenterPanel:CenterPanelController.InventoryPanel = " + H + "/CenterPanel/InventoryPanel",
        H + "/CenterPanel:CenterPanelController.InventoryItemButtons = " + H + "/CenterPanel/InventoryPanel/InventoryItemButtons",
        H + "/CenterPanel:CenterPanelController.FinderLabel = " + GameTest.List(12, i => H + "/CenterPanel/FinderPanel/FinderItemPanel/Label" + i),
        H + "/CenterPanel:CenterPanelController.Lines = " + GameTest.List(12, i => H + "/CenterPanel/FinderPanel/FinderItemPanel/Line" + i),
        H + "/CenterPanel:CenterPanelController.InventoryItemSlot = " + GameTest.List(16, i => H + "/CenterPanel/InventoryPanel/InventoryItemButtons/Slot" + i),
        H + "/NavTooltipPanel:NavTooltipPanelController.TooltipLabel = " + H + "/NavTooltipPanel/Label",
        H + "/NavTooltipPanel:NavTooltipPanelController.CenterSprite = " + H + "/NavTooltipPanel/Center",
        H + "/NavTooltipPanel:NavTooltipPanelController.LeftSprite = " + H + "/NavTooltipPanel/Left",
        H + "/NavTooltipPanel:NavTooltipPanelController.RightSprite = " + H + "/NavTooltipPanel/Right",
        H + "/AchievementPanel:AchievementPanelController.TitleLabel = " + H + "/AchievementPanel/Title",
        H + "/AchievementPanel:AchievementPanelController.DescriptionLabel = " + H + "/AchievementPanel/Description",
        H + "/MovieFramePanel:MovieFrameController.SkipDialogPanel = " + H + "/MovieFramePanel/SkipDialogPanel",
        H + "/MovieFramePanel:MovieFrameController.Script = " + H + "/MovieFramePanel/Script",
        H + "/MovieFramePanel:MovieFrameController.Mask = " + H + "/MovieFramePanel/Mask",
        H + "/MovieFramePanel:MovieFrameController.FullScreenScript = " + H + "/MovieFramePanel/FullScreenScript",
        H + "/JournalPanel:JournalPanelController.TaskInfo = " + H + "/JournalPanel/TaskInfo",
        H + "/JournalPanel:JournalPanelController.Pages = " + GameTest.List(57, i => H + "/JournalPanel/Pages/Page" + i),
        H + "/JournalPanel:JournalPanelController.Tasks = " + GameTest.List(TaskNames.Length, i => H + "/JournalPanel/Tasks/Task" + (i + 1)),
        H + "/JournalPanel:JournalPanelController.MinTask = 1",
        H + "/JournalPanel:JournalPanelController.MaxTask = " + TaskNames.Length,
        H + "/TutorialPanel:TutorialPanelController.Skip = " + H + "/TutorialPanel/Skip",
        H + "/TutorialPanel/Step3:TutorialStep3Controller.HookText = " + H + "/TutorialPanel/Step3/HookText",
    };

    /// <summary>
    /// Each line wires a HUD button to a method. The sixteen inventory slot buttons are wired in
    /// GeneratedEvents instead.
    /// </summary>
    public static readonly string[] Events =
    {
        H + "/BottomPanel/HintButton -> " + H + ":HUDController.ShowHint",
        H + "/BottomPanel/SkipButton -> " + H + ":HUDController.SkipPuzzle",
        H + "/CenterPanel/InventoryPanel/PageLeftButton -> " + H + "/CenterPanel:CenterPanelController.PageLeft",
        H + "/CenterPanel/InventoryPanel/PageRightButton -> " + H + "/CenterPanel:CenterPanelController.PageRight",
        H + "/NewInventoryDialog/OKButton -> " + H + ":HUDController.AddItemToInventory",
        H + "/PauseMenuPanel/Resume -> " + H + ":HUDController.ResumeGame",
        H + "/PauseMenuPanel/Options -> " + H + ":HUDController.DisplayOptions",
        H + "/PauseMenuPanel/Exit -> " + H + ":HUDController.DisplayExitConfirmation",
        H + "/ExitConfirmPanel/Yes -> " + H + ":HUDController.ReturnToMainMenu",
        H + "/ExitConfirmPanel/No -> " + H + ":HUDController.CancelExit",
        H + "/OptionsPanel/Apply -> " + H + ":HUDController.ApplyOptions",
        H + "/OptionsPanel/Cancel -> " + H + ":HUDController.CancelOptions",
        H + "/MovieFramePanel/SkipDialogPanel/SkipDialogButton -> " + H + "/MovieFramePanel:MovieFrameController.Advance",
        H + "/JournalPanel/PageLeft -> " + H + "/JournalPanel:JournalPanelController.PageLeft",
        H + "/JournalPanel/PageRight -> " + H + "/JournalPanel:JournalPanelController.PageRight",
        H + "/JournalPanel/TaskList -> " + H + "/JournalPanel:JournalPanelController.ShowTaskList",
        H + "/JournalPanel/Close -> " + H + "/JournalPanel:JournalPanelController.Close",
        H + "/MapPanel/Close -> " + H + "/MapPanel:MapPanelController.Close",
        H + "/TutorialPanel/Skip -> " + H + "/TutorialPanel:TutorialPanelController.SkipTutorial",
    };

    /// <summary>
    /// Returns a lazy sequence that can be concatenated into a test's object lines;
    /// Sounds("Walking") yields "SoundEffects/Walking | AudioSource", and no names give an empty
    /// sequence. Names are not checked, so a name already in HudSounds produces a table path, which
    /// Build then treats as a replacement.
    /// </summary>
    public static IEnumerable<string> Sounds(params string[] names)
    {
        return names.Select(n => "SoundEffects/" + n + " | AudioSource");
    }

    // The generated parts of the table: the HUD's panel fields, sounds, finder lines, inventory slots, journal pages and
    // tasks, tutorial steps, the inventory combine animations
    static IEnumerable<string> GeneratedObjects()
    {
        // The HUD's own sounds come first, ahead of any that a test adds.
        foreach (string line in Sounds(HudSounds)) yield return line;
        // Twelve label and line pairs, indices 0 to 11, matching the FinderLabel and Lines lists;
        // the lines start inactive.
        for (int i = 0; i < 12; i++)
        {
            yield return H + "/CenterPanel/FinderPanel/FinderItemPanel/Label" + i + " | UILabel";
            yield return H + "/CenterPanel/FinderPanel/FinderItemPanel/Line" + i + " | UISprite | inactive";
        }
        // Sixteen slots, Slot0 to Slot15, each with an inactive InventoryImage child; LevelTests
        // checks the sprite name on Slot1's child.
        for (int i = 0; i < 16; i++)
        {
            yield return H + "/CenterPanel/InventoryPanel/InventoryItemButtons/Slot" + i + " | UIButton";
            yield return H + "/CenterPanel/InventoryPanel/InventoryItemButtons/Slot" + i + "/InventoryImage | UISprite | inactive";
        }
        // Pages 0 to 56 are bare inactive objects, matching the 57 entries of
        // JournalPanelController.Pages.
        for (int i = 0; i < 57; i++)
            yield return H + "/JournalPanel/Pages/Page" + i + " | | inactive";
        // Task labels are numbered from 1, so TaskNames entry 0 goes to Task1.
        for (int i = 0; i < TaskNames.Length; i++)
            yield return H + "/JournalPanel/Tasks/Task" + (i + 1) + " | UILabel";
        // Eight steps, all inactive. Only i == 3 adds TutorialStep3Controller, giving
        // "…/TutorialPanel/Step3 | UIPanel, TutorialStep3Controller | inactive", while Step2 gets
        // "UIPanel" alone.
        for (int i = 1; i <= 8; i++)
            yield return H + "/TutorialPanel/Step" + i + " | UIPanel" + (i == 3 ? ", TutorialStep3Controller" : "") + " | inactive";
        // Comes after the Step3 line, so its parent is already in the table; this label is the
        // target of the HookText field in Fields.
        yield return H + "/TutorialPanel/Step3/HookText | UILabel";
        // CombinePath puts two of these under EmbedCamera and the rest under GameHUD.
        foreach (string name in Combines)
            yield return CombinePath(name) + " | tk2dSprite, tk2dSpriteAnimator | inactive";
    }

    /// <summary>
    /// Field lines for the generated objects; Build places them between the fixed Fields and a
    /// test's own fields.
    /// </summary>
    static IEnumerable<string> GeneratedFields()
    {
        // Example: "OptionsPanel" gives ".../GameHUD:HUDController.OptionsPanel =
        // .../GameHUD/OptionsPanel".
        foreach (string panel in HudPanels)
            yield return H + ":HUDController." + panel + " = " + H + "/" + panel;
        // Uses CombinePath, so the field and the object line always agree on where the object
        // lives.
        foreach (string name in Combines)
            yield return H + ":HUDController.InventoryCombine" + name + " = " + CombinePath(name);
        // Each label's text is "[ ] " followed by the task's name, in TaskNames order; Task1 gets
        // "[ ] " and the first name.
        for (int i = 0; i < TaskNames.Length; i++)
            yield return H + "/JournalPanel/Tasks/Task" + (i + 1) + ":UILabel.text = [ ] " + TaskNames[i];
        // Step fields 1 to 8 match the eight steps built in GeneratedObjects.
        for (int i = 1; i <= 8; i++)
            yield return H + "/TutorialPanel:TutorialPanelController.Step" + i + " = " + H + "/TutorialPanel/Step" + i;
    }

    /// <summary>
    /// Button wirings for the inventory slots built in GeneratedObjects.
    /// </summary>
    static IEnumerable<string> GeneratedEvents()
    {
        // Method names are numbered from 1 while slots are numbered from 0: Slot0 calls
        // SetSelectedItemToItem1 and Slot15 calls SetSelectedItemToItem16.
        for (int i = 0; i < 16; i++)
            yield return H + "/CenterPanel/InventoryPanel/InventoryItemButtons/Slot" + i + " -> " + H + ":HUDController.SetSelectedItemToItem" + (i + 1);
    }

    // The pencil and grappling hook combine in front of the embed camera, the others on the HUD
    static string CombinePath(string name)
    {
        // "SharpenedPencil" gives "EmbedCamera/InventoryCombineSharpenedPencil", while "Knob"
        // gives Hud + "/InventoryCombineKnob". Any name other than those two goes under the HUD.
        return (name == "SharpenedPencil" || name == "GrapplingHook" ? "EmbedCamera" : H) + "/InventoryCombine" + name;
    }

    /// <summary>
    /// Shorthand for a test that adds only object lines, with no fields or events of its own.
    /// </summary>
    public static void Build(params string[] extraObjects)
    {
        Build(extraObjects, new string[0], new string[0]);
    }

    // The table with the test's own objects, fields and events; the loader comes last, as its Awake finds the others
    public static void Build(IEnumerable<string> objects, IEnumerable<string> fields, IEnumerable<string> events)
    {
        // The fixed lines then the generated ones, kept as a list so a test's line can replace one
        // in place.
        var lines = Objects.Concat(GeneratedObjects()).ToList();
        // Test lines whose path is not in the table. They go after it, so any parents from the
        // table are already there.
        var extras = new List<string>();
        foreach (string line in objects)
        {
            // Compares only the path before the first '|', so "FillScenes | X" matches the table
            // line "FillScenes". The search covers the table and generated lines but not earlier
            // extras. Two test lines with the same new path are therefore both appended, while two
            // lines for one table path leave the later one in place.
            int index = lines.FindIndex(l => PathOf(l) == PathOf(line));
            // Replacing in place keeps the table's order, so children listed later still find
            // their parent. The old line's components and inactive flag are dropped, so the new
            // line must give everything the object needs.
            if (index >= 0) lines[index] = line;
            else extras.Add(line);
        }
        // The loader line is always last, after the test's extras. Field and event lines follow
        // the same order: fixed ones, then generated ones, then the test's.
        TitleScene.Build(lines.Concat(extras).Append("Loader | TestGameLoader"),
            Fields.Concat(GeneratedFields()).Concat(fields), Events.Concat(GeneratedEvents()).Concat(events));
        // Done after the build, on the FillCamera object the table made; MainCamera is the tag
        // Unity's Camera.main looks for.
        EngineDriver.FindAnywhere("FillCamera").tag = "MainCamera";
    }

    static string PathOf(string line)
    {
        // "ForegroundCamera/Cursor | tk2dSprite, SoftwareCursorController | inactive" gives
        // "ForegroundCamera/Cursor"; a line without '|', such as "FillScenes", comes back whole
        // and trimmed.
        return line.Split('|')[0].Trim();
    }

    // The profile (started before by the test, or here) in the scene at path, with items in its inventory; the level built
    // with the test's objects and fields
    public static GameState StartIn(string path, IEnumerable<string> objects, IEnumerable<string> fields, params HUDController.InventoryItem[] items)
    {
        // Keeps the current state when its profile is already "Elly", so flags a test set after
        // StartProfile("Elly") survive. Any other profile, or no state at all, is replaced by a
        // new "Elly" profile through StartProfile, which also starts the manager.
        GameState state = GameManager.Instance.State != null && GameManager.Instance.State.ProfileName == "Elly" ? GameManager.Instance.State : StartProfile("Elly");
        // Set before Build, as the level reads the saved scene when it starts.
        state.ActiveScenePath = path;
        // Items fill the inventory from slot 0 and overwrite what is there, while later slots keep
        // their values. More items than the array holds makes CopyTo throw.
        items.CopyTo(state.ItemsInInventoryArray, 0);
        // Adds no events; a test that needs some calls Build itself.
        Build(objects, fields, new string[0]);
        return state;
    }

    // The profile a level starts with (GameManager started on the saves, as the title screen leaves it)
    public static GameState StartProfile(string name)
    {
        // The manager is started before the state is assigned, so the new profile is what State
        // holds afterwards.
        GameManager.Instance.StartManager();
        // Only ProfileName is set here. A test sets the saved scene, level, flags or items on the
        // returned object before building.
        GameManager.Instance.State = new GameState { ProfileName = name };
        return GameManager.Instance.State;
    }
}
