/*
 * Lays out the town center from saved progress each time Navigate runs: taken tinder and cut roots
 * are hidden, and the center island replaces the Thomas cutscene once it has played. Start keeps
 * the beam pulsing.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Plugins;

/// <summary>
/// Summary description for TownCenterSceneController
/// </summary>
public class TownCenterSceneController : MonoBehaviour
{
    public GameObject Tinder;
    public GameObject TinderNav;
    public GameObject CenterIsland;
    public GameObject ThomasGrabbingCrystal;
    public GameObject Root;
    public GameObject RootInteraction;
    public GameObject BackgroundMusic;
    public GameObject Beam;

	// Use this for initialization
	void Start ()
    {
        // Relative, endless Yoyo tween, 0.25 s each way: for example, an x scale of 1 swings to
        // 0.9 and back forever.
        HOTween.To(Beam.transform, 0.25f, new TweenParms().Prop("localScale", new Vector3(-0.1f, 0f, 0f), true).Loops(-1, LoopType.Yoyo));
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    private void Navigate()
    {
        if (BackgroundMusic != null) GameManager.Instance.HUD.SoundEffects.PlayBackgroundMusic(BackgroundMusic.name);

        if (GameManager.Instance.State.IsTownCenterTinderTinderTaken)
        {
            Tinder.SetActive(false);
            TinderNav.SetActive(false);
        }
        
        // A cut root shows the Thomas cutscene object. The next check hides it again and shows the
        // island once the cutscene has played, so these two blocks must stay in this order.
        if (GameManager.Instance.State.IsTownCenterRootCut)
        {
            Root.SetActive(false);
            RootInteraction.SetActive(false);
            ThomasGrabbingCrystal.SetActive(true);
        }

        if (GameManager.Instance.State.IsCenterIslandThomasGrabbingCrystalPlayed)
        {
            ThomasGrabbingCrystal.SetActive(false);
            CenterIsland.SetActive(true);
            GameManager.Instance.HUD.SoundEffects.Play("Chapter7_AmbientRocksFalling", true, true);
        }
    }

    private void ItemAdded(HUDController.InventoryItem item)
    {
        if (transform.parent.gameObject.GetComponent<HOScene>().TypeOfScene == HOScene.SceneType.Embed &&
            item == transform.parent.gameObject.GetComponent<HOScene>().AllItemsFoundReward)
        {
            transform.parent.FindChild("EmbedPanel").GetComponent<EmbedScenePanelController>().CloseEmbed();
        }
    }

    private void HiddenObjectsFound()
    {
        // -- Do nothing
    }
}
