/*
 * Shows the projection room's crystal puzzle state and its projection show. On each navigation,
 * crystals recorded as placed are shown white. Once all crystals are placed, the glows turn on,
 * the mist sound loops, the haze plays its loop clip and the haze becomes inspectable. A looping
 * sequence then fades each projection in and out in turn.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;

public class ProjectionRoomSceneController : MonoBehaviour {
    public GameObject Crystal1;
    public GameObject Crystal2;
    public GameObject Crystal3;
    public GameObject Glow1;
    public GameObject Glow2;
    public GameObject Glow3;
    public GameObject Haze;
    /// <summary>
    /// Indexed from 0 to 4 in CreateProjections, so it needs at least five entries, each with a
    /// tk2dSprite.
    /// </summary>
    public GameObject[] Projections;
    public GameObject BackgroundMusic;
    public GameObject HazeInteraction;
    public GameObject CrystalInserts;
    /// <summary>
    /// Built once and reused. AutoKill(false) keeps it alive after it finishes, so Navigate can
    /// call Restart on later visits.
    /// </summary>
    private Sequence ProjectionsAnimation;
	// Use this for initialization
	void Start () {
        CreateProjections();
	}
    /// <summary>
    /// The null guard makes this safe to call from both Start and Navigate: only the first call
    /// builds the sequence.
    /// </summary>
    private void CreateProjections() {
        if (ProjectionsAnimation == null) {
            // Loops(-1) repeats forever, and Restart mode plays each cycle from the start.
            ProjectionsAnimation = new Sequence(new SequenceParms().AutoKill(false).Loops(-1, LoopType.Restart));
            // One cycle takes 17 seconds: a 2 s lead-in, image 0 fades in over 0.5 s and holds 2
            // s, then each of the next four swaps takes 0.5 s out, 0.5 s in and a 2 s hold, with a
            // final 0.5 s fade-out (2 + 0.5 + 2 + 4 × 3 + 0.5 = 17).
            ProjectionsAnimation.AppendInterval(2);
            ProjectionsAnimation.Append(HOTween.To(Projections[0].GetComponent<tk2dSprite>(), .5f, new TweenParms().Prop("color", new Color(1, 1, 1, 1))));
            ProjectionsAnimation.AppendInterval(2);
            ProjectionsAnimation.Append(HOTween.To(Projections[0].GetComponent<tk2dSprite>(), .5f, new TweenParms().Prop("color", new Color(1, 1, 1, 0))));
            // A projection is faded in only after the previous one has fully faded out, so two are
            // never lit at once.
            ProjectionsAnimation.Append(HOTween.To(Projections[1].GetComponent<tk2dSprite>(), .5f, new TweenParms().Prop("color", new Color(1, 1, 1, 1))));
            ProjectionsAnimation.AppendInterval(2);
            ProjectionsAnimation.Append(HOTween.To(Projections[1].GetComponent<tk2dSprite>(), .5f, new TweenParms().Prop("color", new Color(1, 1, 1, 0))));
            ProjectionsAnimation.Append(HOTween.To(Projections[2].GetComponent<tk2dSprite>(), .5f, new TweenParms().Prop("color", new Color(1, 1, 1, 1))));
            ProjectionsAnimation.AppendInterval(2);
            ProjectionsAnimation.Append(HOTween.To(Projections[2].GetComponent<tk2dSprite>(), .5f, new TweenParms().Prop("color", new Color(1, 1, 1, 0))));
            ProjectionsAnimation.Append(HOTween.To(Projections[3].GetComponent<tk2dSprite>(), .5f, new TweenParms().Prop("color", new Color(1, 1, 1, 1))));
            ProjectionsAnimation.AppendInterval(2);
            ProjectionsAnimation.Append(HOTween.To(Projections[3].GetComponent<tk2dSprite>(), .5f, new TweenParms().Prop("color", new Color(1, 1, 1, 0))));
            ProjectionsAnimation.Append(HOTween.To(Projections[4].GetComponent<tk2dSprite>(), .5f, new TweenParms().Prop("color", new Color(1, 1, 1, 1))));
            ProjectionsAnimation.AppendInterval(2);
            ProjectionsAnimation.Append(HOTween.To(Projections[4].GetComponent<tk2dSprite>(), .5f, new TweenParms().Prop("color", new Color(1, 1, 1, 0))));
        }
    }
	// Update is called once per frame
	void Update () {
	
	}
    private void Navigate() {
        if (BackgroundMusic != null) {
            GameManager.Instance.HUD.SoundEffects.PlayBackgroundMusic(BackgroundMusic.name);
        }
        if (GameManager.Instance.State.IsProjectionRoomCrystalInsertsCrystal1Placed) {
            Crystal1.GetComponent<tk2dSprite>().color = Color.white;
        }
        if (GameManager.Instance.State.IsProjectionRoomCrystalInsertsCrystal2Placed) {
            Crystal2.GetComponent<tk2dSprite>().color = Color.white;
        }
        if (GameManager.Instance.State.IsProjectionRoomCrystalInsertsCrystal3Placed) {
            Crystal3.GetComponent<tk2dSprite>().color = Color.white;
        } 
        // The all-placed flag gates the whole effect; the three per-crystal flags above only
        // change the crystal sprites.
        if (GameManager.Instance.State.IsProjectionRoomAllCrystalsPlaced) {
            GameManager.Instance.HUD.SoundEffects.Play("ProjectionRoom_MistSpray", true);
            Glow1.GetComponent<tk2dSprite>().color = Color.white;
            Glow2.GetComponent<tk2dSprite>().color = Color.white;
            Glow3.GetComponent<tk2dSprite>().color = Color.white;
            HazeInteraction.SetActive(true);
            // The inserts are hidden so the crystals cannot be used again once the puzzle is done.
            CrystalInserts.SetActive(false);
            // Both branches turn on the haze loop and restart the projections from the beginning.
            // The queued branch also clears its flag, so that flag is used up on the first visit
            // after the crystals are placed.
            if (GameManager.Instance.State.IsProjectionRoomCrystalInsertsHazeAnimationQueued) {
                GameManager.Instance.State.IsProjectionRoomCrystalInsertsHazeAnimationQueued = false;
                Haze.GetComponent<tk2dSpriteAnimator>().Play("Loop");
                Haze.SetActive(true);
                this.CreateProjections();
                ProjectionsAnimation.Restart();
            } else {
                Haze.SetActive(true);
                Haze.GetComponent<tk2dSpriteAnimator>().Play("Loop");
                this.CreateProjections();
                ProjectionsAnimation.Restart();
            }
        }
    }
    /// <summary>
    /// The embed is closed only for an embed scene whose all-items-found reward is the item just
    /// added.
    /// </summary>
    private void ItemAdded(HUDController.InventoryItem item) { // if applicable, close this scene upon receiving item
        if (this.gameObject.transform.parent.gameObject.GetComponent<HOScene>().TypeOfScene == HOScene.SceneType.Embed && item == this.gameObject.transform.parent.gameObject.GetComponent<HOScene>().AllItemsFoundReward) {
            this.gameObject.transform.parent.FindChild("EmbedPanel").GetComponent<EmbedScenePanelController>().CloseEmbed();
        }
    }
    private void HiddenObjectsFound() {

    }
}
