/*
 * Runs a three-ring safe puzzle. The inner, middle and outer rings hold values in the bands 1–8,
 * 9–16 and 17–24, each drawn as one of eight 45-degree positions, and a two-digit readout shows
 * their sum. Start picks random values and draws the readout. Each public Turn method steps one
 * ring, tweens it and redraws the readout. IsCombinationCorrect opens the safe when the sum is 47
 * and stores the opened flag in the shared game state, which Navigate reads to restore the open
 * safe on later visits.
 */
using System;
using System.Collections;
using UnityEngine;
using Holoville.HOTween;
using System.Collections.Generic;

public class GuardianSuiteSafeSceneController : MonoBehaviour
{	
	/// <summary>
	/// Current value of each ring; each Turn method keeps its ring inside its own band, and the
	/// readout and the check use only the sum of the three.
	/// </summary>
	private int innerRingValue;
	private int middleRingValue;
	private int outerRingValue;
	
    public GameObject InnerRing;
    public GameObject MiddleRing;
    public GameObject OuterRing;

    public GameObject LeftDigit;
    public GameObject RightDigit;
    
    /// <summary>
    /// Authored local positions of the digit sprites, captured in Start; every digit draw offsets
    /// from these, so they must be read before the first draw moves the sprites.
    /// </summary>
    private Vector3 leftDigitPosition;
    private Vector3 rightDigitPosition;

    public GameObject SafeDoorOpen;
    public GameObject[] SafeDoorStuff;

    public GameObject BackgroundMusic;
    
    public GameObject Map;
    public GameObject Paper;
    public GameObject Rub;
    
	// Use this for initialization
	void Start()
	{
        leftDigitPosition = LeftDigit.transform.localPosition;
        rightDigitPosition = RightDigit.transform.localPosition;
        
		// Unity's integer Random.Range excludes its upper bound, so start values are 1–7, 9–15 and
		// 17–23; the sum is at most 7 + 15 + 23 = 45, so the puzzle never starts solved.
		innerRingValue = UnityEngine.Random.Range(1, 8);
		middleRingValue = UnityEngine.Random.Range(9, 16);
		outerRingValue = UnityEngine.Random.Range(17, 24);		
		
		InnerRing.transform.Rotate(0, 0, ConvertValueToAngle(innerRingValue));
		MiddleRing.transform.Rotate(0, 0, ConvertValueToAngle(middleRingValue));
		OuterRing.transform.Rotate(0, 0, ConvertValueToAngle(outerRingValue));

		UpdateDigits(false);

	}
	
	/// <summary>
	/// Maps any band to eight 45-degree steps by position within the band: 12 gives (12 - 1) % 8 =
	/// 3, so 135 degrees, while 1, 9 and 17 all give 0.
	/// </summary>
	private float ConvertValueToAngle(int value)
	{
		float angle = 0;
		int segmentValue = (value - 1) % 8; // convert value (1-8) to segment (0-7)
		angle = segmentValue * 45; // convert segment (0-7) to angle
		return angle;
	}
	
    public void TurnInnerRing(int amount)
	{
		// Wraps by jumping to the other end of the band, not by modulo: 8 + 1 becomes 1 and 1 - 1
		// becomes 8.
		innerRingValue += amount;
        if (innerRingValue < 1)
        {
            innerRingValue = 8;
        }
        if(innerRingValue > 8)
        {
            innerRingValue = 1;
        }

        // Killing the running tween first stops a half-finished turn from fighting the new one on
        // quick clicks.
        HOTween.Kill(InnerRing.transform);
        HOTween.To(InnerRing.transform, 0.5f, new TweenParms().Prop("localRotation",new Vector3(0, 0, ConvertValueToAngle(innerRingValue))));

        UpdateDigits(true);
	}
	
	public void TurnMiddleRing(int amount)
	{
		middleRingValue += amount;
        if (middleRingValue < 9)
        {
            middleRingValue = 16;
        }
        if (middleRingValue > 16)
        {
            middleRingValue = 9;
        }

        HOTween.Kill(MiddleRing.transform);
        HOTween.To(MiddleRing.transform, 0.5f, new TweenParms().Prop("localRotation", new Vector3(0, 0, ConvertValueToAngle(middleRingValue))));

        UpdateDigits(true);
	}
	
	public void TurnOuterRing(int amount)
	{
		outerRingValue += amount;
        if (outerRingValue < 17)
        {
            outerRingValue = 24;
        }
        if (outerRingValue > 24)
        {
            outerRingValue = 17;
        }

        HOTween.Kill(OuterRing.transform);
        HOTween.To(OuterRing.transform, 0.5f, new TweenParms().Prop("localRotation", new Vector3(0, 0, ConvertValueToAngle(outerRingValue))));

        UpdateDigits(true);
	}

