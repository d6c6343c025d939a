/*
 * Sets up the courtyard scene from saved puzzle state. Start snaps the pillars to their final
 * position and lights the glow when the puzzle is done and no animation is pending. Navigate plays
 * background music, hides the Venus weight once it is taken and reveals whichever solution objects
 * were earned. If an animation is queued, Navigate runs the pillar and glow tweens once.
 */
using UnityEngine;

public class CourtyardSceneController : MonoBehaviour
{
    public GameObject Solution1;

    public GameObject Solution2;

    public GameObject Pillars;

    public GameObject Weight;

    public GameObject BackgroundMusic;

    public GameObject Glow;

    public CourtyardSceneController()
    {
    }

    private void Start()
    {
        if (!GameManager.Instance.State.IsCourtyardPillarsAnimationQueued && GameManager.Instance.State.IsCourtyardPillarsPuzzleCompleted)
        {
            // This is the same end position the queued tween in Navigate moves the pillars to.
            Pillars.transform.localPosition = new Vector3(13.5f, -51.5f, 0.11f);
            Glow.GetComponent<tk2dSprite>().color = Color.white;
        }
    }

    private void Update()
    {
    }

    private void Navigate()
    {
        if (BackgroundMusic != null)
        {
            GameManager.Instance.HUD.SoundEffects.PlayBackgroundMusic(BackgroundMusic.name);
        }
        if (GameManager.Instance.State.IsCourtyardStatueVenusTaken)
        {
            Weight.SetActive(false);
        }
        if (GameManager.Instance.State.IsCourtyardPillarsPuzzleCompletedSolution1)
        {
            Solution1.SetActive(true);
        }
        if (GameManager.Instance.State.IsCourtyardPillarsPuzzleCompletedSolution2)
        {
            Solution2.SetActive(true);
        }
        if (GameManager.Instance.State.IsCourtyardPillarsAnimationQueued)
        {
            // The flag is cleared before tweening, so a later Start finds the puzzle complete with
            // nothing queued and snaps straight to the end pose.
            GameManager.Instance.State.IsCourtyardPillarsAnimationQueued = false;
            Holoville.HOTween.HOTween.To(Pillars.transform, 3f, (new Holoville.HOTween.TweenParms()).Prop("localPosition", new Vector3(13.5f, -51.5f, 0.11f)).Delay(1f));
            // The 4-second delay equals the pillar tween's 1-second delay plus its 3-second
            // duration, so the glow fades in as the pillars stop.
            Holoville.HOTween.HOTween.To(Glow.GetComponent<tk2dSprite>(), 1.5f, (new Holoville.HOTween.TweenParms()).Prop("color", Color.white).Delay(4f));
        }
    }

    private void ItemAdded(HUDController.InventoryItem item)
    {
        // Closes the embed panel only when the parent scene is embedded and the added item is that
        // scene's all-items-found reward.
        if (base.gameObject.transform.parent.gameObject.GetComponent<HOScene>().TypeOfScene == HOScene.SceneType.Embed && item == base.gameObject.transform.parent.gameObject.GetComponent<HOScene>().AllItemsFoundReward)
        {
            base.gameObject.transform.parent.FindChild("EmbedPanel").GetComponent<EmbedScenePanelController>().CloseEmbed();
        }
    }

    private void HiddenObjectsFound()
    {
    }
}
