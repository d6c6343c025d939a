/*
 * Animates and prepares the kitchen. Start sets two light sprites pulsing forever. Navigate starts
 * the music, hides the sink handles and sink navigation once their flags are set and replays the
 * bird's flight. ItemAdded closes the embed panel when this scene is an embed and the added item
 * is its all-items-found reward.
 */
using UnityEngine;
using Holoville.HOTween;

public class EllysKitchenSceneController : MonoBehaviour
{
    public GameObject Light1;
    public GameObject Light2;
    public GameObject SinkHandles;
    public GameObject SinkNav;
    public GameObject BackgroundMusic;

    // Use this for initialization
    void Start()
    {
        // Light1 waits 2 s, then moves toward white over 3 s and back, repeating. Light2 uses 3 s
        // and 5 s, so the two drift out of step.
        HOTween.To(Light1.GetComponent<tk2dSprite>(), 3f, new TweenParms().Prop("color", Color.white).Delay(2f).Loops(-1, LoopType.Yoyo));
        HOTween.To(Light2.GetComponent<tk2dSprite>(), 5f, new TweenParms().Prop("color", Color.white).Delay(3f).Loops(-1, LoopType.Yoyo));
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void Navigate()
    {
        //set scene music
        if (BackgroundMusic != null)
        {
            GameManager.Instance.HUD.SoundEffects.PlayBackgroundMusic(BackgroundMusic.name);
        }

        if (GameManager.Instance.State.IsEllysKitchenSinkFaucetsPlaced == true)
            SinkHandles.SetActive(false);
        if (GameManager.Instance.State.EllysKitchenFilledCupTaken == true)
            SinkNav.SetActive(false);
        // Killing the bird's tweens before resetting its position stops a second Navigate from
        // stacking a new flight on one still pending.
        HOTween.Kill(transform.parent.FindChild("Bird"));
        transform.parent.FindChild("Bird").localPosition = new Vector3(-100.5f, 230.5f, 0.891f);
        HOTween.To(transform.parent.FindChild("Bird"), 1f, new TweenParms().Prop("localPosition", new Vector3(-450f, 150f, 0.891f)).Delay(5f));
    }

    private void ItemAdded(HUDController.InventoryItem item)
    {
        if (gameObject.transform.parent.gameObject.GetComponent<HOScene>().TypeOfScene == HOScene.SceneType.Embed && item == gameObject.transform.parent.gameObject.GetComponent<HOScene>().AllItemsFoundReward)
            transform.parent.FindChild("EmbedPanel").GetComponent<EmbedScenePanelController>().CloseEmbed();
    }

    private void HiddenObjectsFound()
    { }
}