    /// <summary>
    /// Both digits are clipped from one strip of 11 cells; the clip rect picks a cell and the
    /// sprite shifts left by that cell's offset so the visible cell stays on the recorded spot.
    /// When animating, cell 10 shows for half a second first.
    /// </summary>
    private IEnumerator AnimateDigits(int total, bool bAnimate)
    {
        // Example: a total of 37 gives tens 3 and single 7, so the left clip starts at 3/11 and
        // moves 78 units left, the right at 7/11 and 182 units left.
        int tens = Mathf.FloorToInt(total / 10);
        int single = total % 10;
        // 286 units split into 11 cells of 26 units; digitOffset is one cell in the clip rect's
        // 0–1 range.
        float spriteWidth = 286f;
        float digitOffset = 1f / 11f;

        if (bAnimate)
        {
            Vector3 changingNumberPosition = new Vector3(10 * (spriteWidth / 11), 0, 0);
            LeftDigit.GetComponent<tk2dClippedSprite>().ClipRect = new Rect((10 * digitOffset), 0, digitOffset, 1);
            LeftDigit.transform.localPosition = leftDigitPosition - changingNumberPosition;
            RightDigit.GetComponent<tk2dClippedSprite>().ClipRect = new Rect((10 * digitOffset), 0, digitOffset, 1);
            RightDigit.transform.localPosition = rightDigitPosition - changingNumberPosition;
            yield return new WaitForSeconds(0.5f);
        }

        LeftDigit.GetComponent<tk2dClippedSprite>().ClipRect = new Rect((tens * digitOffset), 0f, digitOffset, 1f);
        Vector3 newLeftDigitPosition = new Vector3(tens * (spriteWidth / 11), 0, 0);
        LeftDigit.transform.localPosition = leftDigitPosition - newLeftDigitPosition;

        RightDigit.GetComponent<tk2dClippedSprite>().ClipRect = new Rect((single * digitOffset), 0f, digitOffset, 1f);
        Vector3 newRightDigitPosition = new Vector3(single * (spriteWidth / 11), 0, 0);
        RightDigit.transform.localPosition = rightDigitPosition - newRightDigitPosition;
    }

    private void UpdateDigits(bool bAnimate)
    {
        int total = innerRingValue + middleRingValue + outerRingValue;
        
        StartCoroutine(AnimateDigits(total, bAnimate));
    }

    void Update()
    {
    }

    private void SkipPuzzle()
    {
		// Only the sum matters to the check, so putting all 47 on one ring passes it without any
		// turn.
		innerRingValue = 47;
		middleRingValue = 0;
		outerRingValue = 0;
		
		IsCombinationCorrect(true);

        GameManager.Instance.HUD.SoundEffects.Play("GuardianSuiteSafe_UseLatch");

        this.gameObject.transform.parent.FindChild("safedoorhandle").gameObject.SetActive(false);
    }

	
    private IEnumerator OpenSafe()
    {
        yield return new WaitForSeconds(1f);
        SafeDoorOpen.SetActive(true);
        InnerRing.SetActive(false);
        MiddleRing.SetActive(false);
        OuterRing.SetActive(false);
        LeftDigit.SetActive(false);
        RightDigit.SetActive(false);
        for (int i = 0; i < SafeDoorStuff.Length; i++)
        {
            SafeDoorStuff[i].SetActive(false);
        }

        GameManager.Instance.HUD.AllowInput();
    }
	
	/// <summary>
	/// 47 is one below the largest sum 8 + 16 + 24 = 48, so exactly three settings solve it: 8 + 16
	/// + 23, 8 + 15 + 24 and 7 + 16 + 24.
	/// </summary>
	public bool IsCombinationCorrect(bool bSkipped)
	{
		bool bComplete = (innerRingValue + middleRingValue + outerRingValue) == 47;
		if(bComplete)
		{
            GameManager.Instance.HUD.DeactivatePuzzle();

            // Saved before the one-second OpenSafe delay, so Navigate still shows the open safe if
            // the scene is left during it.
            GameManager.Instance.State.IsGuardianSuiteSafeSafeDoorOpened = true;

            if (!bSkipped)
            {
                GameManager.Instance.State.PuzzlesCompleted++;
            }

            StartCoroutine(OpenSafe());
		}
		return bComplete;
	}

    /// <summary>
    /// Re-applies saved progress each time it runs: the puzzle is activated only while the cabinet
    /// is open and the safe shut, and an open safe is shown without animation.
    /// </summary>
    private void Navigate()
    {
        // Background Music //
        if (BackgroundMusic != null)
        {
            GameManager.Instance.HUD.SoundEffects.PlayBackgroundMusic(BackgroundMusic.name);
        }
        GameManager.Instance.HUD.SoundEffects.Play("TrainHallway_GuardianSleeping", true, false, 0f, 0.15f);

        if (GameManager.Instance.State.IsGuardianSuiteSafeCabinetDoorOpened && !GameManager.Instance.State.IsGuardianSuiteSafeSafeDoorOpened)
        {
            GameManager.Instance.HUD.ActivatePuzzle();
        }
        
        if (GameManager.Instance.State.IsGuardianSuiteSafeSafeDoorOpened)
        {
            SafeDoorOpen.SetActive(true);
            InnerRing.SetActive(false);
            MiddleRing.SetActive(false);
            OuterRing.SetActive(false);
            LeftDigit.SetActive(false);
            RightDigit.SetActive(false);
            for (int i = 0; i < SafeDoorStuff.Length; i++)
            {
                SafeDoorStuff[i].SetActive(false);
            }
        }

        if(GameManager.Instance.State.IsGuardianSuiteSafePaperPlaced)
        {
            Map.SetActive(true);
            Paper.SetActive(true);
        }

        if(GameManager.Instance.State.IsGuardianSuiteSafePaperRubRevealed)
        {
            GameManager.Instance.HUD.TaskPanel.GetComponent<TaskPanelController>().CompleteTask(TaskPanelController.Task.C2DiscoverTheHiddenSecrets);
            Rub.GetComponent<tk2dSprite>().color = Color.white;
        }
    }

    private void ItemAdded(HUDController.InventoryItem item)
    {
        // Closes the embed panel only in an embedded scene, when the added item is that scene's
        // AllItemsFoundReward.
        if (gameObject.transform.parent.gameObject.GetComponent<HOScene>().TypeOfScene == HOScene.SceneType.Embed &&
            item == gameObject.transform.parent.gameObject.GetComponent<HOScene>().AllItemsFoundReward)
        {
            gameObject.transform.parent.FindChild("EmbedPanel").GetComponent<EmbedScenePanelController>().CloseEmbed();
        }
    }

    private void HiddenObjectsFound()
    {

    }
}
