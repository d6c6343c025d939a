/*
 * Sets up the desk close-up on Navigate. It plays optional music and shows each lock and puzzle
 * only while that puzzle is unsolved. Once both locks are hidden, it opens the hidden drawer. Map
 * and Letter are hidden again when their taken flags are set, which runs after the drawer code has
 * turned them on. The first opening records the flag, plays a short frame animation with the map
 * and letter fading in, and then queues a message if neither item has been taken; later visits set
 * the final colors with no animation.
 */
using Holoville.HOTween;
using UnityEngine;
using Holoville.HOTween.Core;

public class HenrysOfficeDeskSceneController : MonoBehaviour
{
    public GameObject LeftLock;
    public GameObject RightLock;
    public GameObject LeftPuzzle;
    public GameObject RightPuzzle;

    public GameObject Frame1;
    public GameObject Frame2;
    public GameObject Frame3;

    public GameObject Map;
    public GameObject Letter;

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

        this.LeftLock.SetActive(!GameManager.Instance.State.IsHenrysOfficeDeskPuzzleLeftComplete);
        this.RightLock.SetActive(!GameManager.Instance.State.IsHenrysOfficeDeskPuzzleRightComplete);

        this.LeftPuzzle.SetActive(!GameManager.Instance.State.IsHenrysOfficeDeskPuzzleLeftComplete);
        this.RightPuzzle.SetActive(!GameManager.Instance.State.IsHenrysOfficeDeskPuzzleRightComplete);

        // Lock activity was set just above from the completion flags, so this is true only when
        // both desk puzzles are complete.
        if (!this.LeftLock.activeSelf && !this.RightLock.activeSelf)
        {
            OpenHiddenDrawer();
        }

        // These checks must stay after OpenHiddenDrawer, which activates Map and Letter; moving
        // them earlier would show items already taken.
        if (GameManager.Instance.State.IsHenrysOfficeDeskLetterTaken)
        {
            this.Letter.SetActive(false);
        }

        if (GameManager.Instance.State.IsHenrysOfficeDeskMapTaken)
        {
            this.Map.SetActive(false);
        }
    }

    private void OpenHiddenDrawer()
    {
        // On a return visit the drawer's end state is applied directly, with Frame3, map and
        // letter at full white.
        if (GameManager.Instance.State.IsHenrysOfficeDeskSecretDrawerOpen)
        {
            this.Map.SetActive(true);
            this.Letter.SetActive(true);

            this.Map.GetComponent<tk2dSprite>().color = Color.white;
            this.Letter.GetComponent<tk2dSprite>().color = Color.white;
            this.Frame3.GetComponent<tk2dSprite>().color = Color.white;
        }
        else
        {
            // The flag is set before the animation plays, so later visits take the direct branch
            // even if this one was cut short.
            GameManager.Instance.State.IsHenrysOfficeDeskSecretDrawerOpen = true;

            this.Map.SetActive(true);
            this.Letter.SetActive(true);

            SequenceParms seqParms = new SequenceParms();
            // AutoKill lets HOTween dispose of the sequence once it finishes, after OnComplete
            // fires.
            seqParms.AutoKill(true);
            seqParms.OnComplete(OpenHiddenDrawerComplete);

            Sequence seq = new Sequence(seqParms);

            GameManager.Instance.HUD.SoundEffects.Play("HenrysOfficeDesk_OpenCompartment");

            // With 0.5 second tweens: Frame1 fades out from 0 to 0.5 while Frame2 fades in from 0
            // to 0.5. Frame2 then fades out from 0.5 to 1.0, since Append places it at the
            // sequence's current end. Frame3, map and letter all fade in from 0.3 to 0.8.
            float tweenDuration = .5f;

            seq.Append(HOTween.To(this.Frame1.GetComponent<tk2dSprite>(), tweenDuration,
                    new TweenParms().Prop("color", Color.clear)));

            seq.Insert(0, HOTween.To(this.Frame2.GetComponent<tk2dSprite>(), tweenDuration,
                    new TweenParms().Prop("color", Color.white)));

            seq.Append(HOTween.To(this.Frame2.GetComponent<tk2dSprite>(), tweenDuration,
                    new TweenParms().Prop("color", Color.clear)));

            seq.Insert(.3f, HOTween.To(this.Frame3.GetComponent<tk2dSprite>(), tweenDuration,
                    new TweenParms().Prop("color", Color.white)));

            seq.Insert(.3f, HOTween.To(this.Map.GetComponent<tk2dSprite>(), tweenDuration,
                    new TweenParms().Prop("color", Color.white)));

            seq.Insert(.3f, HOTween.To(this.Letter.GetComponent<tk2dSprite>(), tweenDuration,
                    new TweenParms().Prop("color", Color.white)));

            seq.Play();
        }
    }

    private void OpenHiddenDrawerComplete()
    {
        // The message is skipped if either the letter or the map has already been taken.
        if (!GameManager.Instance.State.IsHenrysOfficeDeskLetterTaken && 
            !GameManager.Instance.State.IsHenrysOfficeDeskMapTaken)
        {
            GameManager.Instance.HUD.QueueDialog("Solving those puzzles has opened a secret drawer in the desk!");
        }
    }

    void ItemAdded(HUDController.InventoryItem item)
    {
    }

    void HiddenObjectsFound()
    {
    }
}
