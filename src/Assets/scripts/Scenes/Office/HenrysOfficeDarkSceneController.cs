/*
 * When Navigate runs, it starts the assigned background music if there is one, calls Refresh on
 * the controllers of both candle objects, and starts the office ambient sound.
 */
using Holoville.HOTween;
using UnityEngine;
using Holoville.HOTween.Core;

public class HenrysOfficeDarkSceneController : MonoBehaviour
{
    public GameObject RightCandle;
    public GameObject LeftCandle;
    public GameObject BackgroundMusic;

    // Use this for initialization
    private void Start()
    {
    }

    // Update is called once per frame
    private void Update()
    {
    }

    private void Navigate()
    {
        if (BackgroundMusic != null)
            GameManager.Instance.HUD.SoundEffects.PlayBackgroundMusic(BackgroundMusic.name);

        // Each candle object must carry its matching controller component, or GetComponent returns
        // null and the Refresh call throws.
        RightCandle.GetComponent<HenrysOfficeDarkCandleRightController>().Refresh();
        LeftCandle.GetComponent<HenrysOfficeDarkCandleLeftController>().Refresh();

        GameManager.Instance.HUD.SoundEffects.Play("HenrysOffice_AmbientNoise", true);
    }

    void ItemAdded(HUDController.InventoryItem item)
    {
    }

    void HiddenObjectsFound()
    {
    }
}
