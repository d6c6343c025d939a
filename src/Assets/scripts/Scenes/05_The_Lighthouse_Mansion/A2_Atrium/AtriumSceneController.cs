/*
 * Restores the atrium from GameManager state. Start hides the video object, and also the character
 * once the cutscene is done. Navigate starts music and ambient sound, enables the scene objects
 * after the cutscene and hides each taken item. ShowHenryJournal, called when the video ends, adds
 * the active scene's journal content after a 2 s delay.
 */
using UnityEngine;
using System.Collections;

public class AtriumSceneController : MonoBehaviour {

    public GameObject Table;
    public GameObject Bowl;
    public GameObject Henry;

    public GameObject HenryInAtrium;

    public GameObject BackgroundMusic;
    public GameObject DeckB;
	public GameObject UpperHallway;
	public GameObject Lounge;
    public GameObject NailFile;
    public GameObject Key;

	// Use this for initialization
	void Start () {
		HenryInAtrium.SetActive(false);

        if (GameManager.Instance.State.IsAtriumHenryCutsceneComplete)
        {
            Henry.SetActive(false);
        }
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// Reads the active scene when the delay ends, not when the coroutine starts.
    /// </summary>
    IEnumerator DoJournal()
    {
        yield return new WaitForSeconds(2f);
    
        GameManager.Instance.State.ActiveScene.GetComponent<HOScene>().AddContentToJournal();
    }

    public void ShowHenryJournal()
    {
        StartCoroutine(DoJournal());
    }

	void Navigate ()
	{
        if (BackgroundMusic != null)
        {
            GameManager.Instance.HUD.SoundEffects.PlayBackgroundMusic(BackgroundMusic.name);
        }
		GameManager.Instance.HUD.SoundEffects.Play("Atrium_AmbientNoise", true, true);

        if (GameManager.Instance.State.IsAtriumHenryCutsceneComplete)
        {
            DeckB.SetActive(true);
            UpperHallway.SetActive(true);
            Lounge.SetActive(true);
            Bowl.SetActive(true);
            Table.SetActive(true);
        }

        // These checks run after the cutscene block, so a taken bowl stays hidden even though that
        // block just enabled it.
        if (GameManager.Instance.State.IsAtriumTableClockKeyTaken)
        {
            Key.SetActive(false);
        }
        if (GameManager.Instance.State.IsAtriumTableNailFileTaken)
        {
            NailFile.SetActive(false);
        }
        if (GameManager.Instance.State.IsAtriumBowlBowlTaken)
        {
            Bowl.SetActive(false);
        }
        // The table is hidden only when both the clock key and the nail file are taken; either one
        // alone leaves it shown.
        if (GameManager.Instance.State.IsAtriumTableClockKeyTaken && GameManager.Instance.State.IsAtriumTableNailFileTaken)
        {
            Table.SetActive(false);
        }
	}

    void ItemAdded(HUDController.InventoryItem item)
    {
        // Closes the embed panel only in an embed scene and only for the parent HOScene's reward
        // item.
        if (gameObject.transform.parent.gameObject.GetComponent<HOScene>().TypeOfScene == HOScene.SceneType.Embed && item == gameObject.transform.parent.gameObject.GetComponent<HOScene>().AllItemsFoundReward)
        {
            transform.parent.FindChild("EmbedPanel").GetComponent<EmbedScenePanelController>().CloseEmbed();
        }
    }

    void HiddenObjectsFound()
    {

    }
}
