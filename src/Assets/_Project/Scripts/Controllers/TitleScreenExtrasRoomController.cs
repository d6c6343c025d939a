/*
 * Sets up the extras room from saved progress each time Navigate is called;
 * TitleScreenExtrasNavToExtras calls it right after activating the room. Music track objects are
 * shown or hidden by story flags. For each of five award rows with four tiers, the ...P object is
 * turned on and its ...S partner off once the row's stat reaches that tier's threshold. The rows
 * cover completion time, coins, puzzles, HOG scenes and yacht score. Three single items follow,
 * each driven by one flag, and then a mask sprite fades to clear over three seconds.
 */
using System;
using UnityEngine;
using Holoville.HOTween;

public class TitleScreenExtrasRoomController : MonoBehaviour
{
    /// <summary>
    /// Paired objects for Navigate. The number picks the row and the letter B, S, G or C picks the
    /// tier, with B needing the lowest value and C the highest.
    /// </summary>
    public GameObject B1P;
    public GameObject B1S;
    public GameObject B2P;
    public GameObject B2S;
    public GameObject B3P;
    public GameObject B3S;
    public GameObject B4P;
    public GameObject B4S;
    public GameObject B5P;
    public GameObject B5S;
    public GameObject C1P;
    public GameObject C1S;
    public GameObject C2P;
    public GameObject C2S;
    public GameObject C3P;
    public GameObject C3S;
    public GameObject C4P;
    public GameObject C4S;
    public GameObject C5P;
    public GameObject C5S;
    public GameObject G1P;
    public GameObject G1S;
    public GameObject G2P;
    public GameObject G2S;
    public GameObject G3P;
    public GameObject G3S;
    public GameObject G4P;
    public GameObject G4S;
    public GameObject G5P;
    public GameObject G5S;
    public GameObject S1P;
    public GameObject S1S;
    public GameObject S2P;
    public GameObject S2S;
    public GameObject S3P;
    public GameObject S3S;
    public GameObject S4P;
    public GameObject S4S;
    public GameObject S5P;
    public GameObject S5S;

    /// <summary>
    /// Single-item pairs handled the same way as the rows, each driven by its own flag in Navigate.
    /// </summary>
    public GameObject NecklaceEcp;
    public GameObject NecklaceEcs;
    public GameObject NecklaceHdp;
    public GameObject NecklaceHds;
    public GameObject TrophyP;
    public GameObject TrophyS;

    /// <summary>
    /// Sprite that Navigate fades to fully transparent as its last step.
    /// </summary>
    public GameObject Mask;

    /// <summary>
    /// Each track object is shown only while its story flag is set.
    /// TitleScreenExtrasRoomMusicController uses the same mapping.
    /// </summary>
    public GameObject Track1;
    public GameObject Track2;
    public GameObject Track3;
    public GameObject Track4;
    public GameObject Track5;
    public GameObject Track6;
    public GameObject Track7;
    public GameObject Track8;
    public GameObject Track9;
    public GameObject Track10;
    public GameObject Track11;

