/*
 * Runs the title screen's profile and menu panels, doing every save, load and setting change
 * through GameManager.Instance. On start it plays the main theme, opens the name-entry panel when
 * the state has no profile name, and fills the profile list. The list's children are toggles
 * matched by index to GetAllSavedGameContexts, so child x stands for the x-th saved game. New,
 * select and delete change the manager's state and then refresh the list, while the difficulty and
 * options buttons write the state and save it.
 */
using UnityEngine;
using System.Collections.Generic;

public class TitleScreenController : MonoBehaviour
{
    // Public member data
    public GameObject NameEntryPanel;
    public GameObject ProfilePanel;
    public GameObject DifficultyPanel;
    public UIPanel OptionsPanel;
    public GameObject ExitConfirmationDialog;
    public GameObject SoftwareCursor;

    // The scroll view panel holding the profile toggles (Slot0..Slot9)
    public UIPanel ProfileList;

    // Private member data
    private float cachedVolumeDialog;
    private float cachedVolumeMusic;
    private float cachedVolumeSoundFx;

    // Initialization
    void Awake()
    {
        // Started in Awake, so the manager is running before Start here reads
        // GameManager.Instance.State.
        GameManager.Instance.StartManager();
    }

    void Start()
    {
        GameObject.Find("SoundEffects").GetComponent<SoundEffectsController>().PlayBackgroundMusic("MainTheme");

        // Ask for a name when there is no profile yet
        NameEntryPanel.SetActive(string.IsNullOrEmpty(GameManager.Instance.State.ProfileName));
        RefreshProfiles();
    }

    // Update
    void Update() {}

    // Called by the name-entry panel once a name was typed
    public void SetPlayerName()
    {
        // A fresh GameState replaces the whole state before it is named, so the new profile takes
        // nothing from the previously loaded one.
        GameManager.Instance.State = new GameState();
        GameManager.Instance.State.ProfileName = NameEntryPanel.transform.FindChild("Input").GetComponent<UIInput>().value;
        Debug.Log("TitleScreenController: New profile " + GameManager.Instance.State.ProfileName);

        // Saved before the refresh, because the list is rebuilt from the saved games.
        GameManager.Instance.SaveGame();
        RefreshProfiles();
    }

    // The profile panel's New button: ask for the new profile's name
    public void NewProfile()
    {
        NameEntryPanel.SetActive(true);
    }

    // Fill the profile toggles from the saved games
    public void RefreshProfiles()
    {
        GameManager.Instance.RefreshSavedGameContexts();
        List<SaveGameManager.SavedGameContext> contexts = GameManager.Instance.GetAllSavedGameContexts();

        // With 3 saved games and 10 slots, slots 0..2 are filled and slots 3..9 hidden. Saved
        // games beyond the slot count are not shown.
        for (int x = 0; x < ProfileList.transform.childCount; x++)
        {
            Transform slot = ProfileList.transform.GetChild(x);
            bool isUsed = x < contexts.Count;
            slot.gameObject.SetActive(isUsed);

            if (isUsed)
            {
                // Only the slot whose name equals the current state's profile name gets the check
                // mark and an on toggle.
                bool isActive = contexts[x].ProfileName == GameManager.Instance.State.ProfileName;
                slot.FindChild("Label").GetComponent<UILabel>().text = contexts[x].ProfileName;
                // The saved int is cast to DifficultyLevel for display: 0 shows "Easy", 2 shows
                // "Hard", and a value outside 0..2 shows as a number.
                slot.FindChild("Difficulty").GetComponent<UILabel>().text = ((DifficultyLevel)GameManager.Instance.GetSaveGameDifficulty(contexts[x])).ToString();
                slot.FindChild("Check").GetComponent<UISprite>().color = isActive ? Color.white : Color.clear;
                slot.GetComponent<UIToggle>().value = isActive;
            }
        }
    }

