/*
 * Builds the title scene at run time from three text tables, each line read with a small grammar.
 * Object lines give a path, the component types to add and an optional inactive flag. Field lines
 * set a component's field by reflection, and event lines add an NGUI handler to a button, input or
 * toggle. The fixed tables are joined with generated rows for the ten profile slots, the extras
 * room and the Yacht table. Build makes every object inactive, sets all fields, wires all events
 * and only then activates the objects not flagged inactive, so no added component wakes before its
 * fields hold their targets.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

// The title scene's objects, as the scene file would hold them: the objects the title scripts look up,
// the game's components on them, their inspector fields and the NGUI buttons' onClick targets.
public static class TitleScene
{
    // "path | components | inactive"
    public static readonly string[] Objects =
    {
        "SoundEffects | SoundEffectsController",
        "SoundEffects/MainTheme | AudioSource",
        "SoundEffects/TitleScreen_ButtonHover | AudioSource",
        "TitleScreenCamera | Camera, TitleScreenDialogController",
        "TitleScreenCamera/DialogPanel | UIPanel | inactive",
        "TitleScreenCamera/DialogPanel/Mask | UISprite",
        "TitleScreenCamera/DialogPanel/DialogText | UILabel",
        "ForegroundCamera | Camera",
        "ForegroundCamera/Cursor | tk2dSprite, SoftwareCursorController | inactive",
        "TitleScreen | TitleScreenController",
        "TitleScreen/PlayButton | tk2dSprite, BoxCollider, PlayButtonController",
        "TitleScreen/OptionsButton | tk2dSprite, BoxCollider, OptionsButtonController",
        "TitleScreen/ExtrasButton | tk2dSprite, BoxCollider, ExtrasButtonController",
        "TitleScreen/CreditsButton | tk2dSprite, BoxCollider, CreditsButtonController, OpenCreditsController",
        "TitleScreen/ExitButton | tk2dSprite, BoxCollider, ExitButtonController",
        "NameEntryPanel | UIPanel, NameEntryPanelController | inactive",
        "NameEntryPanel/Input | UIInput",
        "ProfilePanel | UIPanel",
        "ProfilePanel/ScrollView | UIPanel",
        "ProfilePanel/ScrollBar | UIScrollBar",
        "ProfilePanel/ScrollBar/Thumb | UISprite",
        "ProfilePanel/ScrollUp | UIButton, ScrollButtonController",
        "ProfilePanel/ScrollDown | UIButton, ScrollButtonController",
        "ProfilePanel/Delete | UIButton",
        "ProfilePanel/New | UIButton",
        "DifficultyPanel | UIPanel | inactive",
        "DifficultyPanel/Easy | UIButton",
        "DifficultyPanel/Normal | UIButton",
        "DifficultyPanel/Hard | UIButton",
        "OptionsPanel | UIPanel | inactive",
        "OptionsPanel/CursorCheckbox | UIToggle",
        "OptionsPanel/FullscreenCheckbox | UIToggle",
        "OptionsPanel/DialogVolumeSlider | UISlider",
        "OptionsPanel/SoundFxVolumeSlider | UISlider",
        "OptionsPanel/MusicVolumeSlider | UISlider",
        "OptionsPanel/Apply | UIButton",
        "OptionsPanel/Cancel | UIButton",
        "ExitConfirmationDialog | UIPanel | inactive",
        "ExitConfirmationDialog/Yes | UIButton",
        "ExitConfirmationDialog/No | UIButton",
        "CreditsPanel | CreditsController, CloseCreditsButtonController | inactive",
        "CreditsPanel/Credits | UIPanel",
        "CreditsPanel/Close | BoxCollider, UIButton",
        "ExtrasRoom | | inactive",
        "ExtrasRoom/Nav",
        "ExtrasRoom/Background | tk2dSprite, TitleScreenExtrasRoomController",
        "ExtrasRoom/Mask | tk2dSprite",
        "ExtrasRoom/ToTitleScreen | BoxCollider, TitleScreenExtrasNavToTitleScreen",
        "ExtrasRoomGames | | inactive",
        "ExtrasRoomGames/Yacht | tk2dSprite, BoxCollider, ExtrasRoomGamesYachtPlayController, TitleScreenExtrasRoomGamesNavToYacht",
        "ExtrasRoomGames/BonusChapter | tk2dSprite, BoxCollider, TitleScreenExtrasRoomGamesNavToBonusChapter",
        "ExtrasRoomMusic | TitleScreenExtrasRoomMusicController | inactive",
        "ExtrasRoomRightWall | TitleScreenExtrasRoomRightWallController | inactive",
        "ExtrasRoomRightWall/TrophyP | tk2dSprite, BoxCollider, ExtrasRoomShowDialog | inactive",
        "ExtrasRoomTrophyCase | TitleScreenExtrasRoomTrophyCaseController | inactive",
        "AchievementPanel | UIPanel, AchievementPanelController",
        "AchievementPanel/Background | UISprite",
        "AchievementPanel/Title | UILabel",
        "AchievementPanel/Description | UILabel",
        "SoundEffects/Yacht_RollDice | AudioSource",
        "SoundEffects/Yacht_WriteScore | AudioSource",
        "SoundEffects/AchievementEarned | AudioSource",
        "YachtGame | | inactive",
        "YachtGame/Background | YachtSceneController",
        "YachtGame/RollButton | tk2dSprite, BoxCollider, YachtRollButtonController",
        "YachtGame/ScoreButton | tk2dSprite, BoxCollider, YachtScoreButtonController",
        "YachtGame/Close | BoxCollider, ExtrasRoomGamesYachtCloseController",
        "YachtGame/Total | YachtScoreTotalController",
        "YachtGame/HighScores",
    };

    // "object:Component.field = target" (a GameObject, or the target's component of the field's type)
    public static readonly string[] Fields =
    {
        "TitleScreenCamera:TitleScreenDialogController.DialogPanel = TitleScreenCamera/DialogPanel",
        "TitleScreen:TitleScreenController.NameEntryPanel = NameEntryPanel",
        "TitleScreen:TitleScreenController.ProfilePanel = ProfilePanel",
        "TitleScreen:TitleScreenController.DifficultyPanel = DifficultyPanel",
        "TitleScreen:TitleScreenController.OptionsPanel = OptionsPanel",
        "TitleScreen:TitleScreenController.ExitConfirmationDialog = ExitConfirmationDialog",
        "TitleScreen:TitleScreenController.SoftwareCursor = ForegroundCamera/Cursor",
        "TitleScreen:TitleScreenController.ProfileList = ProfilePanel/ScrollView",
        "NameEntryPanel:NameEntryPanelController.TitleScreen = TitleScreen",
        "TitleScreen/PlayButton:PlayButtonController.DifficultyPanel = DifficultyPanel",
        "TitleScreen/PlayButton:PlayButtonController.NameEntryPanel = NameEntryPanel",
        "TitleScreen/OptionsButton:OptionsButtonController.titleScreen = TitleScreen",
        "TitleScreen/OptionsButton:OptionsButtonController.OptionsPanel = OptionsPanel",
        "TitleScreen/OptionsButton:OptionsButtonController.NameEntryPanel = NameEntryPanel",
        "TitleScreen/ExtrasButton:ExtrasButtonController.ExtrasRoom = ExtrasRoom",
        "TitleScreen/ExtrasButton:ExtrasButtonController.ProfilePanel = ProfilePanel",
        "TitleScreen/ExtrasButton:ExtrasButtonController.NameEntryPanel = NameEntryPanel",
        "TitleScreen/ExitButton:ExitButtonController.ExitConfirmationDialog = ExitConfirmationDialog",
        "TitleScreen/ExitButton:ExitButtonController.NameEntryPanel = NameEntryPanel",
        "TitleScreen/CreditsButton:OpenCreditsController.CreditsPanel = CreditsPanel",
        "TitleScreen/CreditsButton:OpenCreditsController.OpenCollider = TitleScreen/CreditsButton",
        "TitleScreen/CreditsButton:OpenCreditsController.CloseCollider = CreditsPanel/Close",
        "TitleScreen/CreditsButton:OpenCreditsController.ExtrasRoomNav = ExtrasRoom/Nav",
        "CreditsPanel:CreditsController.Credits = CreditsPanel/Credits",
        "CreditsPanel:CreditsController.CreditsOpenObject = TitleScreen/CreditsButton",
        "ProfilePanel/ScrollUp:ScrollButtonController.ScrollBar = ProfilePanel/ScrollBar",
        "ProfilePanel/ScrollUp:ScrollButtonController.ScrollViewPanel = ProfilePanel/ScrollView",
        "ProfilePanel/ScrollUp:ScrollButtonController.Thumb = ProfilePanel/ScrollBar/Thumb",
        "ProfilePanel/ScrollDown:ScrollButtonController.ScrollBar = ProfilePanel/ScrollBar",
        "ProfilePanel/ScrollDown:ScrollButtonController.ScrollViewPanel = ProfilePanel/ScrollView",
        "ProfilePanel/ScrollDown:ScrollButtonController.Thumb = ProfilePanel/ScrollBar/Thumb",
        "ExtrasRoom/Background:TitleScreenExtrasRoomController.Mask = ExtrasRoom/Mask",
        "ExtrasRoom/ToTitleScreen:TitleScreenExtrasNavToTitleScreen.TitleScreen = TitleScreen",
        "ExtrasRoom/ToTitleScreen:TitleScreenExtrasNavToTitleScreen.ProfilePanel = ProfilePanel",
        "ExtrasRoomGames/Yacht:ExtrasRoomGamesYachtPlayController.YachtGame = YachtGame",
        "ExtrasRoomRightWall/TrophyP:ExtrasRoomShowDialog.dialog = The trophy for finishing the game.",
        "AchievementPanel:AchievementPanelController.TitleLabel = AchievementPanel/Title",
        "AchievementPanel:AchievementPanelController.DescriptionLabel = AchievementPanel/Description",
        "YachtGame/Background:YachtSceneController.IsExtras = true",
        "YachtGame/Background:YachtSceneController.TotalRegion = YachtGame/Total",
        "YachtGame/Background:YachtSceneController.RollButtonController = YachtGame/RollButton",
        "YachtGame/Background:YachtSceneController.ScoreButton = YachtGame/ScoreButton",
        "YachtGame/Background:YachtSceneController.ScoreScript = YachtGame/ScoreButton",
        "YachtGame/RollButton:YachtRollButtonController.RollButton = YachtGame/RollButton",
        "YachtGame/Close:ExtrasRoomGamesYachtCloseController.ExtrasRoomGames = ExtrasRoomGames",
    };

    // "button -> object:Component.Method" (UIButton.onClick, UIInput.onSubmit, UIToggle.onChange)
    public static readonly string[] Events =
    {
        "NameEntryPanel/Input -> NameEntryPanel:NameEntryPanelController.OnSubmit",
        "ProfilePanel/ScrollUp -> ProfilePanel/ScrollUp:ScrollButtonController.ScrollUp",
        "ProfilePanel/ScrollDown -> ProfilePanel/ScrollDown:ScrollButtonController.ScrollDown",
        "ProfilePanel/Delete -> TitleScreen:TitleScreenController.DeleteProfile",
        "ProfilePanel/New -> TitleScreen:TitleScreenController.NewProfile",
        "DifficultyPanel/Easy -> TitleScreen:TitleScreenController.SelectEasy",
        "DifficultyPanel/Normal -> TitleScreen:TitleScreenController.SelectNormal",
        "DifficultyPanel/Hard -> TitleScreen:TitleScreenController.SelectHard",
        "OptionsPanel/Apply -> TitleScreen:TitleScreenController.ApplyOptions",
        "OptionsPanel/Cancel -> TitleScreen:TitleScreenController.CancelOptions",
        "ExitConfirmationDialog/Yes -> TitleScreen:TitleScreenController.ExitGame",
        "ExitConfirmationDialog/No -> TitleScreen:TitleScreenController.CancelExit",
        "CreditsPanel/Close -> CreditsPanel:CreditsController.CloseCredits",
    };

    // The profile list's ten toggles: Slot0..Slot9, each with its name, difficulty and check mark
    static IEnumerable<string> ProfileSlots()
    {
        // Ten slots, matching the toggles that TitleScreenController.RefreshProfiles fills by
        // index. Each slot line comes before its three children, because Build looks up a child's
        // parent when it makes the child.
        for (int i = 0; i < 10; i++)
        {
            yield return "ProfilePanel/ScrollView/Slot" + i + " | UIToggle";
            yield return "ProfilePanel/ScrollView/Slot" + i + "/Label | UILabel";
            yield return "ProfilePanel/ScrollView/Slot" + i + "/Difficulty | UILabel";
            yield return "ProfilePanel/ScrollView/Slot" + i + "/Check | UISprite";
        }
    }

    static IEnumerable<string> ProfileEvents()
    {
        // Every slot's toggle change calls the same SelectProfile, which then checks the toggles
        // to find the one that is on.
        for (int i = 0; i < 10; i++)
            yield return "ProfilePanel/ScrollView/Slot" + i + " -> TitleScreen:TitleScreenController.SelectProfile";
    }

    /// <summary>
    /// Each wall name serves for object names and type names alike: "Games" gives
    /// ExtrasRoom/ToGames with TitleScreenExtrasNavToGames, its room ExtrasRoomGames and that
    /// room's ToExtras.
    /// </summary>
    static readonly string[] Walls = { "Games", "Music", "RightWall", "TrophyCase" };
    /// <summary>
    /// These names are also field names on both room controllers. TrophyP is skipped when objects
    /// are generated, since Objects already declares it with its dialog component, but it still
    /// gets its fields.
    /// </summary>
    static readonly string[] Prizes = { "NecklaceEcp", "NecklaceEcs", "NecklaceHdp", "NecklaceHds", "TrophyP", "TrophyS" };
    /// <summary>
    /// Each name gives a high-score row and a YachtSceneController field made of the name plus
    /// "Score", e.g. HughScore.
    /// </summary>
    static readonly string[] Players = { "Hugh", "David", "Joshua", "Jack", "Harold", "Elly" };
    /// <summary>
    /// Used for the total's three digits and for the three digits of Elly's high-score row.
    /// </summary>
    static readonly string[] Digits = { "Hundreds", "Tens", "Ones" };

    // The trophy case's prizes (P) and their shadows (S): B1P, B1S .. C5P, C5S
    static IEnumerable<string> Trophies()
    {
        // Four metals times five numbers times P and S gives 40 names, in the order B1P, B1S, B2P,
        // B2S .. C5P, C5S.
        return from metal in "BSGC" from i in Enumerable.Range(1, 5) from shown in "PS" select "" + metal + i + shown;
    }

    static string List(string prefix, int from, int count)
    {
        // Joins the names with ", ", which is the separator Value splits list fields on:
        // List("YachtGame/Die", 0, 5) gives "YachtGame/Die0, YachtGame/Die1, YachtGame/Die2,
        // YachtGame/Die3, YachtGame/Die4".
        return string.Join(", ", Enumerable.Range(from, count).Select(i => prefix + i));
    }

    // The extras room's repeated rows: each wall and its way back, the trophies and prizes, the music tracks and their
    // sounds; the Yacht table's dice (six faces, four roll frames, a held die each), score regions, total and high scores
    static IEnumerable<string> ExtrasObjects()
    {
        foreach (string wall in Walls)
        {
            // The wall rooms these lines go under (ExtrasRoomGames, ExtrasRoomMusic,
            // ExtrasRoomRightWall, ExtrasRoomTrophyCase) are declared in Objects, so they exist
            // before these children.
            yield return "ExtrasRoom/To" + wall + " | BoxCollider, TitleScreenExtrasNavTo" + wall;
            yield return "ExtrasRoom" + wall + "/ToExtras | BoxCollider, TitleScreenExtrasNavToExtras";
        }
        // Shown trophies (P) start inactive and their shadows (S) start active.
        foreach (string trophy in Trophies())
            yield return "ExtrasRoomTrophyCase/" + trophy + " | tk2dSprite" + (trophy.EndsWith("P") ? " | inactive" : "");
        // The test is for a lowercase p, so NecklaceEcp and NecklaceHdp start inactive, while
        // NecklaceEcs, NecklaceHds and TrophyS stay active.
        foreach (string prize in Prizes.Where(p => p != "TrophyP"))
            yield return "ExtrasRoomRightWall/" + prize + " | tk2dSprite" + (prize.EndsWith("p") ? " | inactive" : "");
        for (int i = 1; i <= 11; i++)
        {
            // Each of tracks 1..11 is a sprite on the music wall plus a sound under SoundEffects.
            // Build gives that sound, like every AudioSource, its clip.
            yield return "ExtrasRoomMusic/Track" + i + " | tk2dSprite, BoxCollider, TitleScreenExtrasRoomMusicTrackController | inactive";
            yield return "SoundEffects/Track" + i + " | AudioSource";
        }
        for (int i = 0; i < 5; i++)
        {
            // Held i is made under YachtGame as a sibling of Die i, not as its child.
            yield return "YachtGame/Die" + i + " | BoxCollider, YachtDieController";
            // Faces are numbered 1..6, so the face name matches the die value. The roll frames are
            // numbered 0..3.
            for (int face = 1; face <= 6; face++)
                yield return "YachtGame/Die" + i + "/Face" + face + " | tk2dSprite | inactive";
            for (int frame = 0; frame < 4; frame++)
                yield return "YachtGame/Die" + i + "/Roll" + frame + " | tk2dSprite | inactive";
            yield return "YachtGame/Held" + i + " | tk2dSprite, BoxCollider, YachtHeldDieController | inactive";
        }
        // Thirteen score regions, 0..12. Each has a highlight and two clipped digit sprites for
        // tens and ones.
        for (int i = 0; i < 13; i++)
        {
            yield return "YachtGame/Region" + i + " | BoxCollider, YachtScoreRegionController";
            yield return "YachtGame/Region" + i + "/Highlight | tk2dSprite";
            yield return "YachtGame/Region" + i + "/Tens | tk2dClippedSprite, YachtScoreTextController";
            yield return "YachtGame/Region" + i + "/Ones | tk2dClippedSprite, YachtScoreTextController";
        }
        foreach (string digit in Digits)
            yield return "YachtGame/Total/" + digit + " | tk2dClippedSprite, YachtScoreTextController";
        foreach (string player in Players)
            yield return "YachtGame/HighScores/" + player + " | tk2dSprite";
        // Only Elly's row gets score digits. Their names have a space: "Score Hundreds", "Score
        // Tens", "Score Ones".
        foreach (string digit in Digits)
            yield return "YachtGame/HighScores/Elly/Score " + digit + " | tk2dSprite";
    }

    // The trophies and prizes are shown in the room and on their wall: both controllers point at the same objects
    static IEnumerable<string> ExtrasFields()
    {
        foreach (string wall in Walls)
        {
            // For "Games", this sets the field ExtrasRoomGames of the TitleScreenExtrasNavToGames
            // on ExtrasRoom/ToGames to the object ExtrasRoomGames. Every wall's ToExtras points
            // back at ExtrasRoom.
            yield return "ExtrasRoom/To" + wall + ":TitleScreenExtrasNavTo" + wall + ".ExtrasRoom" + wall + " = ExtrasRoom" + wall;
            yield return "ExtrasRoom" + wall + "/ToExtras:TitleScreenExtrasNavToExtras.ExtrasRoom = ExtrasRoom";
        }
        foreach (string trophy in Trophies())
        {
            // Each of the 40 trophy names must be declared as a field on both controllers, because
            // Build looks up every named field.
            yield return "ExtrasRoom/Background:TitleScreenExtrasRoomController." + trophy + " = ExtrasRoomTrophyCase/" + trophy;
            yield return "ExtrasRoomTrophyCase:TitleScreenExtrasRoomTrophyCaseController." + trophy + " = ExtrasRoomTrophyCase/" + trophy;
        }
        foreach (string prize in Prizes)
        {
            // TrophyP is included here, so both controllers reach the object Objects declares for
            // it.
            yield return "ExtrasRoom/Background:TitleScreenExtrasRoomController." + prize + " = ExtrasRoomRightWall/" + prize;
            yield return "ExtrasRoomRightWall:TitleScreenExtrasRoomRightWallController." + prize + " = ExtrasRoomRightWall/" + prize;
        }
        for (int i = 1; i <= 11; i++)
        {
            // The Track fields point at the music wall's sprites, not at the sounds under
            // SoundEffects.
            yield return "ExtrasRoom/Background:TitleScreenExtrasRoomController.Track" + i + " = ExtrasRoomMusic/Track" + i;
            yield return "ExtrasRoomMusic:TitleScreenExtrasRoomMusicController.Track" + i + " = ExtrasRoomMusic/Track" + i;
        }
        // These are list values. Whether each entry becomes a GameObject or a component is decided
        // in Value by the field's element type.
        yield return "YachtGame/Background:YachtSceneController.Dice = " + List("YachtGame/Die", 0, 5);
        yield return "YachtGame/Background:YachtSceneController.HoldDice = " + List("YachtGame/Held", 0, 5);
        yield return "YachtGame/Background:YachtSceneController.ScoreRegions = " + List("YachtGame/Region", 0, 13);
        // The roll button gets the same five dice, in the same order, as the scene controller.
        yield return "YachtGame/RollButton:YachtRollButtonController.Dice = " + List("YachtGame/Die", 0, 5);
        for (int i = 0; i < 5; i++)
        {
            // DieFaces runs Face1..Face6, so index 0 holds face 1. RollFrames runs Roll0..Roll3.
            yield return "YachtGame/Die" + i + ":YachtDieController.DieFaces = " + List("YachtGame/Die" + i + "/Face", 1, 6);
            yield return "YachtGame/Die" + i + ":YachtDieController.RollFrames = " + List("YachtGame/Die" + i + "/Roll", 0, 4);
        }
        for (int i = 0; i < 13; i++)
        {
            // The region number is written as text and converted to the field's type by Value,
            // e.g. "7" to an int.
            yield return "YachtGame/Region" + i + ":YachtScoreRegionController.RegionId = " + i;
            foreach (string part in new[] { "Highlight", "Tens", "Ones" })
                yield return "YachtGame/Region" + i + ":YachtScoreRegionController." + part + " = YachtGame/Region" + i + "/" + part;
        }
        foreach (string digit in Digits)
            yield return "YachtGame/Total:YachtScoreTotalController." + digit + " = YachtGame/Total/" + digit;
        // For example, this gives HughScore = YachtGame/HighScores/Hugh.
        foreach (string player in Players)
            yield return "YachtGame/Background:YachtSceneController." + player + "Score = YachtGame/HighScores/" + player;
    }

    // Builds the scene with its objects inactive, sets the fields, then wakes it, as Unity loads a scene
    public static void Build()
    {
        // Objects comes first because the generated rows are children of objects it declares:
        // ProfilePanel/ScrollView, SoundEffects, YachtGame and the wall rooms.
        Build(Objects.Concat(ProfileSlots()).Concat(ExtrasObjects()), Fields.Concat(ExtrasFields()), Events.Concat(ProfileEvents()));
    }

    /// <summary>
    /// Runs three full passes in order (objects, then fields, then events), so a field or event
    /// line may name any object in the object list, wherever it appears.
    /// </summary>
    public static void Build(IEnumerable<string> objects, IEnumerable<string> fields, IEnumerable<string> events)
    {
        // Maps each full path to its object, for the parent, field and event lookups. Objects to
        // be left off are collected in a list for the final activation step.
        var built = new Dictionary<string, GameObject>();
        var inactive = new List<GameObject>();
        foreach (string line in objects)
        {
            // A line splits on '|' into the path, a comma list of component types and the flag.
            // "ExtrasRoom | | inactive" has an empty type list, which adds nothing, and
            // "ExtrasRoom/Nav" has a path only.
            string[] parts = line.Split('|').Select(p => p.Trim()).ToArray();
            string path = parts[0];
            // The name is the text after the last slash, so "TitleScreen/PlayButton" makes
            // "PlayButton" under "TitleScreen". With no slash the index is -1, and the whole path
            // becomes the name of a root object.
            int slash = path.LastIndexOf('/');
            var go = new GameObject(path.Substring(slash + 1));
            // Deactivating the object before any AddComponent keeps Unity from running the new
            // components' Awake and OnEnable until the last pass, after their fields are set.
            go.SetActive(false);
            if (slash >= 0)
                go.transform.parent = built[path.Substring(0, slash)].transform;
            // A repeated path replaces the dictionary entry, so later lines that name it reach the
            // newer object.
            built[path] = go;
            if (parts.Length > 1)
                foreach (string type in parts[1].Split(',').Select(t => t.Trim()).Where(t => t.Length > 0))
                    go.AddComponent(FindType(type));
            // Only a third part that is exactly "inactive" keeps the object off at the end.
            if (parts.Length > 2 && parts[2] == "inactive")
                inactive.Add(go);
            if (go.GetComponent<AudioSource>() != null)
                go.GetComponent<AudioSource>().clip = AudioClip.Create(go.name, 44100, 1, 44100, false); // a blank second: the sounds' art is absent
            // This tag is what makes Camera.main return the title screen camera.
            if (go.name == "TitleScreenCamera")
                go.tag = "MainCamera";
        }

        foreach (string line in fields)
        {
            // The line splits at the first '=' only, so a value such as the trophy's dialog text
            // may contain '=' and still be kept whole.
            int equals = line.IndexOf('=');
            // For example, "TitleScreen:TitleScreenController.ProfileList" gives the
            // TitleScreenController on TitleScreen, with member "ProfileList".
            Component owner = Target(built, line.Substring(0, equals).Trim(), out string member);
            FieldInfo field = null;
            // Reflection does not return a base class's private fields, hence the climb. The walk
            // stops at the first class that declares the name, so a subclass field of the same
            // name takes precedence.
            for (Type type = owner.GetType(); field == null; type = type.BaseType) // a private [SerializeField] of a base class too
                field = type.GetField(member, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            // For example, OptionsPanel is a UIPanel field, so its value is the UIPanel on
            // OptionsPanel, while SoftwareCursor is a GameObject field and gets the object itself.
            field.SetValue(owner, Value(built, field.FieldType, line.Substring(equals + 1).Trim()));
        }

        foreach (string line in events)
        {
            // For example, "ProfilePanel/New -> TitleScreen:TitleScreenController.NewProfile"
            // wires ProfilePanel/New to NewProfile on TitleScreen's TitleScreenController.
            string[] sides = line.Split("->").Select(p => p.Trim()).ToArray();
            GameObject source = built[sides[0]];
            Component owner = Target(built, sides[1], out string method);
            // NGUI's EventDelegate takes the component and the method name. The cast requires the
            // handler's component to be a MonoBehaviour.
            var handler = new EventDelegate((MonoBehaviour)owner, method);
            // Checks run in order UIButton, UIInput, UIToggle, so an object with a button always
            // gets onClick. The name-entry input gets onSubmit, and the profile slots, which only
            // have toggles, get onChange.
            if (source.GetComponent<UIButton>() != null) source.GetComponent<UIButton>().onClick.Add(handler);
            else if (source.GetComponent<UIInput>() != null) source.GetComponent<UIInput>().onSubmit.Add(handler);
            else source.GetComponent<UIToggle>().onChange.Add(handler);
        }

        // Flagged objects stay off. An unflagged child of a flagged parent gets its own flag set,
        // but stays inactive in the hierarchy until the parent is activated.
        foreach (GameObject go in built.Values)
            if (!inactive.Contains(go))
                go.SetActive(true);
    }

    // A built object (or its component of the field's type), a comma-separated list of them for an array or list field,
    // or a plain value (number, bool, enum, text)
    static object Value(Dictionary<string, GameObject> built, Type type, string text)
    {
        // For arrays this takes the element type. For a generic type it takes the first type
        // argument, so a List<T> field is filled from the same comma list.
        Type element = type.IsArray ? type.GetElementType() : type.IsGenericType ? type.GetGenericArguments()[0] : null;
        if (element != null)
        {
            // Each comma item is converted by the same method with the element type, so a list of
            // paths becomes a list of objects or components. A string field is not split, because
            // it is neither an array nor generic.
            object[] items = text.Split(',').Select(t => Value(built, element, t.Trim())).ToArray();
            Array array = Array.CreateInstance(element, items.Length);
            // Array.Copy moves the object[] items into an array of the element type, which the
            // field needs. A list type is then made by passing that array to its constructor.
            Array.Copy(items, array, items.Length);
            return type.IsArray ? array : Activator.CreateInstance(type, array);
        }
        if (typeof(UnityEngine.Object).IsAssignableFrom(type))
            return type == typeof(GameObject) ? built[text] : (object)built[text].GetComponent(type);
        // Enum values are given by member name, such as "Hard".
        if (type.IsEnum)
            return Enum.Parse(type, text);
        // The invariant culture makes "0.5" read the same on any locale. "true" becomes a bool,
        // and text for a string field stays as written.
        return Convert.ChangeType(text, type, System.Globalization.CultureInfo.InvariantCulture);
    }

    static Component Target(Dictionary<string, GameObject> built, string spec, out string member)
    {
        // A spec reads "path:Component.member", so paths must not contain ':' and type names must
        // not contain '.'.
        string[] parts = spec.Split(':');
        string[] typeAndMember = parts[1].Split('.');
        member = typeAndMember[1];
        return built[parts[0]].GetComponent(FindType(typeAndMember[0]));
    }

    static Type FindType(string name)
    {
        // Searches the game scripts' assembly, then NGUI's, then UnityEngine's. The first match
        // wins.
        foreach (Assembly assembly in new[] { typeof(GameManager).Assembly, typeof(UIButton).Assembly, typeof(GameObject).Assembly })
        {
            // The prefix lets built-in Unity types be named bare, so "Camera" resolves to
            // UnityEngine.Camera.
            Type type = assembly.GetType(name) ?? assembly.GetType("UnityEngine." + name);
            if (type != null)
                return type;
        }
        // An unknown type name stops the build here, before any field or event is set.
        throw new ArgumentException("No component type " + name);
    }
}
