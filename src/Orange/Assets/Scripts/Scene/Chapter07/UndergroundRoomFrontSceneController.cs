/*
 * Rebuilds the front of the underground room from progress flags each time Navigate runs. Talking
 * to Ahmed reveals the nudged cover and the puzzle-piece navigation. Removing the cover or taking
 * the piece hides them again. The secret door is either animated open once, when an opening is
 * queued, or shown already open together with the town center exit.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Plugins;

public class UndergroundRoomFrontSceneController : MonoBehaviour 
{
    public GameObject CoverNormal;
    public GameObject CoverNudged;
    public GameObject PuzzlePiece;
    public GameObject Door1;
    public GameObject Door2;
    public GameObject SecretDoor;
    public GameObject TownCenter;
    public GameObject BackgroundMusic;
    public GameObject PuzzlePieceNav;

	// Use this for initialization
	void Start () 
    {

    }
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    private void Navigate()
    {
        if (BackgroundMusic != null) GameManager.Instance.HUD.SoundEffects.PlayBackgroundMusic(BackgroundMusic.name);

        if (GameManager.Instance.State.IsUndergroundRoomBackAhmedSpokenTo)
        {
            CoverNudged.SetActive(true);
            CoverNormal.SetActive(false);
            PuzzlePieceNav.SetActive(true);
        }

        // This block runs after the Ahmed block, so a removed cover overrides the nudged one shown
        // just above.
        if (GameManager.Instance.State.IsUndergroundRoomFrontPuzzlePieceCoverRemoved)
        {
            CoverNudged.SetActive(false);
        }

        if (GameManager.Instance.State.IsUndergroundRoomFrontPuzzlePiecePuzzlePieceTaken)
        {
            PuzzlePiece.SetActive(false);
            PuzzlePieceNav.SetActive(false);
        }

        if (GameManager.Instance.State.IsUndergroundRoomFrontSecretDoorOpeningQueued)
        {
            GameManager.Instance.HUD.SoundEffects.Play("UndergroundRoomFront_OpenSecretDoor");
            // The queue flag is cleared before the animation starts, so the opening plays on one
            // visit only and later visits skip this branch.
            GameManager.Instance.State.IsUndergroundRoomFrontSecretDoorOpeningQueued = false;

            SecretDoor.SetActive(false);

            SequenceParms parms = new SequenceParms();
            parms.AutoKill(true);
            parms.OnComplete(SecretDoorOpenAnimationComplete);

            // Door1 fades over 1 s, then Door2 moves +180 along local x over 2 s. After about 3 s
            // the auto-killed sequence calls SecretDoorOpenAnimationComplete.
            Sequence mySeq = new Sequence(parms);

            mySeq.Append(HOTween.To(Door1.GetComponent<tk2dSprite>(), 1f, new TweenParms().Prop("color", Color.clear)));
            mySeq.Append(HOTween.To(Door2.transform, 2f, new TweenParms().Prop("localPosition", new Vector3(180f, 0f, 0f), true)));

            mySeq.Play();
        }
        else if (GameManager.Instance.State.IsUndergroundRoomFrontSecretDoorPuzzleSolved && GameManager.Instance.State.IsUndergroundRoomFrontSecretDoorOpeningQueued == false)
        {
            SecretDoor.SetActive(false);
            Door1.SetActive(false);
            Door2.SetActive(false);
            TownCenter.SetActive(true);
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

    /// <summary>
    /// The town center exit appears only after the door animation ends, giving the same layout as
    /// the solved branch.
    /// </summary>
    private void SecretDoorOpenAnimationComplete()
    {
        TownCenter.SetActive(true);
    }
}