    // A profile toggle was clicked: load the profile whose toggle is now on
    public void SelectProfile()
    {
        List<SaveGameManager.SavedGameContext> contexts = GameManager.Instance.GetAllSavedGameContexts();

        // Bounded by both counts, so a slot with no saved game behind it is never read.
        for (int x = 0; x < contexts.Count && x < ProfileList.transform.childCount; x++)
        {
            // The profile already loaded is skipped, so clicking its own toggle only refreshes the
            // list.
            if (ProfileList.transform.GetChild(x).GetComponent<UIToggle>().value && contexts[x].ProfileName != GameManager.Instance.State.ProfileName)
            {
                Debug.Log("TitleScreenController: Loading profile " + contexts[x].ProfileName);
                GameManager.Instance.LoadGame(contexts[x]);
                break;
            }
        }

        // Refreshed even when nothing was loaded, which resets the toggles and check marks to the
        // current profile.
        RefreshProfiles();
    }

    // Delete the active profile and fall back to the most recent one left
    public void DeleteProfile()
    {
        List<SaveGameManager.SavedGameContext> contexts = GameManager.Instance.GetAllSavedGameContexts();
        // Find gives null when the current name has no save, such as a fresh unsaved state, and
        // then nothing is deleted.
        SaveGameManager.SavedGameContext active = contexts.Find(c => c.ProfileName == GameManager.Instance.State.ProfileName);

        if (active != null)
        {
            Debug.Log("TitleScreenController: Deleting profile " + active.ProfileName);
            GameManager.Instance.DeleteProfile(active);
        }

        SaveGameManager.SavedGameContext mostRecent = GameManager.Instance.GetMostRecentSavedGameContext();
        // If no save is left, a blank state is made and the name-entry panel asks for a new
        // profile.
        if (mostRecent != null)
        {
            GameManager.Instance.LoadGame(mostRecent);
        }
        else
        {
            GameManager.Instance.State = new GameState();
            NameEntryPanel.SetActive(true);
        }

        RefreshProfiles();
    }

    // Difficulty panel buttons for a new game
    public void SelectEasy() { StartNewGame(DifficultyLevel.Easy); }
    public void SelectNormal() { StartNewGame(DifficultyLevel.Normal); }
    public void SelectHard() { StartNewGame(DifficultyLevel.Hard); }

    void StartNewGame(DifficultyLevel difficulty)
    {
        // Stored as an int: Easy 0, Normal 1, Hard 2.
        GameManager.Instance.State.DifficultyLevel = (int)difficulty;
        GameManager.Instance.SaveGame();
        DifficultyPanel.SetActive(false);
        GameManager.Instance.Play();
    }

    // Options panel
    public void CacheAudioValues()
    {
        // These copies are what CancelOptions restores, so this must run when the options panel
        // opens. If it never ran, the cached volumes are still 0.
        cachedVolumeDialog = GameManager.Instance.State.VolumeDialog;
        cachedVolumeMusic = GameManager.Instance.State.VolumeMusic;
        cachedVolumeSoundFx = GameManager.Instance.State.VolumeSoundFx;
    }

    public void ApplyOptions()
    {
        // The controls are found by child name, so these names must match the options panel's
        // children.
        GameManager.Instance.ApplyOptions(OptionsPanel.transform.FindChild("CursorCheckbox").GetComponent<UIToggle>().value,
                                          SoftwareCursor,
                                          OptionsPanel.transform.FindChild("FullscreenCheckbox").GetComponent<UIToggle>().value,
                                          OptionsPanel.transform.FindChild("DialogVolumeSlider").GetComponent<UISlider>().value,
                                          OptionsPanel.transform.FindChild("SoundFxVolumeSlider").GetComponent<UISlider>().value,
                                          OptionsPanel.transform.FindChild("MusicVolumeSlider").GetComponent<UISlider>().value);

        GameObject.Find("SoundEffects").GetComponent<SoundEffectsController>().UpdateVolumes();

        GameManager.Instance.SaveGame();
        OptionsPanel.gameObject.SetActive(false);
    }

    public void CancelOptions()
    {
        // The argument order here is dialog, sound effects, music.
        GameManager.Instance.ApplyAudioOptions(cachedVolumeDialog, cachedVolumeSoundFx, cachedVolumeMusic);
        GameObject.Find("SoundEffects").GetComponent<SoundEffectsController>().UpdateVolumes();

        // The panel closes without SaveGame, so the restored volumes are not written to the save.
        OptionsPanel.gameObject.SetActive(false);
    }

    // Exit confirmation dialog
    public void ExitGame()
    {
        Application.Quit();
    }

    public void CancelExit()
    {
        ExitConfirmationDialog.SetActive(false);
    }
}