    /// <summary>
    /// When this is false, Navigate first hides every ...S object, so only earned items stay
    /// visible.
    /// </summary>
    bool isShadowsEnabled = true;
    public void Navigate()
    {
        if(!isShadowsEnabled)
        {
            B1S.SetActive(false);
            B2S.SetActive(false);
            B3S.SetActive(false);
            B4S.SetActive(false);
            B5S.SetActive(false);
            S1S.SetActive(false);
            S2S.SetActive(false);
            S3S.SetActive(false);
            S4S.SetActive(false);
            S5S.SetActive(false);
            G1S.SetActive(false);
            G2S.SetActive(false);
            G3S.SetActive(false);
            G4S.SetActive(false);
            G5S.SetActive(false);
            C1S.SetActive(false);
            C2S.SetActive(false);
            C3S.SetActive(false);
            C4S.SetActive(false);
            C5S.SetActive(false);
            NecklaceEcs.SetActive(false);
            NecklaceHds.SetActive(false);
            TrophyS.SetActive(false);
        }

        // SetActive takes each flag directly, so a track is hidden again whenever its flag is
        // false.
        Track1.SetActive(GameManager.Instance.State.StartedIntroduction);
        Track2.SetActive(GameManager.Instance.State.StartedChapter1);
        Track3.SetActive(GameManager.Instance.State.StartedChapter2);
        Track4.SetActive(GameManager.Instance.State.IsTrainTicketGivenToConductor);
        Track5.SetActive(GameManager.Instance.State.StartedChapter3);
        Track6.SetActive(GameManager.Instance.State.ReadyToExitWesternTown);
        Track7.SetActive(GameManager.Instance.State.StartedChapter4);
        Track8.SetActive(GameManager.Instance.State.StartedChapter5);
        Track9.SetActive(GameManager.Instance.State.StartedChapter6);
        Track10.SetActive(GameManager.Instance.State.StartedChapter7);
        Track11.SetActive(GameManager.Instance.State.IsUndergroundRoomBackAhmedSpokenTo);

        // Time awards are checked only when the game is complete. Each test is inclusive, so a
        // time of exactly 6:00:00 turns on B1P and S1P.
        if(GameManager.Instance.State.IsGameComplete)
        {
            // Example: a time of 4:45:00 passes the 7h, 6h and 5h tests but fails 4:30, so B1P,
            // S1P and G1P show while C1S stays.
            if(GameManager.Instance.State.ExtrasTimeCompleted <= new TimeSpan(7, 0, 0))
            {
                B1S.SetActive(false);
                B1P.SetActive(true);
            }
            if(GameManager.Instance.State.ExtrasTimeCompleted <= new TimeSpan(6, 0, 0))
            {
                S1S.SetActive(false);
                S1P.SetActive(true);
            }
            if(GameManager.Instance.State.ExtrasTimeCompleted <= new TimeSpan(5, 0, 0))
            {
                G1S.SetActive(false);
                G1P.SetActive(true);
            }
            if(GameManager.Instance.State.ExtrasTimeCompleted <= new TimeSpan(4, 30, 0))
            {
                C1S.SetActive(false);
                C1P.SetActive(true);
            }
        }

        // Tiers are tested one by one, so 45 coins turns on G2P, S2P and B2P while C2 keeps its S
        // object. Navigate never turns a ...P object off or an ...S object back on.
        if(GameManager.Instance.State.FoundOCoins >= 55)
        {
            C2P.SetActive(true);
            C2S.SetActive(false);
        }
        if(GameManager.Instance.State.FoundOCoins >= 40)
        {
            G2P.SetActive(true);
            G2S.SetActive(false);
        }
        if(GameManager.Instance.State.FoundOCoins >= 20)
        {
            S2P.SetActive(true);
            S2S.SetActive(false);
        }
        if(GameManager.Instance.State.FoundOCoins >= 5)
        {
            B2P.SetActive(true);
            B2S.SetActive(false);
        }

        // Puzzle tiers need 5, 10, 14 and 18 completions, all inclusive.
        if(GameManager.Instance.State.ExtrasPuzzlesCompleted >= 18)
        {
            C3P.SetActive(true);
            C3S.SetActive(false);
        }
        if(GameManager.Instance.State.ExtrasPuzzlesCompleted >= 14)
        {
            G3P.SetActive(true);
            G3S.SetActive(false);
        }
        if(GameManager.Instance.State.ExtrasPuzzlesCompleted >= 10)
        {
            S3P.SetActive(true);
            S3S.SetActive(false);
        }
        if(GameManager.Instance.State.ExtrasPuzzlesCompleted >= 5)
        {
            B3P.SetActive(true);
            B3S.SetActive(false);
        }

        // HOG scene tiers need 5, 10, 15 and 23 completions.
        if(GameManager.Instance.State.ExtrasHOGScenesCompleted >= 23)
        {
            C4P.SetActive(true);
            C4S.SetActive(false);
        }
        if(GameManager.Instance.State.ExtrasHOGScenesCompleted >= 15)
        {
            G4P.SetActive(true);
            G4S.SetActive(false);
        }
        if(GameManager.Instance.State.ExtrasHOGScenesCompleted >= 10)
        {
            S4P.SetActive(true);
            S4S.SetActive(false);
        }
        if(GameManager.Instance.State.ExtrasHOGScenesCompleted >= 5)
        {
            B4P.SetActive(true);
            B4S.SetActive(false);
        }

        // Yacht tiers need a high score of 180, 210, 250 and 260, all inclusive.
        if(GameManager.Instance.State.ExtrasYachtHighScore >= 260)
        {
            C5P.SetActive(true);
            C5S.SetActive(false);
        }
        if(GameManager.Instance.State.ExtrasYachtHighScore >= 250)
        {
            G5P.SetActive(true);
            G5S.SetActive(false);
        }
        if(GameManager.Instance.State.ExtrasYachtHighScore >= 210)
        {
            S5P.SetActive(true);
            S5S.SetActive(false);
        }
        if(GameManager.Instance.State.ExtrasYachtHighScore >= 180)
        {
            B5P.SetActive(true);
            B5S.SetActive(false);
        }

        // Same pattern for the trophy and the two necklaces, each tied to one flag.
        if(GameManager.Instance.State.ExtrasIsGameComplete)
        {
            TrophyP.SetActive(true);
            TrophyS.SetActive(false);
        }
        if(GameManager.Instance.State.IsEllysBedroomNightstandNecklaceTaken)
        {
            NecklaceEcp.SetActive(true);
            NecklaceEcs.SetActive(false);
        }
        if(GameManager.Instance.State.ExtrasIsThomasSaved)
        {
            NecklaceHdp.SetActive(true);
            NecklaceHds.SetActive(false);
        }
        
        // Fades the mask from its current colour to clear over 3s, revealing the room after all
        // the objects above are set.
        HOTween.To(Mask.GetComponent<tk2dSprite>(), 3f, new TweenParms().Prop("color", Color.clear));
    }

    void Update()
    {

    }

}
