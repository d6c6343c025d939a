/*
 * Rebuilds the garden's look from the shared game state each time the scene is navigated to. It
 * starts the ambient sound and music, shows the placed lever, and starts the waterfall and water
 * once the lever is used. It also hides the water after the container is filled and removes the
 * branch once it is taken. The waterfall plays its start animation once when queued, then switches
 * to a looping clip.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;

public class GardenSceneController : MonoBehaviour {
    public GameObject Water;
    public GameObject Leaf;
    public GameObject Branch;
    public GameObject BranchNav;
    public GameObject Lever;
    public GameObject BackgroundMusic;
    public GameObject WaterfallStart;
    public GameObject WaterfallLoop;
    public GameObject LeverEmbed;

    // Use this for initialization
    void Start() {
        // Hooks the end of the start clip so the loop takes over without a gap. Assignment
        // replaces any other handler on that animator.
        WaterfallStart.GetComponent<tk2dSpriteAnimator>().AnimationCompleted = WaterfallStartComplete;
    }
    
    // Update is called once per frame
	void Update () {
	
	}
    private void Navigate() {
        GameManager.Instance.HUD.SoundEffects.Play("Garden_AmbientNoise", true);
        if (BackgroundMusic != null) {
            GameManager.Instance.HUD.SoundEffects.PlayBackgroundMusic(BackgroundMusic.name);
        }
        if (GameManager.Instance.State.IsGardenWaterLeverPlaced) {
            Lever.SetActive(true);
        }
        if (GameManager.Instance.State.IsGardenWaterLeverUsed) {

            // The queued flag is cleared right away, so the start animation plays on only one
            // visit and later visits go straight to the loop.
            if (GameManager.Instance.State.IsGardenWaterfallAnimationQueued) {
                GameManager.Instance.State.IsGardenWaterfallAnimationQueued = false;
                WaterfallStart.SetActive(true);
                WaterfallStart.GetComponent<tk2dSpriteAnimator>().Play();
            } else {
                // Without a queued start, the loop plays at once and the lever embed is hidden.
                LeverEmbed.SetActive(false);
                WaterfallStart.SetActive(true);
                WaterfallLoop.SetActive(true);
                WaterfallLoop.GetComponent<tk2dSpriteAnimator>().Play();
            }
            GameManager.Instance.HUD.SoundEffects.Play("GardenWater_WaterFlowing", true);
            Water.SetActive(true);
        }
        // Checked after the lever block on purpose: a filled container hides the water even though
        // the lever branch just showed it.
        if (GameManager.Instance.State.IsGardenContainerFilled) {
            Water.SetActive(false);
        }
        // BranchNav is hidden with the branch so the cut branch can no longer be reached.
        if (GameManager.Instance.State.IsGardenBranchBranchTaken) {
            Leaf.SetActive(false);
            Branch.SetActive(false);
            BranchNav.SetActive(false);
        }
        // Visiting the garden after Thomas has been spoken to marks him as departed from the
        // corridor; the flag is only ever set here, never cleared.
        if (GameManager.Instance.State.IsCorridorThomasSpokenTo && !GameManager.Instance.State.IsCorridorThomasDeparted) {
            GameManager.Instance.State.IsCorridorThomasDeparted = true;
        }
    }
    /// <summary>
    /// Closes the scene only when it is an embed and the item just added is its all-items-found
    /// reward.
    /// </summary>
    private void ItemAdded(HUDController.InventoryItem item) { // if applicable, close this scene upon receiving item
        if (this.gameObject.transform.parent.gameObject.GetComponent<HOScene>().TypeOfScene == HOScene.SceneType.Embed && item == this.gameObject.transform.parent.gameObject.GetComponent<HOScene>().AllItemsFoundReward) {
            this.gameObject.transform.parent.FindChild("EmbedPanel").GetComponent<EmbedScenePanelController>().CloseEmbed();
        }
    }
    private void HiddenObjectsFound() {

    }
    /// <summary>
    /// Hides the one-time start clip and starts the looping clip in its place.
    /// </summary>
    private void WaterfallStartComplete(tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip) {
        WaterfallStart.SetActive(false);
        WaterfallLoop.SetActive(true);
        WaterfallLoop.GetComponent<tk2dSpriteAnimator>().Play();
    }
}
