/*
 * Runs the airship steering mini-game, which starts after an instructions video ends. Each phase
 * shows three constellations, one correct, over the left, forward and right buttons. Move checks
 * the choice and starts EndCurrentPhase, which animates the cloud, stars and wheel and then either
 * leaves the scene or starts BeginNextPhase. m_bRespondToInput is off while a phase animates and
 * back on once the next one is shown. Three correct choices in a row complete the game, and a
 * wrong choice resets the count.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Holoville.HOTween;
using Holoville.HOTween.Core;
using Holoville.HOTween.Plugins;
using Holoville.HOTween.Plugins.Core;
using UnityEngine;

public class AirshipGameController : MonoBehaviour
{
    [SerializeField]
    private List<tk2dSprite> constellationSpots = new List<tk2dSprite>();
    [SerializeField]
    private List<tk2dSprite> correctConstellations = new List<tk2dSprite>();
    [SerializeField]
    private List<tk2dSprite> incorrectConstellations = new List<tk2dSprite>();
    [SerializeField]
    private GameObject leftFlag;
    [SerializeField]
    private GameObject centerFlag;
    [SerializeField]
    private GameObject rightFlag;
    [SerializeField]
    private tk2dSprite leftButton;
    [SerializeField]
    private tk2dSprite centerButton;
    [SerializeField]
    private tk2dSprite rightButton;
    [SerializeField]
    private tk2dSprite cloud;
    [SerializeField]
    private tk2dSprite wheel;
    [SerializeField]
    private HOScene exitScene;
    [SerializeField]
    private AlphaVideoObject instructionsVideo;

    /// <summary>
    /// Move is ignored while this is false. It is cleared at the start of EndCurrentPhase and set
    /// again one second into BeginNextPhase.
    /// </summary>
    private bool m_bRespondToInput = false;
    private TweenParms m_fadeInParms;
    private TweenParms m_glowParms;
    private TweenParms m_fadeOutParms;
    private TweenParms m_cloudFadeInParms;
    private TweenParms m_cloudMoveParms;
    private Vector3 m_cloudMovePosition;
    private Vector3 m_starsMoveOffset;
    private float m_wheelRotation;
    /// <summary>
    /// The button whose spot shows the correct constellation this phase. BeginNextPhase sets it
    /// from the shuffled index.
    /// </summary>
    private AirshipGameButton.Direction m_correctSpot;
    /// <summary>
    /// The spots' starting local positions, captured in Start, so each phase can undo the star
    /// drift from the previous move.
    /// </summary>
    private List<Vector3> m_constellationPositions = new List<Vector3>();
    /// <summary>
    /// The number of correct choices in a row. It indexes correctConstellations, and reaching 3
    /// ends the game.
    /// </summary>
    private int m_currentPhase = 0;

    public void Move(AirshipGameButton.Direction direction)
    {
        if (m_bRespondToInput)
        {
            Debug.Log("Airship flying: Moving in " + direction + " direction");
            leftFlag.SetActive(direction == AirshipGameButton.Direction.Left);
            centerFlag.SetActive(direction == AirshipGameButton.Direction.Forward);
            rightFlag.SetActive(direction == AirshipGameButton.Direction.Right);
            // (int)direction - 1 gives -1, 0 or +1. Left gives a cloud x of 888, a star offset of
            // +200 and a wheel turn of +1080 degrees (three turns). Right mirrors these, and
            // Forward gives zeros, so the wheel does not turn.
            m_cloudMovePosition = new Vector3(-888 * ((int)direction - 1), -300, .13f);
            m_starsMoveOffset = new Vector3(-200 * ((int)direction - 1), 0, 0);
            m_wheelRotation = -1080 * ((int)direction - 1);
            if (m_correctSpot == direction)
            {
                m_currentPhase++;
            }
            else
            {
                // A wrong choice sends the player back to phase 0, and a dialog line is queued for
                // later.
                m_currentPhase = 0;
                StartCoroutine(QueueWrongDialog());
            }
            StartCoroutine(EndCurrentPhase());
        }
    }

    private IEnumerator QueueWrongDialog()
    {
        // The 2 s wait matches the length of the cloud fly tween in EndCurrentPhase.
        yield return new WaitForSeconds(2f);
        GameManager.Instance.HUD.QueueDialog("That wasn't the right direction...");
    }

    private IEnumerator EndCurrentPhase()
    {
        // Input is cut at once, so clicks during the animation do nothing until BeginNextPhase
        // turns it back on.
        m_bRespondToInput = false;
        GameManager.Instance.HUD.SoundEffects.Play("AirshipMove");
        TweenParms cloudFlyParms;
        // This stops the slow fade-in and drift tweens that BeginNextPhase started, so they do not
        // fight the fly-past tween.
        HOTween.Kill(cloud);
        HOTween.Kill(cloud.transform);
        cloudFlyParms = new TweenParms();
        cloudFlyParms.Prop("localPosition", m_cloudMovePosition);
        cloudFlyParms.Prop("localScale", Vector3.one);
        cloudFlyParms.Ease(EaseType.EaseInCubic);
        HOTween.To(cloud, .5f, (new TweenParms()).Prop("color", Color.white));
        HOTween.To(cloud.transform, 2f, cloudFlyParms);

        TweenParms moveStarsParms;
        moveStarsParms = new TweenParms();
        // The true flag makes the offset relative, so each spot slides by m_starsMoveOffset from
        // wherever it is.
        moveStarsParms.Prop("localPosition", m_starsMoveOffset, true);
        moveStarsParms.Ease(EaseType.EaseInCubic);
        for (int i = 0; i < constellationSpots.Count; i++)
        {

            HOTween.Kill(constellationSpots[i].transform);
            HOTween.To(constellationSpots[i].transform, 3f, moveStarsParms);
        }

        // Forward leaves the idle sway running, because the wheel tweens are only killed when
        // there is a turn.
        if (m_wheelRotation != 0)
        {
            GameManager.Instance.HUD.SoundEffects.Play("AirshipWheelTurn");
            HOTween.Kill(wheel.transform);
            TweenParms rotateWheelParms;
            rotateWheelParms = new TweenParms();
            // Beyond360 lets the wheel turn the full 1080 degrees instead of settling on an
            // equivalent angle.
            rotateWheelParms.Prop("localRotation", new PlugQuaternion(new Vector3(0f, 0f, m_wheelRotation), EaseType.EaseInOutQuad, true).Beyond360(true));
            HOTween.To(wheel.transform, 2f, rotateWheelParms);
        }


        HOTween.To(leftButton, .5f, m_fadeOutParms);
        HOTween.To(centerButton, .5f, m_fadeOutParms);
        HOTween.To(rightButton, .5f, m_fadeOutParms);
        // The fades use m_fadeOutParms, which has a 0.5 s delay plus a 0.5 s fade. After this 2 s
        // wait the constellation fade therefore takes 1 s, which matches the next wait.
        yield return new WaitForSeconds(2f);
        if (m_wheelRotation != 0)
        {
            // The sway was killed for the turn, so it is restarted here.
            AnimateWheel();
        }
        for (int i = 0; i < constellationSpots.Count; i++)
        {
            
            HOTween.Kill(constellationSpots[i]);
            HOTween.To(constellationSpots[i], .5f, m_fadeOutParms);
        }

        yield return new WaitForSeconds(1f);
        leftFlag.SetActive(false);
        centerFlag.SetActive(true);
        rightFlag.SetActive(false);
        // Phases 0, 1 and 2 each use one correctConstellations entry, so that list needs at least
        // three.
        if (m_currentPhase == 3)
        {
            GameManager.Instance.State.AirshipMiniGameCompleted = true;
            GameManager.Instance.State.PuzzlesCompleted++;
            GameManager.Instance.HUD.SoundEffects.PlayUISound("MiniGameComplete");
            NavigationContext nav = new NavigationContext();
            nav.DestinationScene = exitScene;
            nav.TransitionType = NavigationContext.NavigationTransition.Fade;
            GameManager.Instance.BeginNavigation(nav);
        }
        else
        {
            StartCoroutine(BeginNextPhase());
        }
    }

    /// <summary>
    /// Marks the game done and leaves the scene, but does not count it in PuzzlesCompleted or play
    /// the completion sound.
    /// </summary>
    public void SkipPuzzle()
    {
        GameManager.Instance.State.AirshipMiniGameCompleted = true;
        NavigationContext nav = new NavigationContext();
        nav.DestinationScene = exitScene;
        nav.TransitionType = NavigationContext.NavigationTransition.Fade;
        GameManager.Instance.BeginNavigation(nav);

    }

    private IEnumerator BeginNextPhase()
    {
        // Builds the phase's three candidates: the correct constellation plus two random incorrect
        // ones. The whole list is then shuffled by sorting on random keys. incorrectConstellations
        // needs at least two entries, and constellationSpots needs at least three.
        List<tk2dSprite> currentConstellations = new List<tk2dSprite>();
        currentConstellations.Add(correctConstellations[m_currentPhase]);
        currentConstellations.AddRange(incorrectConstellations.OrderBy(x => Random.value).Take(2));
        currentConstellations = currentConstellations.OrderBy(x => Random.value).ToList();

        for (int i = 0; i < currentConstellations.Count; i++)
        {
            if (currentConstellations[i].spriteId == correctConstellations[m_currentPhase].spriteId)
            {
                // The index doubles as the direction. If the correct sprite lands at index 2, for
                // example, Right becomes the answer.
                m_correctSpot = (AirshipGameButton.Direction)i;
            }

            HOTween.Kill(constellationSpots[i]);
            HOTween.Kill(constellationSpots[i].transform);
            // Puts the spot back where Start recorded it after the previous move's drift.
            constellationSpots[i].transform.localPosition = m_constellationPositions[i];

            constellationSpots[i].SetSprite(currentConstellations[i].spriteId);
            HOTween.To(constellationSpots[i], .5f, m_fadeInParms);
            // The glow starts after 1 s, as the 0.5 s delay plus 0.5 s fade-in ends. It then
            // swings the alpha between 1 and 0.7 forever (Loops -1, yoyo).
            HOTween.To(constellationSpots[i], 1, m_glowParms);
        }
        HOTween.To(leftButton, .5f, m_fadeInParms);
        HOTween.To(centerButton, .5f, m_fadeInParms);
        HOTween.To(rightButton, .5f, m_fadeInParms);
        // The cloud restarts small, invisible and high up. It fades in over 10 s while drifting 50
        // units down and growing to full scale over 20 s.
        cloud.color = Color.clear;
        cloud.transform.localPosition = new Vector3(.5f, 75.5f, .13f);
        cloud.transform.localScale = new Vector3(.5f, .5f, 1);
        HOTween.To(cloud, 10, m_cloudFadeInParms);
        HOTween.To(cloud.transform, 20, m_cloudMoveParms);
        // One second covers the buttons' delayed 0.5 s fade-in before input is accepted.
        yield return new WaitForSeconds(1f);
       
        m_bRespondToInput = true;
    }

    /// <summary>
    /// The idle sway rocks the wheel 10 degrees relative to its current rotation and back, looping
    /// in effect forever.
    /// </summary>
    private void AnimateWheel()
    {
        TweenParms parms;
        parms = new TweenParms();
        parms.Prop("localRotation", new Vector3(0, 0, 10f), true);
        parms.Loops(int.MaxValue, LoopType.Yoyo);
        parms.Ease(EaseType.EaseInOutQuad);
        HOTween.To(wheel.transform, 2f, parms);
    }

    private void Start()
    {
        // These parameter objects are shared by many HOTween.To calls, so changing one affects
        // every tween that uses it.
        m_fadeInParms = new TweenParms().Prop("color", Color.white).Ease(EaseType.Linear).Delay(.5f);
        m_fadeOutParms = new TweenParms().Prop("color", Color.clear).Ease(EaseType.Linear).Delay(.5f);
        m_cloudFadeInParms = new TweenParms().Prop("color", Color.white).Ease(EaseType.EaseOutQuart);
        m_glowParms = new TweenParms().Prop("color", new Color(1, 1, 1, .7f)).Delay(1f).Loops(-1, LoopType.Yoyo).Ease(EaseType.Linear);
        m_cloudMoveParms = new TweenParms();
        m_cloudMoveParms.Prop("localPosition", new Vector3(0f, -50f, 0f), true);
        m_cloudMoveParms.Prop("localScale", Vector3.one);
        m_cloudMoveParms.Delay(.5f);
        m_cloudMoveParms.Ease(EaseType.Linear);
        foreach (var constellationSpot in constellationSpots)
        {
            // This must run before any move, because later phases reset to these positions.
            m_constellationPositions.Add(constellationSpot.transform.localPosition);
        }

        AnimateWheel();

        
        
	    GameManager.Instance.HUD.IsSkipFillPaused = false;
        instructionsVideo.VideoEnded = OnVideoEnded;
        // Input stays blocked until the video ends. The first phase starts only in OnVideoEnded.
        GameManager.Instance.HUD.BlockInput();
        instructionsVideo.Play();
    }

    void OnVideoEnded(AlphaVideoObject obj)
    {
        Debug.Log("Video ended");
        GetComponentInParent<HOScene>().IsSkippable = true;
        GameManager.Instance.HUD.AllowInput();
        // Starts phase m_currentPhase, which is 0 at this point.
        StartCoroutine(BeginNextPhase());
    }

    void Update()
    {

    }

       
	
}
