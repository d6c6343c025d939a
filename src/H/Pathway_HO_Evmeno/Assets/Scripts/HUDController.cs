/*
 * Runs the in-game heads-up display: inventory slots and item selection, item combining, the
 * new-item dialog, the hint and skip meters, queued dialog lines, screen fades, pause and options
 * menus, and the journal and map panels. Panels are child objects found by path and switched with
 * SetActive, while movement and fades run through HOTween tweens and sequences whose completion
 * callbacks finish the work. Inventory contents live in
 * GameManager.Instance.State.ItemsInInventory, and CenterPanel's slot sprites are kept in the same
 * order as that list, so every add, remove or convert must update both. Input blocking is
 * reference counted, so each BlockInput must later be matched by one AllowInput, often from a
 * tween or animation callback. Update polls Escape, puzzle-count achievements, the dragged item
 * and the two meters every frame.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Holoville.HOTween;
using Holoville.HOTween.Plugins;

public class HUDController : MonoBehaviour 
{
		/// <summary>
		/// Items are grouped in numeric blocks: 1-72 count up without gaps, later groups use the
		/// 500s, 600s, 400s and 700s, and combined items start at 1000. GetChapterForInventoryItem
		/// derives a chapter from these numbers, so a new member must either sit in the right range
		/// or be added to that method's switch. Each member also needs cases in
		/// GetSpriteNameFromInventoryItem, ShowInventoryDialog and GetInventoryItemName, or it gets
		/// an empty sprite name, stale dialog text or its enum name as a tooltip.
		/// </summary>
		public enum InventoryItem
		{
				/// <summary>
				/// None is the empty-selection value for selectedItem, and
				/// GetChapterForInventoryItem returns -1 for it.
				/// </summary>
				None = 0,
				// All Chapters (1 - 3):
				Hook = 1,
				IcePick = 2,
				HairPin = 3,
		
				// Chapter 1:
				Forceps = 4,
				ForcepsLeft = 5,
				ForcepsRight = 6,
				HotKnob = 7,
				Knob = 8,
				CupEmpty = 9,
				CupFilled = 10,
				Crowbar = 11,
				Candles = 12,
				Bracelet = 13,
				PaperScraps = 14,
				Matches = 15,
				MiddlePaperScrap = 16,
				Letter = 17,
				Rag = 18,
				Candle = 19,
				LetterOpener = 20,
				GlueBrush = 21,
				GlueSolid = 22,
				GlueMelted = 23,
				Faucet = 24,
				YellowCell = 25,
				LeftMap = 26,

				// Chapter 2: 
				Barbital = 27,
				BlankPaper = 28,
				CabinetKey = 29,
				Cane = 30,
				Card = 31,
				ClockKey = 32,
				Corkscrew = 33,
				Crank = 34,
				GlassCup = 35,
				HourHand = 36,
				Lard = 37,
				MinuteHand = 38,
				PencilBroken = 39,
				PencilSharpened = 40,
				PencilSharpener = 41,
				Rope = 42,
				Screwdriver = 43,
				Spatula = 44,
				SpikedWine = 45,
				TrainTicket = 46,
				WalnutCracked = 47,
				Walnut = 48,
				
				// Chapter 3: 
				BucketEmpty = 49,
				BucketWater = 50,
				ChestClawKeyLeft = 51, 
				ChestClawKeyRight = 52,
				ClawHammer = 53,
				GeneralStoreKey = 54,
				Glove = 55,
				Gun = 56,
				HotelRoomKey = 57,
				HuckleberrySack = 58,
				Lamp = 59,
				Log = 60,
				Magnet = 61,
				Nail = 62,
				Pitchfork = 63,
				RegisterLever = 64,
				SmallKnife = 65,
				StringForPitchfork = 66,
				WoodPlank1 = 67,
				WoodPlank2 = 68,
				WoodPlank3 = 69,
				Axe = 70,
				AxeCaseKey = 71,
				PyramidPuzzlePiece = 72,
		
				// Chapter 4: 
				BlueGem = 500, 
				RedGem = 501,
				YellowGem = 502,
				Chisel = 503,
				Coal = 504,
				FlintLighter = 505,
				GatePiece1 = 506,
				GrapplingHook = 507,
				Ladder = 508,
				Lamp1 = 509,
				Lamp2 = 510,
				Lamp3 = 511,
				OilFlowPuzzlePiece = 512,
				RedCell = 513,
				RopeForGrapplingHook = 514,
				Shield = 515,
				ShovelBent = 516,
				ShovelStraight = 517,
				Sledgehammer = 518,
				StarMap = 519,
				Sword = 520,
				GoldenHandMirror2 = 521,

				// Chapter 5:
				Boards = 600,
				Brush = 601,
				CactusPiece = 602,
				GatePiece2 = 603,
				Knife = 604,
				PalmFrond = 605,
				Straw = 606,
				Goggles = 607,
				
				// Chapter 6:
				BlueCell = 400,
				Bowl = 401,
				CigarCutter = 402,
				ClockKey2 = 403,
				Die = 404,
				FauxCell = 405,
				GoldenHandMirror = 406,
				LifeboatCrank = 407,
				NailFile = 408,
				PalleteKnife = 409,
				SkimmerHandle = 410,
				Skimmer = 411,
				SkimmerNet = 412,
				SuiteKey = 413,
				Trowel = 414,
				Vinegar = 415,
				Wainscoting = 416,
				Wrench = 417,
				Nut = 418,
				
				// Chapter 7:
				CloudKey = 700,
				Crystal1 = 701,
				Crystal2 = 702,
				Crystal3 = 703,
				Jupiter = 704,
				Machete = 705,
				Mars = 706,
				Mercury = 707,
				MoonKey = 708,
				PuzzlePiece11 = 709,
				Rope2 = 710,
				Saturn = 711,
				StarKey = 712,
				Torch = 713,
				TorchLit = 714,
				TreeBranch = 715,
				TreeKey = 716,
				Venus = 717,
				WaterContainerEmpty = 718,
				WaterContainerFull = 719,
				WaterLever = 720,
				Tinder = 721,
				TorchMoss = 722,
				
				// Special combined items.
				WholeMap = 1000,
				AllCells = 1001,
				BlueRedCells = 1002,
				YellowBlueCells = 1003,
				YellowRedCells = 1004,
				GrapplingHookWithRope = 1005,
				LampWithOil = 1006,
				TwoGoldenMirrors = 1007,
				Ch7FlintLighter = 1008,
				WholeMapShotout = 1009
		}
		
		/// <summary>
		/// Its alpha also works as a state flag: ShowInventoryDialog fades it from 0 to 1, and
		/// AddItemToInventory starts the fly-to-slot sequence only once it reads exactly 1.
		/// </summary>
		public UIPanel NewInventoryDialog;
    public GameObject SelectedItemPanel;
    public GameObject DialogPanel;
    public GameObject AchievementPanel;
    public GameObject EmptyPanel;
    public GameObject PauseMenuPanel;
    public GameObject OptionsPanel;
    public GameObject ExitConfirmPanel;
    /// <summary>
    /// Handed to GameManager.ApplyOptions together with the cursor checkbox value.
    /// </summary>
    public GameObject SoftwareCursor;
    public GameObject BottomPanel;
		/// <summary>
		/// While this panel is active, Update charges neither the hint meter nor the skip meter.
		/// </summary>
		public GameObject MovieFramePanel;
    public GameObject NavTooltipPanel;
    
    /// <summary>
    /// Its InventoryItemSlot array is indexed in step with ItemsInInventory, so slot i shows item
    /// i; indexes of 8 and up are reached after paging right.
    /// </summary>
    public CenterPanelController CenterPanel;
    public GameObject JournalPanel;
    public GameObject MapPanel;
    public GameObject TaskPanel;
    public GameObject TutorialPanel;
    /// <summary>
    /// FillBlock, EmbedBlock and the optional EmbedFrameBlock are shown together while
    /// blockInputRefCount is above zero.
    /// </summary>
    public GameObject FillBlock;
    public GameObject EmbedBlock;
    public GameObject EmbedFrameBlock;
    /// <summary>
    /// The fades drive this panel's UIPanel alpha, where 1 is fully black and 0 is clear.
    /// </summary>
    public GameObject TransitionPanel;
    /// <summary>
    /// Faded in by ShowPuzzleInstructions and hidden at once by HidePuzzleInstructions.
    /// </summary>
    public GameObject PuzzleInstructionsPanel;
    
    /// <summary>
    /// Optional combine animation objects. Start hooks a completion callback only on those that are
    /// assigned, and CombineCheck shows the object and plays its animation.
    /// </summary>
    public GameObject InventoryCombineForceps;
    public GameObject InventoryCombineKnob;
    
    public int Chapter;
    
    /// <summary>
    /// Both sparkles play once and are hidden again by the completion callbacks hooked in Start.
    /// </summary>
    public GameObject HintActiveSparkle;
    public GameObject TaskActiveSparkle;
    public SoundEffectsController SoundEffects;
		public bool IsInputOverGUI;

		/// <summary>
		/// Lines waiting to be shown, first in first out; UpdateDialogText shows index 0 and
		/// removes it at once.
		/// </summary>
		private List<string> DialogTextQueue = new List<string>();
		/// <summary>
		/// The item attached to the cursor, or None. It is exposed read-only through SelectedItem
		/// and changed only by the selection, clear, return and convert methods.
		/// </summary>
		private InventoryItem selectedItem;
		/// <summary>
		/// Fill sprites of the hint and skip buttons, found in Start; their widths are set from the
		/// meter values.
		/// </summary>
		private GameObject HintFill;
		private GameObject SkipFill;
		/// <summary>
		/// Moved along a curved path by DrawHintSparkle to point at a hidden object.
		/// </summary>
		public GameObject HintSparkle;
		/// <summary>
		/// Starts true, so the skip meter does not charge until ActivateSkipButton clears it for a
		/// puzzle.
		/// </summary>
		private bool isSkipFillPaused = true;
		
		/// <summary>
		/// The sequence for the line now on screen. QueueDialog completes it early so the next
		/// queued line appears without waiting.
		/// </summary>
		private Sequence dialogAnimationSequence;

		/// <summary>
		/// Both meters run from 0 to 100. The update methods clamp them to exactly 100, which is
		/// the value ShowHint and SkipPuzzle compare against.
		/// </summary>
		private float HintFillValue;
		private float SkipFillValue;
		/// <summary>
		/// Number of outstanding BlockInput calls; AllowInput never leaves it below zero.
		/// </summary>
		private int blockInputRefCount;
		
    public GameObject InventoryCombineSkimmer;
    public GameObject InventoryCombineGrapplingHook;
    public GameObject InventoryCombineSharpenedPencil;
    public GameObject InventoryCombineTorchMoss;
    public GameObject InventoryCombineTorchLit;
    /// <summary>
    /// Set by ShowInventoryDialog and passed by AddItemToInventory to the completion callback that
    /// finally stores the item.
    /// </summary>
    private InventoryItem newInventoryItem;
    /// <summary>
    /// One flag for each puzzle-count threshold, 5, 10, 14 and 18, so each achievement is announced
    /// only once.
    /// </summary>
    private bool[] awardedPuzzleTrophy = new bool[4];

    /// <summary>
    /// Volume snapshot taken by DisplayOptions. CancelOptions reapplies it because the sliders
    /// change the live volume while they are dragged.
    /// </summary>
    private float cachedVolumeDialog;
    private float cachedVolumeMusic;
    private float cachedVolumeSoundFx;

    /// <summary>
    /// True while a deselected item flies back to its slot, which stops Update from snapping the
    /// item panel to the cursor.
    /// </summary>
    private bool isReturningSelectedItem;
    
		void Awake()
		{
				// Sets up HOTween, then kills every registered tween so no tween left from a
				// previous scene keeps moving objects in this one.
				HOTween.Init(true);
				HOTween.Kill();
    }
    
		// Use this for initialization
		void Start () 
		{
        // Animation callbacks are hooked here rather than in the editor, so each sparkle hides
        // itself when its clip finishes.
        HintActiveSparkle.GetComponent<tk2dSpriteAnimator>().AnimationCompleted = HintActiveSparkleAnimationComplete;
        TaskActiveSparkle.GetComponent<tk2dSpriteAnimator>().AnimationCompleted = TaskActiveSparkleAnimationComplete;
        // These paths must exist under the HUD object: FindChild returns null for a missing path,
        // and reading gameObject from null throws.
        HintFill = gameObject.transform.FindChild("BottomPanel/HintButton/Fill").gameObject;
        SkipFill = gameObject.transform.FindChild("BottomPanel/SkipButton/Fill").gameObject;

        // Not every scene assigns every combine object, so each one is checked before its callback
        // is hooked; CombineCheck uses only the objects a scene can reach.
        if (InventoryCombineForceps != null)
        {
            InventoryCombineForceps.GetComponent<tk2dSpriteAnimator>().AnimationCompleted = ForcepsCombineCompleteDelegate;
        }
			
        if (InventoryCombineKnob != null)
        {
            InventoryCombineKnob.GetComponent<tk2dSpriteAnimator>().AnimationCompleted = KnobCombineCompleteDelegate;
        }


        if (InventoryCombineSkimmer != null)
        {
            InventoryCombineSkimmer.GetComponent<tk2dSpriteAnimator>().AnimationCompleted = SkimmerCombineCompleteDelegate;
        }
        if (InventoryCombineGrapplingHook != null)
        {
            InventoryCombineGrapplingHook.GetComponent<tk2dSpriteAnimator>().AnimationCompleted = GrapplingHookCombineCompleteDelegate;
        }
        if (InventoryCombineSharpenedPencil != null)
        {
            InventoryCombineSharpenedPencil.GetComponent<tk2dSpriteAnimator>().AnimationCompleted = SharpenedPencilCombineCompleteDelegate;
        }
        if (InventoryCombineTorchMoss != null)
        {
            InventoryCombineTorchMoss.GetComponent<tk2dSpriteAnimator>().AnimationCompleted = TorchMossCombineCompleteDelegate;
        }
        if (InventoryCombineTorchLit != null)
        {
            InventoryCombineTorchLit.GetComponent<tk2dSpriteAnimator>().AnimationCompleted = TorchLitCombineCompleteDelegate;
        }

        // Set the size of the background to fill the chapter intro scenes.
        UISprite transitionPanelSprite = TransitionPanel.GetComponentInChildren<UISprite>();
        
        // Fixed pixel sizes are set on the transition background, dialog mask, cutscene frames and
        // pause mask instead of being read from the screen.
        transitionPanelSprite.width = 1026;
        transitionPanelSprite.height = 770;
			
        // Set the size of the mask panel used for dialogs
        UISprite dialogMaskSprite = DialogPanel.transform.FindChild("Mask").GetComponent<UISprite>();
        dialogMaskSprite.width = 1026;
        dialogMaskSprite.height = 72;

        // Set the width of the frames used for cutscenes
        UISprite topFrame = MovieFramePanel.transform.FindChild("TopFrame").GetComponent<UISprite>();
        topFrame.width = 1026;

        UISprite botFrame = MovieFramePanel.transform.FindChild("BottomFrame").GetComponent<UISprite>();
        botFrame.width = 1026;

        UISprite pauseMaskSprite = PauseMenuPanel.transform.FindChild("Mask").GetComponent<UISprite>();
        pauseMaskSprite.width = 1026;
        pauseMaskSprite.height = 770;

        // Thresholds already passed are marked as awarded before the first Update, so loading a
        // scene with, say, 12 completed puzzles does not announce the 5 and 10 achievements again.
        if (GameManager.Instance.State.PuzzlesCompleted >= 5)
        {
            awardedPuzzleTrophy[0] = true;
        }
        
        if (GameManager.Instance.State.PuzzlesCompleted >= 10)
        {
            awardedPuzzleTrophy[1] = true;
        }
        
        if (GameManager.Instance.State.PuzzlesCompleted >= 14)
        {
            awardedPuzzleTrophy[2] = true;
        }
        
        if (GameManager.Instance.State.PuzzlesCompleted >= 18)
        {
            awardedPuzzleTrophy[3] = true;
        }
		}

    /// <summary>
    /// Hides the task sparkle once its clip finishes, so ShowTask can turn it on and play it again
    /// later.
    /// </summary>
    private void TaskActiveSparkleAnimationComplete(tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip)
    {
        TaskActiveSparkle.SetActive(false);
    }
    
    /// <summary>
    /// Hides the hint sparkle once its clip finishes; UpdateHintFillValue turns it on again when
    /// the hint meter fills.
    /// </summary>
    private void HintActiveSparkleAnimationComplete(tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip)
    {
        HintActiveSparkle.SetActive(false);
    }
		
		// Update is called once per frame
		void Update()
		{
				// Update Pause Menu:
				if (Input.GetKeyDown(KeyCode.Escape))
				{
						// Escape toggles pause: PauseGame adds one input block and ResumeGame
						// releases it, so the reference count stays balanced when Escape is
						// pressed twice.
						if (!PauseMenuPanel.activeSelf)
						{
								PauseGame();
						}
						else
						{
								ResumeGame();
						}
				}
				
        // Each check sets its flag before showing the achievement, so later frames skip it. The
        // four checks are independent, so a count that jumps from 4 to 11 announces both the 5 and
        // the 10 achievement in the same frame, in that order.
        if (!awardedPuzzleTrophy[0] &&
            GameManager.Instance.State.PuzzlesCompleted >= 5)
        {
            awardedPuzzleTrophy[0] = true;
            AchievementPanel.GetComponent<AchievementPanelController>().DisplayAchievement("Completed 5 puzzles without skipping");
        }
        
        if (!awardedPuzzleTrophy[1] &&
            GameManager.Instance.State.PuzzlesCompleted >= 10)
        {
            awardedPuzzleTrophy[1] = true;
            AchievementPanel.GetComponent<AchievementPanelController>().DisplayAchievement("Completed 10 puzzles without skipping");
        }
        
        if (!awardedPuzzleTrophy[2] &&
            GameManager.Instance.State.PuzzlesCompleted >= 14)
        {
            awardedPuzzleTrophy[2] = true;
            AchievementPanel.GetComponent<AchievementPanelController>().DisplayAchievement("Completed 14 puzzles without skipping");
        }
        
        if (!awardedPuzzleTrophy[3] &&
            GameManager.Instance.State.PuzzlesCompleted >= 18)
        {
            awardedPuzzleTrophy[3] = true;
            AchievementPanel.GetComponent<AchievementPanelController>().DisplayAchievement("Completed all 18 puzzles without skipping");
        }
        
				// The selected item follows the cursor every frame, except while
				// ReturnSelectedItem's tween owns the panel's position.
				if (selectedItem != InventoryItem.None && !isReturningSelectedItem)
				{
						// Position the inventory panel:
						float xOffset = 0f;
						float yOffset = 0f;
						// The screen-space mouse position goes through the main camera into world
						// space; both offsets are zero, so the panel sits right on the cursor,
						// with z forced to 0.
						Vector3 pos = Input.mousePosition;
						pos = Camera.main.ScreenToWorldPoint(pos);
						
						// Offset the panel so it doesn't fall on the cursor.
						Vector3 position = new Vector3(pos.x + xOffset, pos.y - yOffset, 0.0f);
						SelectedItemPanel.transform.localPosition = position;
				}
				
				// Update the hint or skip fill:
				if (!MovieFramePanel.activeSelf) 
				{
						// The hint button's visibility picks the meter: if it is shown, the hint
						// meter charges; if not, a puzzle has swapped in the skip button, which
						// charges unless paused. Neither meter charges while a cutscene frame is
						// shown.
						if (gameObject.transform.FindChild("BottomPanel/HintButton").gameObject.activeSelf) 
						{
								UpdateHintFillValue();
						} 
						else if (!isSkipFillPaused) 
						{
								UpdateSkipFillValue();
						}
				}
		}
		
		/// <summary>
		/// Marks the active scene as a skippable puzzle, swaps the hint button for the skip button
		/// and fades in the puzzle instructions.
		/// </summary>
		public void ActivatePuzzle()
		{
				HOScene scene = GameManager.Instance.State.ActiveScene.GetComponent<HOScene>();
				scene.IsPuzzle = true;
				scene.IsSkippable = true;
			
				GameManager.Instance.HUD.ActivateSkipButton();
				GameManager.Instance.HUD.ShowPuzzleInstructions();
		}
		
		/// <summary>
		/// The default form plays the mini-game completion sound.
		/// </summary>
		public void DeactivatePuzzle()
		{
		    DeactivatePuzzle(true);
		}
		
		/// <summary>
		/// Swaps the hint button back, hides the instructions and plays the completion sound only
		/// when playSfx is true.
		/// </summary>
		public void DeactivatePuzzle(bool playSfx)
		{
				GameManager.Instance.HUD.DeactivateSkipButton();
				GameManager.Instance.HUD.HidePuzzleInstructions();
				
				if (playSfx)
				{
					GameManager.Instance.HUD.SoundEffects.PlayUISound("MiniGameComplete");
				}
		}
		
		/// <summary>
		/// Lets other code stop or restart skip charging without touching the buttons.
		/// </summary>
		public bool IsSkipFillPaused
		{
				get { return isSkipFillPaused; }
				set { isSkipFillPaused = value; }
		}
		
		/// <summary>
		/// Unpauses the skip meter and resets it to 0, so every puzzle starts with an empty skip
		/// meter. Hiding the hint button is what makes Update charge the skip meter instead of the
		/// hint meter.
		/// </summary>
		public void ActivateSkipButton()
		{
				Debug.Log("HUDController: ActivateSkipButton");
				isSkipFillPaused = false;
				SkipFillValue = 0;
				
				gameObject.transform.FindChild("BottomPanel/HintButton").gameObject.SetActive(false);
				gameObject.transform.FindChild("BottomPanel/SkipButton").gameObject.SetActive(true);
		}
		
		/// <summary>
		/// Pauses skip charging and shows the hint button again. HintFillValue is not touched, so
		/// the hint meter continues from where it stopped.
		/// </summary>
		public void DeactivateSkipButton()
		{
				Debug.Log("HUDController: DeactivateSkipButton");
				isSkipFillPaused = true;
				gameObject.transform.FindChild("BottomPanel/HintButton").gameObject.SetActive(true);
				gameObject.transform.FindChild("BottomPanel/SkipButton").gameObject.SetActive(false);
		}
		
		/// <summary>
		/// The blocker objects are shown on every call, but the count is what decides when they go
		/// away: three BlockInput calls need three AllowInput calls.
		/// </summary>
		public void BlockInput()
		{
				EmbedBlock.SetActive(true);
				FillBlock.SetActive(true);
            if (EmbedFrameBlock != null)
            {
                EmbedFrameBlock.SetActive(true);            
            }
				// The count is incremented after the blockers are shown, so IsInputAllowed reports
				// false as soon as this method returns.
				blockInputRefCount++;
				Debug.Log("HUD: BlockInput: RefCount: " + blockInputRefCount);
		}
		
		/// <summary>
		/// Releases one block. The blockers are hidden only when the count reaches zero.
		/// </summary>
		public void AllowInput()
		{
				blockInputRefCount--;
				Debug.Log("HUD: AllowInput: RefCount: " + blockInputRefCount);

				// An extra AllowInput clamps the count back to 0 instead of letting it go
				// negative, so an unmatched release cannot cancel a block taken later.
				if (blockInputRefCount <= 0)
				{
						blockInputRefCount = 0;
						EmbedBlock.SetActive(false);
						FillBlock.SetActive(false);
            if (EmbedFrameBlock != null)
            {
                EmbedFrameBlock.SetActive(false);            
            }
				}
		}

		/// <summary>
		/// True only when no blocks are outstanding. SetSelectedItem uses it to ignore clicks
		/// during animations.
		/// </summary>
		public bool IsInputAllowed()
		{
				return (blockInputRefCount <= 0);
		}
		
		/// <summary>
		/// Shows the tutorial panel and starts its first tutorial step.
		/// </summary>
		public void ShowTutorial()
		{
				TutorialPanel.SetActive(true);
				TutorialPanel.GetComponent<TutorialPanelController>().RunTutorial1();		
		}
		
		/// <summary>
		/// Shows the letterbox frame and takes an input block before handing the cutscene to
		/// MovieFrameController.
		/// </summary>
		public void ShowMovieFrame(GameObject CutSceneObject)
		{
				MovieFramePanel.SetActive(true);
				BlockInput();

				// A null cutscene object is still passed on, as null, so the frame can be shown
				// without a cutscene controller.
				if (CutSceneObject != null) 
				{
						MovieFramePanel.GetComponent<MovieFrameController>().ShowFrame(CutSceneObject.GetComponent<AVProCutSceneController>());			
				} 
				else 
				{
						MovieFramePanel.GetComponent<MovieFrameController>().ShowFrame(null);
				}
    }
    
    /// <summary>
    /// Delegates hiding to MovieFrameController; this method releases no input block itself.
    /// </summary>
    public void HideMovieFrame()
    {
        MovieFramePanel.GetComponent<MovieFrameController>().HideFrame();
    }
    
		/// <summary>
		/// Acts only on tasks still Unassigned in the saved task data, so repeated calls for the
		/// same task do not show it or play the sparkle again.
		/// </summary>
		public void ShowTask(int taskId)
		{
				if (GameManager.Instance.State.TaskData[taskId] == GameState.TaskState.Unassigned)
				{
						TaskPanel.GetComponent<TaskPanelController>().ShowTask(taskId);
						TaskActiveSparkle.SetActive(true);
						TaskActiveSparkle.GetComponent<tk2dSpriteAnimator>().Play();
				}
		}
		
		/// <summary>
		/// Charges the skip meter by elapsed time, with the rate picked by difficulty, until it
		/// reaches 100.
		/// </summary>
		void UpdateSkipFillValue()
		{
				// Bump fill by amount proportional to difficulty level.
				if (SkipFillValue < 100)
				{
						// Time to fully recharge:
						//  Easy:     90 seconds
						//  Normal:   3 minutes
						//  Expert:   +infinity

						float fillRatePerSecond = 0.0f;
						switch (GameManager.Instance.State.DifficultyLevel)
						{
								case (int)DifficultyLevel.Easy:
										// 100 / 60 / 1.5 is about 1.111 points per second, so an
										// empty meter fills in 90 seconds.
										fillRatePerSecond = 100.0f / 60.0f / 1.5f;	// At the "Easy" difficulty, skip can be used once per 90 seconds.
										break;
								case (int)DifficultyLevel.Normal:
										// About 0.556 points per second, so the meter fills in 180
										// seconds.
										fillRatePerSecond = 100.0f / 60.0f / 3.0f;	// Otherwise, skip can be used once per 3 minutes.
										break;
            case (int)DifficultyLevel.Hard:
										// At Hard the rate is 0, so the meter stays where it is
										// and SkipPuzzle never finds it full unless it was already
										// at 100.
										fillRatePerSecond = 0;							    // Expert has no skip	
										break;
								// A difficulty value outside these cases keeps the rate at 0.
								default:
										break;
						}

						// Scaling by Time.deltaTime makes the rate independent of frame rate; at
						// 60 fps on Normal each frame adds about 0.00926 points.
						SkipFillValue += Time.deltaTime * fillRatePerSecond;
						// The last frame usually overshoots, so the value is clamped to exactly
						// 100 and the recharge sound plays. Later frames fail the outer check and
						// neither add anything nor replay the sound.
						if (SkipFillValue > 100.0f)
						{
								GameManager.Instance.HUD.SoundEffects.Play("HintRecharge");
								SkipFillValue = 100.0f;
						}
						
						// The button fill width follows the meter every frame while it charges.
						SetSkipButtonFill(SkipFillValue);
				}
		}
		
		/// <summary>
		/// Charges the hint meter like the skip meter, with faster rates, and also plays the
		/// sparkle effect when the meter fills.
		/// </summary>
		void UpdateHintFillValue()
		{
				// Bump fill by amount proportional to difficulty level.
				if (HintFillValue < 100)
				{
						// Time to fully recharge:
						//  Easy:     30 seconds
						//  Normal:   1 minute
						//  Expert:   +infinity

						float fillRatePerSecond = 0.0f;
						switch (GameManager.Instance.State.DifficultyLevel)
						{
								case (int)DifficultyLevel.Easy:
										// 100 / 60 / 0.5 is about 3.333 points per second, so an
										// empty meter fills in 30 seconds.
										fillRatePerSecond = 100.0f / 60.0f / 0.5f;	// At the "Easy" difficulty, hint can be used once per 30 seconds.
										break;
								case (int)DifficultyLevel.Normal:
										// About 1.667 points per second, so the meter fills in 60
										// seconds.
										fillRatePerSecond = 100.0f / 60.0f / 1.0f;	// Otherwise, hint can be used once per minute.
										break;
            case (int)DifficultyLevel.Hard:
										// At Hard the rate is 0, so hints stay unavailable unless
										// the meter is already full.
										fillRatePerSecond = 0;							    // Expert has no hint	
										break;
								default:
										break;
						}

            // Don't charge if they are on a journal page.
            if (GameManager.Instance.State.ActiveScene.GetComponent<HOScene>().TypeOfScene != HOScene.SceneType.JournalPage)
            {
						    HintFillValue += Time.deltaTime * fillRatePerSecond;
            }
						
						// On the frame the meter passes 100, the sparkle is made transparent,
						// faded to white over 0.5 s, then faded back out over 1 s starting 5.13 s
						// later, while its animator plays and the recharge sound fires.
						if (HintFillValue > 100.0f)
						{
								HintActiveSparkle.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
								HOTween.To(HintActiveSparkle.GetComponent<tk2dSprite>(), 0.5f, new TweenParms().Prop("color", Color.white));
								HOTween.To(HintActiveSparkle.GetComponent<tk2dSprite>(), 1.0f, new TweenParms().Prop("color", new Color(1f, 1f, 1f, 0.0f)).Delay(5.13f));
								HintActiveSparkle.SetActive(true);
								HintActiveSparkle.GetComponent<tk2dSpriteAnimator>().Play();
								GameManager.Instance.HUD.SoundEffects.Play("HintRecharge");
								// The clamp to exactly 100 makes ShowHint's equality test succeed
								// and stops this block from running again.
								HintFillValue = 100.0f;
						}
						
						SetHintButtonFill(HintFillValue);
				}
		}
		
		
		/// <summary>
		/// Moves the origin from the bottom-left corner to the screen centre using integer halves:
		/// on a 1024x768 screen, mouse (600, 400) becomes (88, 16).
		/// </summary>
		public Vector3 GetMousePositionAsScreenPosition()
		{
				Vector3 pos = Input.mousePosition;
				pos.x -= Screen.width/2;
				pos.y -= Screen.height/2;
				Debug.Log("GetMousePositionAsScreenPosition: " + pos);
				return pos;
		}
		
		/// <summary>
		/// Takes an input block, snaps the transition panel to black, then fades it to clear over
		/// duration after delay seconds; the completion callback gets 0 and releases the block.
		/// </summary>
		public void FadeFromBlack(float duration, float delay)
		{
		    BlockInput();
				TransitionPanel.GetComponent<UIPanel>().alpha = 1f;

				// FadeToBlackComplete is reused as the completion handler; its parameter, 0 here,
				// is the alpha it leaves on the panel.
				HOTween.To(TransitionPanel.GetComponent<UIPanel>(), duration, new TweenParms().Prop("alpha", 0f).OnComplete(FadeToBlackComplete, 0f).Delay(delay));
		}
		
		/// <summary>
		/// The default form fades to black and back.
		/// </summary>
		public void FadeToBlack(float duration)
		{
		    FadeToBlack(duration, false);
		}
		
		/// <summary>
		/// Fades from the panel's current alpha to 1 and keeps an input block until the completion
		/// callback releases it. With stayFaded true the panel is left at alpha 1; otherwise the
		/// tween yoyos back and ends at 0.
		/// </summary>
		public void FadeToBlack(float duration, bool stayFaded)
		{
				BlockInput();
        TweenParms fadeParms = new TweenParms().Prop("alpha", 1f).OnComplete(FadeToBlackComplete, stayFaded?1f:0f);
        if (!stayFaded)
        {
            // Two yoyo loops play forward then backward, so the full fade takes twice the duration
            // and the completion callback fires only after the return to clear.
            fadeParms.Loops(2, LoopType.Yoyo);
        }
				HOTween.To(TransitionPanel.GetComponent<UIPanel>(), duration, fadeParms);
		}
		
		/// <summary>
		/// The alpha is set to the exact value passed at OnComplete time, parms[0] as a float, and
		/// the input block taken by the fade is released.
		/// </summary>
		public void FadeToBlackComplete(TweenEvent completeParams)
		{
				TransitionPanel.GetComponent<UIPanel>().alpha = (float)completeParams.parms[0];
        AllowInput();
		}
		
		/// <summary>
		/// Starts fully transparent and fades in over 1 s after a 2 s delay.
		/// </summary>
		public void ShowPuzzleInstructions()
		{
				PuzzleInstructionsPanel.GetComponent<UIPanel>().alpha = 0f;
				PuzzleInstructionsPanel.SetActive(true);
				HOTween.To(PuzzleInstructionsPanel.GetComponent<UIPanel>(), 1f, new TweenParms().Prop("alpha", 1f).Delay(2.0f));
		}
		
		/// <summary>
		/// Hides the instructions at once, with no fade.
		/// </summary>
		public void HidePuzzleInstructions()
		{
				PuzzleInstructionsPanel.SetActive(false);
		}

		/// <summary>
		/// Opens or closes the journal, first returning any held item and closing the map. When the
		/// map is open, the nested ToggleMap sees the journal still closed and does not call back
		/// here, so the recursion stops after one level.
		/// </summary>
		public void ToggleJournal()
		{
        if (SelectedItem != InventoryItem.None)
        {
            ReturnSelectedItem();
        }

        // The cursor goes back to default whether the journal is opening or closing.
        GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
        // Releases the block held by whichever of the journal or map was open; if none was held,
        // the count just stays at 0. Opening then takes a fresh block below, so only one block
        // belongs to these panels at a time.
        AllowInput();
				
        if (MapPanel.activeSelf)
        {
            ToggleMap();
        }

				// The button lock is flipped on every toggle, so it stays in step with the panel's
				// open state only if the journal opens and closes through this method.
				BottomPanel.transform.FindChild("JournalButton").GetComponent<JournalButtonController>().ToggleLock();
						
				// Opening jumps to the last page and refreshes it, so the newest journal content
				// is shown first.
				if (!JournalPanel.activeSelf)
				{
						JournalPanel.SetActive(true);
						BlockInput();
            // Cleared so the button does not stay in its hover state once the journal panel covers
            // it.
            BottomPanel.transform.FindChild("JournalButton").GetComponent<JournalButtonController>().IsMouseOver = false;
						JournalPanel.GetComponent<JournalPanelController>().GoToLastPage();
						JournalPanel.GetComponent<JournalPanelController>().RefreshPage();
						GameManager.Instance.HUD.SoundEffects.Play("JournalClick");
				}
				else
				{
						JournalPanel.SetActive(false);
						GameManager.Instance.HUD.SoundEffects.Play("JournalClose");
				}
		}
		
		/// <summary>
		/// Mirrors ToggleJournal for the map: returns any held item, releases the old panel block,
		/// closes the journal if it is open, then flips the map and takes a block only when
		/// opening.
		/// </summary>
		public void ToggleMap()
		{
        if (SelectedItem != InventoryItem.None)
        {
            ReturnSelectedItem();
        }

        GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
        AllowInput();

        // When the journal is open, the nested ToggleJournal sees the map still in its old state,
        // closes the journal and, finding the map inactive, does not call back here.
        if (JournalPanel.activeSelf)
        {
            ToggleJournal();
        }
    
        if (MapPanel.activeSelf)
        {
            MapPanel.SetActive(false);
        }
        else
        {
            SoundEffects.Play("OpenMap");
            MapPanel.SetActive(true);
            BlockInput();
        }

        // The map is refreshed and its button lock flipped on both opening and closing.
        MapPanel.transform.FindChild("Background").GetComponent<MapController>().UpdateMap();
        BottomPanel.transform.FindChild("MapButton").GetComponent<MapButtonController>().ToggleLock();
		}
		
		/// <summary>
		/// Works only when the skip meter is full at exactly 100, sends SkipPuzzle to the active
		/// scene's Background object, then empties the meter and its fill sprite.
		/// </summary>
		public void SkipPuzzle()
		{
				if (SkipFillValue == 100f)
				{
            // SendMessage reaches every script on Background that has a SkipPuzzle method; with
            // the default options, Unity logs an error when none has one.
            GameManager.Instance.State.ActiveScene.gameObject.transform.FindChild("Background").SendMessage("SkipPuzzle");
						SkipFillValue = 0f;
						SetSkipButtonFill(0);
				}
		}
		
		/// <summary>
		/// Flies the sparkle from the bottom-right corner to hintPosition and circles it twice
		/// along a curved path in 3 seconds, with particles running until the sequence completes.
		/// </summary>
		public void DrawHintSparkle(Vector3 hintPosition)
		{
				// z is dropped so the path offsets below keep each point's z of 2.
				hintPosition.z = 0f;

				// Reposition the hint sparkle.
				HintSparkle.transform.localPosition = new Vector3(394.0f, -368.0f, 2.0f);
				
				// The sequence removes itself when done, and its completion handler stops the
				// particle effect.
				SequenceParms sequenceParms = new SequenceParms();
				sequenceParms.AutoKill(true);
				sequenceParms.OnComplete(HintSparkleAnimationComplete);
				Sequence sequence = new Sequence(sequenceParms);
				
				// Move to the hint location from the bottom-right corner.
				Vector3[] path = new Vector3[] { HintSparkle.transform.localPosition, new Vector3(200f, -310f, 2f), new Vector3(0f, -75f, 2f), new Vector3(-28.7f, -69.29f, 2f), new Vector3(-53.03f, -53.03f, 2f), new Vector3(-69.29f, -28.7f, 2f), new Vector3(-75f, 0f, 2f), new Vector3(-69.29f, 28.7f, 2f), new Vector3(-53.03f, 53.03f, 2f), new Vector3(-28.7f, 69.29f, 2f), new Vector3(0f, 75f, 2f), new Vector3(28.7f, 69.29f, 2f), new Vector3(53.03f, 53.03f, 2f), new Vector3(69.29f, 28.7f, 2f), new Vector3(75f, 0f, 2f), new Vector3(69.29f, -28.7f, 2f), new Vector3(53.03f, -53.03f, 2f), new Vector3(28.7f, -69.29f, 2f), new Vector3(0f, -75f, 2f), new Vector3(-28.7f, -69.29f, 2f), new Vector3(-53.03f, -53.03f, 2f), new Vector3(-69.29f, -28.7f, 2f), new Vector3(-75f, 0f, 2f), new Vector3(-69.29f, 28.7f, 2f), new Vector3(-53.03f, 53.03f, 2f), new Vector3(-28.7f, 69.29f, 2f), new Vector3(0f, 75f, 2f), new Vector3(28.7f, 69.29f, 2f), new Vector3(53.03f, 53.03f, 2f), new Vector3(69.29f, 28.7f, 2f), new Vector3(75f, 0f, 2f), new Vector3(69.29f, -28.7f, 2f), new Vector3(53.03f, -53.03f, 2f), new Vector3(28.7f, -69.29f, 2f) };
				
				// Add hint position as an offset to each of the path vectors above.
				for (int i = 2; i < path.Length; i++)
				{
						path[i] += hintPosition;
				}
				
				// Linear easing on a curved path keeps the sparkle's speed along the curve even
				// over the whole 3 seconds.
				sequence.Append(
						HOTween.To(
								HintSparkle.transform,
								3.0f, 
								new TweenParms()
														.Prop("localPosition", new PlugVector3Path(
								path,
								PathType.Curved)
														)
														.Ease(EaseType.Linear)));
				
				HintSparkle.transform.FindChild("HintParticleEffect").particleSystem.Play();
				sequence.Play();
		}

		/// <summary>
		/// Picks between two hint styles. A scene with hidden objects still to find gets the flying
		/// sparkle at one of them; any other scene is asked to show its own hint. Both need a full
		/// meter, and a hint that is given empties it.
		/// </summary>
		public void ShowHint()
		{
				Debug.Log("HUDController: ShowHint");

        HOScene hoScene = GameManager.Instance.State.ActiveScene.GetComponent<HOScene>();
        
        // The sparkle style is used only while hidden objects remain; once all are found, the
        // scene's own hint logic takes over.
        if (hoScene.HasHiddenObjects && !hoScene.AreAllObjectsFound)
        {
            // A hint needs the meter at exactly 100, which the update method sets when it clamps.
            if (HintFillValue == 100f)
            {
                    // Any held item is sent back first so the sparkle is not hidden by the item
                    // following the cursor.
                    if (SelectedItem != InventoryItem.None)
                    {
                            ReturnSelectedItem();
                    }

		                // Stores per scene name that a hint was used there.
		                GameManager.Instance.State.HintUsedOnHOScene[hoScene.SceneName] = true;
                    GameManager.Instance.HUD.SoundEffects.Play("HintActivate");
                    
                    Vector3 hintPosition = hoScene.GetHintPosition();
                    DrawHintSparkle(hintPosition);

                    HintFillValue = 0f;
                    SetHintButtonFill(0);
            }
					  else 
						{
							  QueueDialog("My intuition is currently tapped. I had better keep looking.");
						}
        }
        else 
        {
            if (HintFillValue == 100f)
            {
                bool hintActivated = true;
                // The return value says whether the scene has anything left to hint. hintActivated
                // says whether a hint was actually shown; if it is false, the meter and any held
                // item are left as they are and no line is queued.
                if (hoScene.ShowHint(out hintActivated))
                {
                    if (hintActivated)
                    {
                        if (SelectedItem != InventoryItem.None)
                        {
                            ReturnSelectedItem();
                        }

                        GameManager.Instance.HUD.SoundEffects.Play("HintActivate");

                        HintFillValue = 0f;
                        SetHintButtonFill(0);
                    }
                }
                else
                {
                    // Only a false return value gives the nothing-left line; the meter is kept
                    // because nothing was shown.
                    QueueDialog("There is nothing else to do here. I should move along.");
                }
            }
            else 
						{
							  QueueDialog("My intuition is currently tapped. I had better keep looking.");
						}
        }
		}
		
		/// <summary>
		/// Completion handler for DrawHintSparkle's sequence; stops the particles that started with
		/// the flight.
		/// </summary>
		private void HintSparkleAnimationComplete()
		{
        HintSparkle.transform.FindChild("HintParticleEffect").particleSystem.Stop();
		}
		
		/// <summary>
		/// Kills tweens on the panel first so a running ShowBottomPanel tween cannot pull it back
		/// up, then moves it 140 units down at once.
		/// </summary>
		public void HideBottomPanel()
		{
				HOTween.Kill(BottomPanel.transform);
				
				// Hide the button panel.
				BottomPanel.transform.localPosition = new Vector3(0, -140, 0);
		}
		
		/// <summary>
		/// Kills any tween on the panel, then slides it to the origin over 1 second, starting from
		/// wherever it is.
		/// </summary>
		public void ShowBottomPanel()
		{
				HOTween.Kill(BottomPanel.transform);
				
				// Show the button panel.
				HOTween.To(BottomPanel.transform,
						1,
						new TweenParms().Prop("localPosition", new Vector3(0, 0, 0)));
		}
		
		public void CollectedItem()
		{
		}

    /// <summary>
    /// The full fill is 88 pixels wide and the value is cast down to an int: 50 gives 44, 100 gives
    /// 88, and 37.9 gives 33.
    /// </summary>
    void SetHintButtonFill(float fill)
    {
        HintFill.GetComponent<UISprite>().width = (int)(88f*(fill/100.0f));
    }

    /// <summary>
    /// Same mapping for the skip button: 100 gives the full 88 pixels and 0 gives zero width.
    /// </summary>
    void SetSkipButtonFill(float fill)
    {
        SkipFill.GetComponent<UISprite>().width = (int)(88f*(fill/100.0f));
    }

    /// <summary>
    /// Releases the block taken by PauseGame.
    /// </summary>
    public void ResumeGame()
    {
        PauseMenuPanel.SetActive(false);
        AllowInput();
    }

    /// <summary>
    /// Returns any held item, restores the default cursor and takes an input block before showing
    /// the pause menu; ResumeGame releases that block.
    /// </summary>
    void PauseGame()
    {
        if (SelectedItem != InventoryItem.None)
        {
            ReturnSelectedItem();
        }

        GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
        BlockInput();

        PauseMenuPanel.SetActive(true);
    }

    /// <summary>
    /// Scenes with no confirm panel leave the game at once. Otherwise the pause mask is made fully
    /// clear while the confirm panel is open.
    /// </summary>
    public void DisplayExitConfirmation()
    {
        if(ExitConfirmPanel == null)
        {
            ReturnToMainMenu();
        }
        else
        {
            ExitConfirmPanel.SetActive(true);
            PauseMenuPanel.transform.FindChild("Mask").GetComponent<UISprite>().color = Color.clear;
        }
    }

    /// <summary>
    /// Puts the pause mask back to black at alpha 0.70588, which is 180/255, the same dim
    /// ShowInventoryDialog uses for its mask.
    /// </summary>
    public void CancelExit()
    {
        ExitConfirmPanel.SetActive(false);
        PauseMenuPanel.transform.FindChild("Mask").GetComponent<UISprite>().color = new Color(0, 0, 0, 0.70588f);
    }

    /// <summary>
    /// Kills all tweens before loading scene index 0, so no tween or its callbacks carry over into
    /// the menu scene.
    /// </summary>
    public void ReturnToMainMenu()
    {
        HOTween.Kill();
        Application.LoadLevel(0);
    }
    
    /// <summary>
    /// Caches the volumes so Cancel can undo live slider changes, then loads the current cursor,
    /// fullscreen and volume settings into the controls before showing the panel.
    /// </summary>
    public void DisplayOptions()
    {
        cachedVolumeDialog = GameManager.Instance.State.VolumeDialog;
        cachedVolumeMusic = GameManager.Instance.State.VolumeMusic;
        cachedVolumeSoundFx = GameManager.Instance.State.VolumeSoundFx;
        
        // The options panel's own mask is hidden while the panel is open.
        OptionsPanel.transform.FindChild("Mask").gameObject.SetActive(false);
        OptionsPanel.transform.FindChild("CursorCheckbox").GetComponent<UIToggle>().value = GameManager.Instance.IsHardwareCursorEnabled();
        OptionsPanel.transform.FindChild("FullscreenCheckbox").GetComponent<UIToggle>().value = GameManager.Instance.IsFullScreen();
        OptionsPanel.transform.FindChild("DialogVolumeSlider").GetComponent<UISlider>().value = GameManager.Instance.State.VolumeDialog;
        OptionsPanel.transform.FindChild("SoundFxVolumeSlider").GetComponent<UISlider>().value = GameManager.Instance.State.VolumeSoundFx;
        OptionsPanel.transform.FindChild("MusicVolumeSlider").GetComponent<UISlider>().value = GameManager.Instance.State.VolumeMusic;

        OptionsPanel.SetActive(true);
    }

    /// <summary>
    /// Reapplies the cached volumes, undoing whatever AudioSettingChanged applied while the sliders
    /// moved, without saving.
    /// </summary>
    public void CancelOptions()
    {
        GameManager.Instance.ApplyAudioOptions(cachedVolumeDialog, cachedVolumeSoundFx, cachedVolumeMusic);
        GameObject.Find("SoundEffects").GetComponent<SoundEffectsController>().UpdateVolumes();

        OptionsPanel.SetActive(false);
    }
    
    /// <summary>
    /// Applies slider volumes right away so the player hears changes while dragging; nothing is
    /// saved until ApplyOptions.
    /// </summary>
    public void AudioSettingChanged()
    {
        GameManager.Instance.ApplyAudioOptions(OptionsPanel.transform.FindChild("DialogVolumeSlider").GetComponent<UISlider>().value,
                                               OptionsPanel.transform.FindChild("SoundFxVolumeSlider").GetComponent<UISlider>().value,
                                               OptionsPanel.transform.FindChild("MusicVolumeSlider").GetComponent<UISlider>().value);
                                               
        SoundEffects.UpdateVolumes();
    }

    /// <summary>
    /// Applies the cursor, fullscreen and all three volumes from the controls, refreshes sound
    /// volumes, then saves the game so the settings persist.
    /// </summary>
    public void ApplyOptions()
    {
        bool isHardwareCursorEnabled = OptionsPanel.transform.FindChild("CursorCheckbox").GetComponent<UIToggle>().value;
        bool isFullScreen = OptionsPanel.transform.FindChild("FullscreenCheckbox").GetComponent<UIToggle>().value;

        GameManager.Instance.ApplyOptions(isHardwareCursorEnabled,
                                          SoftwareCursor,
                                          isFullScreen,
                                          OptionsPanel.transform.FindChild("DialogVolumeSlider").GetComponent<UISlider>().value,
                                          OptionsPanel.transform.FindChild("SoundFxVolumeSlider").GetComponent<UISlider>().value,
                                          OptionsPanel.transform.FindChild("MusicVolumeSlider").GetComponent<UISlider>().value);

        SoundEffects.UpdateVolumes();
        
        GameManager.Instance.SaveGame();
        OptionsPanel.SetActive(false);
    }

    /// <summary>
    /// Read-only; selection changes go through SetSelectedItem, ClearSelectedItem,
    /// ReturnSelectedItem and ConvertInventoryItem so the slot sprites stay in step.
    /// </summary>
    public InventoryItem SelectedItem
    {
        get { return selectedItem; }
    }

		public bool IsNavigationComplete
		{
				get; set;
		}

		/// <summary>
		/// Shows the next queued line as a 3-second sequence: 0.5 s fade in, 2 s hold, 0.5 s fade
		/// out. The sequence's completion calls this method again, so lines chain until the queue
		/// is empty, and then the mask slides away.
		/// </summary>
		void UpdateDialogText()
		{
				// We are done with the current dialog.
				if (DialogTextQueue.Count > 0)
				{
						// Get the label.
						UILabel dialogText = DialogPanel.transform.FindChild("DialogText").GetComponent<UILabel>();
						// The line is removed from the queue as soon as it is shown, so a
						// QueueDialog call during its animation only adds later lines.
						dialogText.text = DialogTextQueue[0];
						DialogTextQueue.RemoveAt(0);
						
						SequenceParms sequenceParms = new SequenceParms();
						// Completion re-enters this method, which is how the chain moves to the
						// next line or ends.
						sequenceParms.OnComplete(UpdateDialogText);
						dialogAnimationSequence = new Sequence(sequenceParms);
						TweenParms fadeinTween = new TweenParms();
						fadeinTween.Prop("color", Color.white);
						TweenParms fadeoutTween = new TweenParms();
						fadeoutTween.Prop("color", Color.clear);
						
						// Fade the label in, hold it, then fade it out.
						dialogAnimationSequence.Append(HOTween.To(dialogText, 0.50f, fadeinTween));
						dialogAnimationSequence.AppendInterval(2.0f);
						dialogAnimationSequence.Append(HOTween.To(dialogText, 0.50f, fadeoutTween));

						// Play the animation.
						dialogAnimationSequence.Play();
				}
				// We are done with all the dialog.
				else
				{	
						// With nothing left, the mask slides back by +70 relative, undoing
						// QueueDialog's -70, and HideDialog turns the panel off when it arrives.
						UISprite dialogMaskSprite = DialogPanel.transform.FindChild("Mask").GetComponent<UISprite>();
						TweenParms dialogMaskTween = new TweenParms();
						// The true argument makes the move relative to the current position rather
						// than to an absolute point.
						dialogMaskTween.Prop("localPosition", new Vector3(0, 70, 0), true);
						
						dialogMaskTween.OnComplete(HideDialog);

						HOTween.To(dialogMaskSprite.gameObject.transform,
                           0.25f,
                           dialogMaskTween);
				}
		}

	/// <summary>
	/// Completion target for the slide-out; deactivating the panel is what lets the next
	/// QueueDialog slide it in again.
	/// </summary>
	public void HideDialog()
	{
		DialogPanel.SetActive(false);
	}

		/// <summary>
		/// Adds a line to the queue. If the panel is closed, it opens the panel, slides the mask in
		/// by -70 and starts the chain when the slide ends. If the panel is open, it completes the
		/// current line early so the queue moves on.
		/// </summary>
		public void QueueDialog(string dialog)
		{
				// If the dialog panel isn't currently active, 
				// Activate it by animating it in the direction it will be.
				if (DialogPanel.activeSelf != true)
				{
						// The panel is activated before the slide so the mask is visible while it
						// moves.
						DialogPanel.SetActive(true);
						UISprite dialogMaskSprite = DialogPanel.transform.FindChild("Mask").GetComponent<UISprite>();
						TweenParms dialogMaskTween = new TweenParms();
						dialogMaskTween.Prop("localPosition", new Vector3(0, -70, 0), true);

						// When the tween completes, show the dialog text.
						dialogMaskTween.OnComplete(UpdateDialogText);

						// The line is queued before the tween starts, so UpdateDialogText finds it
						// when the slide completes.
						DialogTextQueue.Add(dialog);

						// Slide the dialog background into view by tweening its localPosition by -70.
						HOTween.To(dialogMaskSprite.gameObject.transform,
                           0.50f,
                           dialogMaskTween);
				}
				// The dialog panel is currently displayed. Queue up the next one.
				else
				{
						DialogTextQueue.Add(dialog);

						// If dialogTransition is ongoing, transition to it instead of waiting.
						if (dialogAnimationSequence != null)
						{
								// Completing the sequence jumps it to its end and fires its
								// completion callback, which shows the next queued line. Before
								// the first line has played this field is null, and the new line
								// simply waits in the queue.
								dialogAnimationSequence.Complete();
						}
				}
		}

    /// <summary>
    /// Takes an input block and jumps any running new-item sequence to its end, so the item is
    /// stored before navigation continues.
    /// </summary>
    public void NavHandler()
    {
        BlockInput();

        HOTween.Complete("AnimateInventoryItemToPanel");
    }

    /// <summary>
    /// Runs when the forceps combine animation ends: hides it, releases the block CombineCheck left
    /// open, shows the whole forceps in the new-item dialog and records the flag in game state.
    /// </summary>
    void ForcepsCombineCompleteDelegate(tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip)
    {
        InventoryCombineForceps.SetActive(false);
        AllowInput();
        ShowInventoryDialog(InventoryItem.Forceps);
        GameManager.Instance.State.Chapter1CompletedForcepsTaken = true;
    }

    /// <summary>
    /// Runs when the knob combine animation ends: hides it, releases the combine's input block,
    /// offers the cooled knob through the new-item dialog and records the flag.
    /// </summary>
    void KnobCombineCompleteDelegate(tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip)
    {
        InventoryCombineKnob.SetActive(false);
        AllowInput();
        ShowInventoryDialog(InventoryItem.Knob);
        GameManager.Instance.State.Chapter1CooledKnobTaken = true;
    }

    /// <summary>
    /// Skimmer version of the combine completion: hide the animation, release the block, offer the
    /// skimmer.
    /// </summary>
    void SkimmerCombineCompleteDelegate(tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip)
    {
        InventoryCombineSkimmer.SetActive(false);
        AllowInput();
        ShowInventoryDialog(InventoryItem.Skimmer);
    }

    /// <summary>
    /// The null check also lets this handler run when the scene has no hook animation object.
    /// </summary>
    void GrapplingHookCombineCompleteDelegate(tk2dSpriteAnimator arg1, tk2dSpriteAnimationClip arg2)
    {
        // Added check to make sure the animation is still active in case the script needs
        // to skip the animation.
        if (InventoryCombineGrapplingHook != null)
            InventoryCombineGrapplingHook.SetActive(false);
        AllowInput();
        ShowInventoryDialog(InventoryItem.GrapplingHookWithRope);
    }

    /// <summary>
    /// Pencil version of the combine completion: hide the animation, release the block, offer the
    /// sharpened pencil.
    /// </summary>
    void SharpenedPencilCombineCompleteDelegate(tk2dSpriteAnimator arg1, tk2dSpriteAnimationClip arg2)
    {
        InventoryCombineSharpenedPencil.SetActive(false);
        AllowInput();
        ShowInventoryDialog(InventoryItem.PencilSharpened);
    }

    /// <summary>
    /// Hides the lit-torch animation, releases the block and offers the lit torch.
    /// </summary>
    void TorchLitCombineCompleteDelegate(tk2dSpriteAnimator arg1, tk2dSpriteAnimationClip arg2)
    {
        InventoryCombineTorchLit.SetActive(false);
        AllowInput();
        ShowInventoryDialog(InventoryItem.TorchLit);
    }

    /// <summary>
    /// Hides the moss-torch animation, releases the block and offers the torch with moss.
    /// </summary>
    void TorchMossCombineCompleteDelegate(tk2dSpriteAnimator arg1, tk2dSpriteAnimationClip arg2)
    {
        InventoryCombineTorchMoss.SetActive(false);
        AllowInput();
        ShowInventoryDialog(InventoryItem.TorchMoss);
    }

    /// <summary>
    /// Coroutine started by the hot knob combine; the sound plays 1.75 s after the animation
    /// starts.
    /// </summary>
    IEnumerator DelayHotKnobSfx()
    {
        yield return new WaitForSeconds(1.75f);
        GameManager.Instance.HUD.SoundEffects.Play("Chapter1_HotKnobAndCup");
    }

    /// <summary>
    /// Coroutine started by the pencil combine; the sound plays 0.5 s after the animation starts.
    /// </summary>
    IEnumerator DelayPencilSharpenSfx()
    {
        yield return new WaitForSeconds(0.5f);
        SoundEffects.Play("GuardianSuite_SharpenPencil");
    }

    /// <summary>
    /// Compares the selected item with the item in slot selectedIndex. Each known pair is tested in
    /// both orders, and a match removes both items, starts its combine animation and returns true.
    /// The method takes one block at the start and releases it at the end, while each combine
    /// branch adds a second block that its animation's completion callback releases.
    /// </summary>
    bool CombineCheck(int selectedIndex)
    {
        Debug.Log("CombineCheck");
        bool isCombining = false;
        // This block is paired with the AllowInput at the end. For a forceps combine the count
        // goes 0, 1, 2, 1 here, and back to 0 when the animation callback runs.
        BlockInput();

        // The checks are separate if statements, not an else chain, so they never rely on their
        // order; only one pair can match a given selection and slot.
        if (selectedItem == InventoryItem.ForcepsLeft && GameManager.Instance.State.ItemsInInventory[selectedIndex] == InventoryItem.ForcepsRight ||
           selectedItem == InventoryItem.ForcepsRight && GameManager.Instance.State.ItemsInInventory[selectedIndex] == InventoryItem.ForcepsLeft)
        {
            isCombining = true;
            // Removing the selected half also clears the selection through
            // RemoveItemFromInventory, so nothing is left on the cursor.
            RemoveItemFromInventory(InventoryItem.ForcepsLeft);
            RemoveItemFromInventory(InventoryItem.ForcepsRight);

            // The object is activated before Play so the animator runs on a visible object; the
            // extra block keeps input off until ForcepsCombineCompleteDelegate.
            InventoryCombineForceps.SetActive(true);
            BlockInput();
            InventoryCombineForceps.GetComponent<tk2dSpriteAnimator>().Play();
        }
			
        if (selectedItem == InventoryItem.HotKnob && GameManager.Instance.State.ItemsInInventory[selectedIndex] == InventoryItem.CupFilled ||
           selectedItem == InventoryItem.CupFilled && GameManager.Instance.State.ItemsInInventory[selectedIndex] == InventoryItem.HotKnob)
        {
            // The sound coroutine starts first so its 1.75 s delay is counted from the start of
            // the combine.
            StartCoroutine(DelayHotKnobSfx());
            isCombining = true;
            RemoveItemFromInventory(InventoryItem.CupFilled);
            RemoveItemFromInventory(InventoryItem.HotKnob);

            // This is so the forceps are not added to your inventory and then removed.
            // If the forceps are grabbed before the combine, or a 2nd combine happens
            // (not possible now), we don't want the player to receive the Forceps.
            if (!GameManager.Instance.State.IsRestaurantScrapGrabbed)
            {
                // The forceps are placed straight into a slot with no dialog; this happens before
                // the knob animation, whose completion offers the knob through the dialog.
                AddItemToInventoryNoDialog(InventoryItem.Forceps);
            }

            InventoryCombineKnob.SetActive(true);
            BlockInput();
            InventoryCombineKnob.GetComponent<tk2dSpriteAnimator>().Play();
        }
			
        if (selectedItem == InventoryItem.PencilBroken && GameManager.Instance.State.ItemsInInventory[selectedIndex] == InventoryItem.PencilSharpener ||
           selectedItem == InventoryItem.PencilSharpener && GameManager.Instance.State.ItemsInInventory[selectedIndex] == InventoryItem.PencilBroken)
        {
            isCombining = true;
            RemoveItemFromInventory(InventoryItem.PencilBroken);
            RemoveItemFromInventory(InventoryItem.PencilSharpener);

            // The sharpening sound is delayed 0.5 s by its coroutine.
            StartCoroutine(DelayPencilSharpenSfx());
            // Have to reset hotspots in event loop repeats item test (after the colliders are reset),
            // to allow the item CollisionTest to work on future puzzle loop attempts
            InventoryCombineSharpenedPencil.GetComponentInParent<CameraClipHelper>().ResetCamera();
            InventoryCombineSharpenedPencil.SetActive(true);

            BlockInput();

            InventoryCombineSharpenedPencil.GetComponent<tk2dSpriteAnimator>().Play();
        }

        // The two skimmer parts combine into the Skimmer, offered when the animation completes.
        if (selectedItem == InventoryItem.SkimmerHandle && GameManager.Instance.State.ItemsInInventory[selectedIndex] == InventoryItem.SkimmerNet ||
           selectedItem == InventoryItem.SkimmerNet && GameManager.Instance.State.ItemsInInventory[selectedIndex] == InventoryItem.SkimmerHandle)
        {
            isCombining = true;
            RemoveItemFromInventory(InventoryItem.SkimmerHandle);
            RemoveItemFromInventory(InventoryItem.SkimmerNet);

            InventoryCombineSkimmer.SetActive(true);
            BlockInput();
            InventoryCombineSkimmer.GetComponent<tk2dSpriteAnimator>().Play();
        }

        if (selectedItem == InventoryItem.RopeForGrapplingHook && GameManager.Instance.State.ItemsInInventory[selectedIndex] == InventoryItem.GrapplingHook ||
           selectedItem == InventoryItem.GrapplingHook && GameManager.Instance.State.ItemsInInventory[selectedIndex] == InventoryItem.RopeForGrapplingHook)
        {
            isCombining = true;
            RemoveItemFromInventory(InventoryItem.RopeForGrapplingHook);
            RemoveItemFromInventory(InventoryItem.GrapplingHook);

            // Check to see if the animation exists.
            // If it doesn't, we are just using this puzzle
            // to unlock the item.
            if (InventoryCombineGrapplingHook != null)
            {
                // Have to reset hotspots in event loop repeats item test (after the colliders are reset),
                // to allow the item CollisionTest to work on future puzzle loop attempts
                InventoryCombineGrapplingHook.GetComponentInParent<CameraClipHelper>().ResetCamera();
                InventoryCombineGrapplingHook.SetActive(true);
                BlockInput();
                InventoryCombineGrapplingHook.GetComponent<tk2dSpriteAnimator>().Play();
            }
            else
            {
                ShowInventoryDialog(InventoryItem.GrapplingHookWithRope);
            }
        }

        if ((selectedItem == InventoryItem.Torch && GameManager.Instance.State.ItemsInInventory[selectedIndex] == InventoryItem.Tinder) ||
             selectedItem == InventoryItem.Tinder && GameManager.Instance.State.ItemsInInventory[selectedIndex] == InventoryItem.Torch)
        {
            // The game-state flag is set as soon as the torch and tinder combine, before the
            // animation plays.
            GameManager.Instance.State.IsUndergroundRoomFrontTinderPlaced = true; // front torch, not random
            isCombining = true;
            RemoveItemFromInventory(InventoryItem.Tinder);
            RemoveItemFromInventory(InventoryItem.Torch);

            InventoryCombineTorchMoss.SetActive(true);
            BlockInput();
            InventoryCombineTorchMoss.GetComponent<tk2dSpriteAnimator>().Play();
        }

        if ((selectedItem == InventoryItem.TorchMoss && GameManager.Instance.State.ItemsInInventory[selectedIndex] == InventoryItem.Ch7FlintLighter) ||
             selectedItem == InventoryItem.Ch7FlintLighter && GameManager.Instance.State.ItemsInInventory[selectedIndex] == InventoryItem.TorchMoss)
        {
            // The lit-torch flag is likewise set before the animation starts.
            GameManager.Instance.State.IsUndergroundRoomFrontTorchLit = true;
            isCombining = true;
            RemoveItemFromInventory(InventoryItem.TorchMoss);
            RemoveItemFromInventory(InventoryItem.Ch7FlintLighter);

            InventoryCombineTorchLit.SetActive(true);
            BlockInput();
            InventoryCombineTorchLit.GetComponent<tk2dSpriteAnimator>().Play();
        }

        // Torch with the flint and tinder with the flint only queue a line. isCombining stays
        // false, so SetSelectedItem also queues its generic line and sends the item back.
        if ((selectedItem == InventoryItem.Torch && GameManager.Instance.State.ItemsInInventory[selectedIndex] == InventoryItem.Ch7FlintLighter) ||
             selectedItem == InventoryItem.Ch7FlintLighter && GameManager.Instance.State.ItemsInInventory[selectedIndex] == InventoryItem.Torch)
        {
            QueueDialog("The torch is too damp to be lit with the flint.");
        }

        if ((selectedItem == InventoryItem.Tinder && GameManager.Instance.State.ItemsInInventory[selectedIndex] == InventoryItem.Ch7FlintLighter) ||
             selectedItem == InventoryItem.Ch7FlintLighter && GameManager.Instance.State.ItemsInInventory[selectedIndex] == InventoryItem.Tinder)
        {
            QueueDialog("The moss will burn my hand if I light it like that.");
        }

        // Releases the block taken at the start; if a combine started, its own block keeps input
        // off.
        AllowInput();

        return isCombining;
    }

		/// <summary>
		/// Handles a click on inventory slot index. Clicks are ignored while input is blocked. A
		/// click on the selected item deselects it, a click with nothing selected picks the item
		/// up, and a click on another item tries a combine. A click past the last item only
		/// deselects.
		/// </summary>
		void SetSelectedItem(int index)
		{
            // The check covers return animations, combines and dialogs alike, since all of them
            // hold input blocks.
            if (IsInputAllowed()) // Prevent selecting an item when returning item to panel.
            {
                // Ensure selected item is in range of item list.
                if (GameManager.Instance.State.ItemsInInventory.Count > index)
                {
                    // The match is by item value, so clicking the slot that holds the selected
                    // item releases it at once, with no return animation.
                    if (selectedItem == GameManager.Instance.State.ItemsInInventory[index])
                    {
                        // Player clicked selected item again. Deselect.
                        ClearSelectedItem();
                    }
                    else if (selectedItem == InventoryItem.None)
                    {
                        // No item currently selected. Select item and show item panel.
                        CenterPanel.Raise(true);
                        UISprite sprite = SelectedItemPanel.transform.FindChild("SelectedInventoryItemImage").GetComponent<UISprite>();
						GameObject inventoryItem = CenterPanel.InventoryItemSlot[index].transform.FindChild("InventoryImage").gameObject;
                        UISprite inventoryItemSprite = inventoryItem.GetComponent<UISprite>();

                        // Hide the sprite stored in the center panel.
                        inventoryItemSprite.color = Color.clear;

                        // Set the stored sprite in the center panel to the sprite
                        // for the new selected item and show it.
                        sprite.spriteName = inventoryItemSprite.spriteName;
                        // The selection is set only after the panel sprite is copied, and the item
                        // then follows the cursor from the next Update.
                        selectedItem = GameManager.Instance.State.ItemsInInventory[index];
                        sprite.MakePixelPerfect();
                        SelectedItemPanel.SetActive(true);
                    }
                    else // item is currently selected, not the same as one clicked and inventory is not empty. Check for combine.
                    {
                        // A failed combine queues the generic line and flies the held item back; a
                        // successful one has already removed both items.
                        if (!CombineCheck(index))
                        {
                            Debug.Log("SetSelectedItem: CombineCheck false");
                            QueueDialog("These don't seem to work together.");
                            ReturnSelectedItem();
                        }
                        else
                        {
                            Debug.Log("SetSelectedItem: CombineCheck true");
                        }
                    }
                }
                else
                {
                    // Clicking an empty slot drops the held item without a return animation.
                    if (selectedItem != InventoryItem.None)
                    {
                        // Player clicked empty inventory slot. Deselect.
                        ClearSelectedItem();
                    }
                }
            }
		}

    /// <summary>
    /// Parameterless wrappers let one UI button bind to each of the 16 slots; wrapper N passes
    /// index N-1.
    /// </summary>
    public void SetSelectedItemToItem1()
    {
        SetSelectedItem(0);
    }

    public void SetSelectedItemToItem2()
    {
        SetSelectedItem(1);
    }

    public void SetSelectedItemToItem3()
    {
        SetSelectedItem(2);
    }

    public void SetSelectedItemToItem4()
    {
        SetSelectedItem(3);
    }

    public void SetSelectedItemToItem5()
    {
        SetSelectedItem(4);
    }

    public void SetSelectedItemToItem6()
    {
        SetSelectedItem(5);
    }

    public void SetSelectedItemToItem7()
    {
        SetSelectedItem(6);
    }

    public void SetSelectedItemToItem8()
    {
        SetSelectedItem(7);
    }

    public void SetSelectedItemToItem9()
    {
        SetSelectedItem(8);
    }

    public void SetSelectedItemToItem10()
    {
        SetSelectedItem(9);
    }

    public void SetSelectedItemToItem11()
    {
        SetSelectedItem(10);
    }

    public void SetSelectedItemToItem12()
    {
        SetSelectedItem(11);
    }

    public void SetSelectedItemToItem13()
    {
        SetSelectedItem(12);
    }

    public void SetSelectedItemToItem14()
    {
        SetSelectedItem(13);
    }

    public void SetSelectedItemToItem15()
    {
        SetSelectedItem(14);
    }

    public void SetSelectedItemToItem16()
    {
        SetSelectedItem(15);
    }

    /// <summary>
    /// Hides the tooltip opened by ShowItemTooltip.
    /// </summary>
    public void DismissTooltip()
    {
        NavTooltipPanel.GetComponent<NavTooltipPanelController>().HideInventoryTooltip();
    }

    /// <summary>
    /// Shows the item name above slot entry; empty slots show nothing.
    /// </summary>
    void ShowItemTooltip(int entry)
    {
        // Ensure selected item is in range of item list.
        if (GameManager.Instance.State.ItemsInInventory.Count > entry)
        {
            // Adjust the position slightly so it is lower-left rather than
            // middle.

            Vector3 panelPosition = new Vector3(-273 + (entry % 8) * 78, -295, 0);
            NavTooltipPanel.GetComponent<NavTooltipPanelController>().ShowInventoryTooltip(GetInventoryItemName(GameManager.Instance.State.ItemsInInventory[entry]),
                                                                                           panelPosition);
        }
    }

    public void ShowItemTooltip1()
    {
        ShowItemTooltip(0);
    }

    public void ShowItemTooltip2()
    {
        ShowItemTooltip(1);
    }

    public void ShowItemTooltip3()
    {
        ShowItemTooltip(2);
    }

    public void ShowItemTooltip4()
    {
        ShowItemTooltip(3);
    }

    public void ShowItemTooltip5()
    {
        ShowItemTooltip(4);
    }

    public void ShowItemTooltip6()
    {
        ShowItemTooltip(5);
    }

    public void ShowItemTooltip7()
    {
        ShowItemTooltip(6);
    }

    public void ShowItemTooltip8()
    {
        ShowItemTooltip(7);
    }

    public void ShowItemTooltip9()
    {
        ShowItemTooltip(8);
    }

    public void ShowItemTooltip10()
    {
        ShowItemTooltip(9);
    }

    public void ShowItemTooltip11()
    {
        ShowItemTooltip(10);
    }

    public void ShowItemTooltip12()
    {
        ShowItemTooltip(11);
    }

    public void ShowItemTooltip13()
    {
        ShowItemTooltip(12);
    }

    public void ShowItemTooltip14()
    {
        ShowItemTooltip(13);
    }

    public void ShowItemTooltip15()
    {
        ShowItemTooltip(14);
    }

    public void ShowItemTooltip16()
    {
        ShowItemTooltip(15);
    }

    /// <summary>
    /// Removes the first slot that holds item and shifts the slot sprites after it one place left,
    /// so the sprites stay in step with the list. An item that is not held does nothing besides
    /// clearing the selection when it matches.
    /// </summary>
    public void RemoveItemFromInventory (InventoryItem item)
    {
        // The selection is cleared first so the held slot's transparent colour is restored to
        // white before sprites are copied.
        if (item == selectedItem)
        {
            ClearSelectedItem();
        }
				
        // Find where in the inventory the item is stored.
        int indexOfItemToRemove = GameManager.Instance.State.ItemsInInventory.IndexOf(item);
			
				// Does the item actually exist in the inventory first:
				if (indexOfItemToRemove > -1) 
				{
						// Copy sprite from right cell to left for all cells right of the deleted item to left-justfiy them.
						for (int i = indexOfItemToRemove; i < (GameManager.Instance.State.ItemsInInventory.Count - 1); ++i) 
						{
								UISprite destinationItemSprite = CenterPanel.InventoryItemSlot [i].transform.FindChild ("InventoryImage").GetComponent<UISprite> ();
								UISprite sourceItemSprite = CenterPanel.InventoryItemSlot [i + 1].transform.FindChild ("InventoryImage").GetComponent<UISprite> ();
								destinationItemSprite.spriteName = sourceItemSprite.spriteName;
								destinationItemSprite.color = sourceItemSprite.color;
								destinationItemSprite.MakePixelPerfect ();
						}
						
						// Clear the sprite on the last spot in the inventory
            // Need to clear the image behind since that will
            // not get replaced.
            CenterPanel.InventoryItemSlot [GameManager.Instance.State.ItemsInInventory.Count - 1].transform.FindChild ("InventoryImage").GetComponent<UISprite>().color = Color.white;
            CenterPanel.InventoryItemSlot [GameManager.Instance.State.ItemsInInventory.Count - 1].transform.FindChild ("InventoryImage").gameObject.SetActive(false);
						
						Debug.Log("Removing item from inventory: " + GameManager.Instance.State.ItemsInInventory[indexOfItemToRemove].ToString());
						
						// remove last item after all entries are transfered, since transfer copies data from left to right.
						GameManager.Instance.State.ItemsInInventory.RemoveAt(indexOfItemToRemove);
				}
    }
    
    /// <summary>
    /// Drops the held item at once, with no animation: its slot is shown again as white, the cursor
    /// panel is hidden and the center panel lowered.
    /// </summary>
    public void ClearSelectedItem()
    {
		int selectedIndex = GameManager.Instance.State.ItemsInInventory.IndexOf (selectedItem);
		
		GameObject selectedSlot = CenterPanel.InventoryItemSlot [selectedIndex].transform.FindChild("InventoryImage").gameObject;
		UISprite selectedSprite = selectedSlot.GetComponent<UISprite>();
		
		// Set the selected items color to white to show it back up in the 
		// inventory.
		selectedSprite.color = Color.white;
				
		// Deselect the item and hide the item panel.
		selectedItem = InventoryItem.None;
		SelectedItemPanel.SetActive(false);
		
		// Lower the inventory, too
		CenterPanel.Lower(false);
    }
    
    /// <summary>
    /// Flies the held item from the cursor back to its slot over 1 s while input is blocked. The
    /// selection is cleared at once and the slot is restored in the completion callback.
    /// </summary>
    public void ReturnSelectedItem()
    {
        // Prevent selecting item and moving mouse to another item and going crazy with selection.
        // Animate the item back to its spot in the panel.
        if (selectedItem != InventoryItem.None)
        {

            // Stops Update from moving the panel back to the cursor while the tween moves it.
            isReturningSelectedItem = true;
            // Find the selected item cell in the inventory.
            int selectedIndex = GameManager.Instance.State.ItemsInInventory.IndexOf(selectedItem);
            GameObject selectedSlot = CenterPanel.InventoryItemSlot[selectedIndex].transform.FindChild("InventoryImage").gameObject;
            UISprite selectedSprite = selectedSlot.GetComponent<UISprite>();

            // Store the position so we can apply it back to the sprite once the animation finishes.
            Vector3 restorePosition = selectedSlot.transform.position;

            // Animate from new position:
            SequenceParms sequenceParms = new SequenceParms();
            sequenceParms.AutoKill(true);
            // The slot sprite travels as the callback parameter, so the callback can show it
            // without looking up an index that may have changed.
            sequenceParms.OnComplete(AnimateReturnItemToPanelComplete, selectedSprite);
            Sequence sequence = new Sequence(sequenceParms);

            // Move to slot by animating X and Y individually so there is a slight delay
            // before Y moves: 
            sequence.Append(HOTween.To(SelectedItemPanel.transform,
						1,
						new TweenParms().Prop("position", new PlugVector3X(restorePosition.x, EaseType.EaseOutQuad))));
				
						sequence.Insert(0.0f, HOTween.To(SelectedItemPanel.transform,
						1,
						new TweenParms().Prop("position", new PlugVector3Y(restorePosition.y, EaseType.EaseInQuad))));
    
            // Play the animation.
            sequence.Play();

						GameManager.Instance.HUD.SoundEffects.Play("ItemToInventory");

            // Deselect the item so the player can't click another item yet if they select this one.
            selectedItem = InventoryItem.None;

            // Block input while the animation completes.
            BlockInput();
        }
    }

    // Method to show the item again after the movement animation.
    void AnimateReturnItemToPanelComplete(TweenEvent e)
    {
        // parms[0] is the slot sprite passed by ReturnSelectedItem.
        UISprite selectedSprite = (UISprite)e.parms[0];

        // Allow input now that the animation is complete.
        AllowInput();
        // Clearing this flag hands the item panel back to Update, but selectedItem is already
        // None, so the panel stays where it is until it is hidden below.
        isReturningSelectedItem = false;

        // Show the item in the inventory again.
        selectedSprite.color = Color.white;

        // Hide the selected item image.
        SelectedItemPanel.SetActive(false);

        // Lower the inventory panel.
        CenterPanel.Lower(false);
    }   

    /// <summary>
    /// Replaces fromItem with toItem in the same slot, keeping its position in the list, then makes
    /// toItem the selection and swaps the slot sprite to its image.
    /// </summary>
    public void ConvertInventoryItem(InventoryItem fromItem, InventoryItem toItem)
    {
        Debug.Log("ConvertInventoryItem: from: " + fromItem + " to: " + toItem);
        
        // Update the item in the inventory item list.
        int index = GameManager.Instance.State.ItemsInInventory.IndexOf(fromItem);
        GameManager.Instance.State.ItemsInInventory[index] = toItem;
			
				// Update the currently selected item.
				selectedItem = toItem;
			    
        // Get references to the item's GameObject and sprite.
        GameObject slot = CenterPanel.InventoryItemSlot[index].transform.Find("InventoryImage").gameObject;

        UISprite slotSprite = slot.GetComponent<UISprite>();

        // Update item to new image and make it pixel perfect.
        slotSprite.spriteName = GetSpriteNameFromInventoryItem(toItem);
        slotSprite.MakePixelPerfect();
    }

    /// <summary>
    /// Runs when the player confirms the new-item dialog. It builds one sequence that fades the
    /// dialog, flies the large image into the next free slot, and stores the item in the completion
    /// callback. The letter only pulses and fades, because it is never stored.
    /// </summary>
    public void AddItemToInventory()
    {
        // Both guards must pass: the dialog's 0.5 s fade-in must be finished with alpha exactly 1,
        // and no earlier sequence with this id may still be running, so a double click cannot
        // start two flights.
        if(NewInventoryDialog.alpha == 1 && HOTween.GetTweensById("AnimateInventoryItemToPanel",false).Count == 0)
        {
            SequenceParms seqParms = new SequenceParms();

            // Enable AutoKill so the Sequence is automatically
            // killed once completed.
            seqParms.AutoKill( true );
            // The id lets NavHandler complete this sequence early and lets the guard above find
            // it.
            seqParms.Id("AnimateInventoryItemToPanel");

	        // Set the Sequence to not repeat.
            seqParms.Loops(1, LoopType.Restart );

            // Add an onComplete callback so the game can
            // add the new item once the movement is complete.
            seqParms.OnComplete(AnimateInventoryItemToPanelComplete,
                                newInventoryItem,
                                NewInventoryDialog.transform.FindChild("LargeInventoryImage").localPosition,
                                NewInventoryDialog.gameObject.transform.FindChild("Mask").GetComponent<UISprite>().color,
                                NewInventoryDialog.gameObject.transform.FindChild("Label").GetComponent<UILabel>().color,
                                NewInventoryDialog.gameObject.transform.FindChild("NewInventoryItemPanel").GetComponent<UISprite>().color,
                                NewInventoryDialog.gameObject.transform.FindChild("OKButton/Background").GetComponent<UISprite>().color,
                                NewInventoryDialog.gameObject.transform.FindChild("OKButton/Label").GetComponent<UILabel>().color,
                                NewInventoryDialog.transform.FindChild("LargeInventoryImage").localScale);
                                 
            Sequence seq = new Sequence(seqParms);
                                 

            // The letter scales to 1.1 and back over 2 seconds and fades out from 1.5 s, without
            // moving toward a slot.
            if (newInventoryItem == InventoryItem.Letter)
            {
                // Add the Sequence actions.
                seq.Append(
                    HOTween.To(
                        NewInventoryDialog.transform.FindChild("LargeInventoryImage").gameObject.transform,
                        1.0f,
                        new TweenParms().Prop("localScale", new Vector3(1.1f, 1.1f, 1.0f))));
                        
                seq.Append(
                    HOTween.To(
                        NewInventoryDialog.transform.FindChild("LargeInventoryImage").gameObject.transform,
                        1.0f,
                        new TweenParms().Prop("localScale", new Vector3(1f, 1f, 1.0f))));
                        
                // Fade out after 1.5 seconds.
                seq.Insert(
                    1.5f,
                    HOTween.To(
                        NewInventoryDialog.transform.FindChild("LargeInventoryImage").gameObject.GetComponent<UISprite>(),
                        0.5f,
                        new TweenParms().Prop("color", Color.clear)));
            }
            else
            {
                // Get the position of the first empty slot in the CenterPanel.
                int newItemIndex = GameManager.Instance.State.ItemsInInventory.Count;
                // Slots 8 and up are on the second page, so the page is switched at once before
                // the target position is read; a count of 9 pages right and flies to slot 9.
                if (newItemIndex >= 8)
                {
                    CenterPanel.GetComponent<CenterPanelController>().PageRightInstant();
                }
                else
                {
                    CenterPanel.GetComponent<CenterPanelController>().PageLeftInstant();
                }
                // Get a reference to the image GameObject for the first empty slot in the CenterPanel.
                GameObject newItemSlot = CenterPanel.InventoryItemSlot[newItemIndex].transform.FindChild("InventoryImage").gameObject;

                // Get that object's position so we know where to move our
                // new inventory item.
                float newPosX = newItemSlot.transform.position.x;
                float newPosY = newItemSlot.transform.position.y;

                // Get a reference to the GameObject of the image for the new inventory item.
                GameObject newInventoryImage = NewInventoryDialog.transform.FindChild("LargeInventoryImage").gameObject;

                // Add movement for the new inventory item.

                // Move to slot by animating X and Y individually so there is a slight delay
                // before Y moves:               
                seq.Append(
                    HOTween.To(
                        newInventoryImage.transform,
                        1,
                        new TweenParms().Prop("position", new PlugVector3X(newPosX, EaseType.EaseOutQuad))));

                seq.Insert(
                    0,
                    HOTween.To(
                        newInventoryImage.transform,
                        1,
                        new TweenParms().Prop("position", new PlugVector3Y(newPosY, EaseType.EaseInQuad))));

                // Scale down the item to match the slot scale.
                seq.Insert(
                    0,
                    HOTween.To(
                        newInventoryImage.transform,
                        1.25f,
                        new TweenParms().Prop("localScale", Vector3.zero).Ease(EaseType.EaseInQuint)));

                // Fade out while scaling down.
                seq.Insert(
                    0.75f,
                    HOTween.To(newInventoryImage.GetComponent<UISprite>(),
                               0.5f,
                               new TweenParms().Prop("color", Color.clear)));

                GameManager.Instance.HUD.SoundEffects.Play("ItemToInventory");
            }
            
            // Add a fade to the scene elements.
            seq.Insert(
            	0,
            	HOTween.To(
            		NewInventoryDialog.gameObject.transform.FindChild("Mask").GetComponent<UISprite>(),
            		1.0f,
            		new TweenParms().Prop("color", Color.clear)));
            		
            seq.Insert(
            	0,
            	HOTween.To(
            		NewInventoryDialog.gameObject.transform.FindChild("Label").GetComponent<UILabel>(),
            		0.5f,
            		new TweenParms().Prop("color", Color.clear)));
            		
            seq.Insert(
            	0,
            	HOTween.To(
            		NewInventoryDialog.gameObject.transform.FindChild("NewInventoryItemPanel").GetComponent<UISprite>(),
            		0.5f,
            		new TweenParms().Prop("color", Color.clear)));
            		
            seq.Insert(
            	0,
            	HOTween.To(
            		NewInventoryDialog.gameObject.transform.FindChild("OKButton/Background").GetComponent<UISprite>(),
            		0.5f,
            		new TweenParms().Prop("color", Color.clear)));
            		
            seq.Insert(
            	0,
            	HOTween.To(
            		NewInventoryDialog.gameObject.transform.FindChild("OKButton/Label").GetComponent<UILabel>(),
            		0.5f,
            		new TweenParms().Prop("color", Color.clear)));
	
	                                 

            // Play the animation.
            seq.Play();
        }
    }

		/// <summary>
		/// Plays the walking sound through the HUD's sound effects.
		/// </summary>
		public void PlayWalkSound()
		{
				GameManager.Instance.HUD.SoundEffects.Play("Walking");
		}

    /// <summary>
    /// Maps an item to its small slot sprite name. Any item without a case returns an empty string
    /// and logs a warning.
    /// </summary>
    string GetSpriteNameFromInventoryItem(InventoryItem item)
    {
        string spriteName = string.Empty;

        switch (item)
        {
            // Chapter 1:
						case InventoryItem.Hook:
								spriteName = "InvHookSmall";
								break;
						case InventoryItem.IcePick:
								spriteName = "InvIcePickSmall";
								break;
						case InventoryItem.HairPin:
								spriteName = "InvHairpinSmall";
								break;
            case InventoryItem.Forceps:
                spriteName = "InvForcepsSmall";
                break;
            case InventoryItem.ForcepsLeft:
                spriteName = "InvForcepsLeftSmall";
                break;
            case InventoryItem.ForcepsRight:
                spriteName = "InvForcepsRightSmall";
                break;
            case InventoryItem.HotKnob:
                spriteName = "InvHotKnobSmall";
                break;
            case InventoryItem.Knob:
                spriteName = "InvKnobSmall";
                break;
            case InventoryItem.CupEmpty:
                spriteName = "InvCupEmptySmall";
                break;
            case InventoryItem.CupFilled:
                spriteName = "InvCupFilledSmall";
                break;
            case InventoryItem.Crowbar:
                spriteName = "InvCrowbarSmall";
                break;
            case InventoryItem.Candles:
                spriteName = "InvCandlesSmall";
                break;
            case InventoryItem.Bracelet:
                spriteName = "InvBraceletSmall";
                break;
            case InventoryItem.LeftMap:
                spriteName = "InvMapLeftSmall";
                break;
            case InventoryItem.PaperScraps:
                spriteName = "InvMapPiecesSmall";
                break;
            case InventoryItem.Matches:
                spriteName = "InvMatchesSmall";
                break;
            case InventoryItem.MiddlePaperScrap:
                spriteName = "InvMiddleMapPieceSmall";
                break;

            case InventoryItem.Rag:
                spriteName = "InvRagSmall";
                break;
            case InventoryItem.Candle:
                spriteName = "InvCandleSmall";
                break;
            case InventoryItem.LetterOpener:
                spriteName = "InvLetterOpenerSmall";
                break;
            case InventoryItem.GlueBrush:
                spriteName = "InvGlueBrushSmall";
                break;
            case InventoryItem.GlueMelted:
                spriteName = "InvGlueChipsMeltedSmall";
                break;
            case InventoryItem.GlueSolid:
                spriteName = "InvGlueChipsSolidSmall";
                break;
            case InventoryItem.Faucet:
                spriteName = "InvFaucetsSmall";
                break;
            case InventoryItem.YellowCell:
                spriteName = "InvYellowCellSmall";
                break;
							
           // Chapter 2
            case InventoryItem.Barbital:
                spriteName = "InvBarbitalSmall";
                break;
            case InventoryItem.BlankPaper:
                spriteName = "InvBlankPaperSmall";
                break;
						case InventoryItem.CabinetKey:
								spriteName = "InvCabinetKeySmall";
								break;
						case InventoryItem.Cane:
								spriteName = "InvCaneSmall";
								break;
						case InventoryItem.Card:
								spriteName = "InvCardSmall";
								break;
						case InventoryItem.ClockKey:
								spriteName = "InvClockKeySmall";
								break;
						case InventoryItem.Corkscrew:
								spriteName = "InvCorkscrewSmall";
								break;
						case InventoryItem.Crank:
								spriteName = "InvCrankSmall";
								break;
						case InventoryItem.GlassCup:
								spriteName = "InvGlassCupSmall";
								break;
						case InventoryItem.HourHand:
								spriteName = "InvHourHandSmall";
								break;
						case InventoryItem.Lard:
								spriteName = "InvLardSmall";
								break;
						case InventoryItem.MinuteHand:
								spriteName = "InvMinuteHandSmall";
								break;
						case InventoryItem.PencilBroken:
								spriteName = "InvPencilBrokenSmall";
								break;
						case InventoryItem.PencilSharpened:
								spriteName = "InvPencilSharpenedSmall";
								break;
						case InventoryItem.PencilSharpener:
								spriteName = "InvPencilSharpenerSmall";
								break;
						case InventoryItem.Rope:
								spriteName = "InvRopeSmall";
								break;
						case InventoryItem.Screwdriver:
								spriteName = "InvScrewdriverSmall";
								break;
						case InventoryItem.Spatula:
								spriteName = "InvSpatulaSmall";
								break;
						case InventoryItem.SpikedWine:
								spriteName = "InvSpikedWineSmall";
								break;
						case InventoryItem.TrainTicket:
								spriteName = "InvTrainTicketSmall";
								break;
						case InventoryItem.WalnutCracked:
								spriteName = "InvWalnutCrackedSmall";
								break;
						case InventoryItem.Walnut:
								spriteName = "InvWalnutSmall";
								break;
            // Chapter 3
            case InventoryItem.BucketEmpty:
                spriteName = "bucketSmall";
                break;
            case InventoryItem.BucketWater:
                spriteName = "bucketwaterSmall";
                break;
            case InventoryItem.ChestClawKeyLeft:
                spriteName = "chestclawKeyLeftSmall";
                break;
            case InventoryItem.ChestClawKeyRight:
                spriteName = "chestclawKeyRightSmall";
                break;
            case InventoryItem.ClawHammer:
                spriteName = "clawhammerSmall";
                break;
            case InventoryItem.GeneralStoreKey:
                spriteName = "generalStoreKeySmall";
                break;
            case InventoryItem.Glove:
                spriteName = "gloveSmall";
                break;
            case InventoryItem.Gun:
                spriteName = "gunSmall";
                break;
            case InventoryItem.HotelRoomKey:
                spriteName = "hotelkeySmall";
                break;
            case InventoryItem.HuckleberrySack:
                spriteName = "HuckleBerrySackSmall";
                break;
            case InventoryItem.Lamp:
                spriteName = "lampCh3Small";
                break;
            case InventoryItem.LampWithOil:
                spriteName = "lampLitSmall";
                break;
            case InventoryItem.Log:
                spriteName = "logSmall";
                break;
            case InventoryItem.Magnet:
                spriteName = "magnetSmall";
                break;
            case InventoryItem.Nail:
                spriteName = "nailSmall";
                break;
            case InventoryItem.Pitchfork:
                spriteName = "pitchforkSmall";
                break;
            case InventoryItem.RegisterLever:
                spriteName = "registerLeverSmall";
                break;
            case InventoryItem.SmallKnife:
                spriteName = "smallKnifeSmall";
                break;
            case InventoryItem.StringForPitchfork:
                spriteName = "stringSmall";
                break;
            case InventoryItem.WoodPlank1:
                spriteName = "woodplank1Small";
                break;
            case InventoryItem.WoodPlank2:
                spriteName = "woodplank2Small";
                break;
            case InventoryItem.WoodPlank3:
                spriteName = "woodplank3Small";
                break;
            case InventoryItem.Axe:
                spriteName = "axeSmall";
                break;
            case InventoryItem.AxeCaseKey:
                spriteName = "casekeySmall";
                break;
            case InventoryItem.PyramidPuzzlePiece:
                spriteName = "pyramidPuzzlePieceSmall";
                break;

            // Chapter 4:
						case InventoryItem.BlueGem:
								spriteName = "BlueGlassGemSmall";
									// BlueGlassGem
									break;
						case InventoryItem.RedGem:
								spriteName = "RedGemSmall";
									// RedGem
									break;
						case InventoryItem.YellowGem:
								spriteName = "YellowGemSmall";
									// YellowGem
									break;
						case InventoryItem.Chisel:
								spriteName = "chiselSmall";
									// chisel
									break;
						case InventoryItem.Coal:
								spriteName = "coalSmall";
									// coal
									break;
						case InventoryItem.FlintLighter:
								spriteName = "flintlighterSmall";
									// flintlighter
									break;
						case InventoryItem.GatePiece1:
								spriteName = "gatepiece1Small";
									// gatepiece1
									break;
						case InventoryItem.GrapplingHook:
								spriteName = "grapplingHookSmall";
									// grapplingHook
									break;
						case InventoryItem.Ladder:
								spriteName = "ladderSmall";
									// ladder
									break;
						case InventoryItem.Lamp1:
								spriteName = "lampSmall";
									// lamp
									break;
						case InventoryItem.Lamp2:
								spriteName = "Lamps2";
									// lamp2
									break;
						case InventoryItem.Lamp3:
								spriteName = "Lamps3";
									// lamp3
									break;
						case InventoryItem.OilFlowPuzzlePiece:
								spriteName = "oilflowPuzzlePieceSmall";
									// oilflowPuzzlePiece
									break;
						case InventoryItem.RedCell:
								spriteName = "RedCellSmall";
									// RedCell
									break;
						case InventoryItem.RopeForGrapplingHook:
								spriteName = "ropeSmall";
									// rope
									break;
						case InventoryItem.Shield:
								spriteName = "shieldSmall";
									// shield
									break;
						case InventoryItem.ShovelBent:
								spriteName = "shovelBentSmall";
									// shovelBent
									break;
						case InventoryItem.ShovelStraight:
								spriteName = "shovelStraightSmall";
									// shovelStraight
									break;
						case InventoryItem.Sledgehammer:
								spriteName = "sledgehammerSmall";
									// sledgehammer
									break;
						case InventoryItem.StarMap:
								spriteName = "starMapSmall";
									// starMap
									break;
						case InventoryItem.Sword:
								spriteName = "swordSmall";
									// sword
									break;

            // Chapter 5:
						case InventoryItem.Boards:
								spriteName = "boardsSmall";
									// boards
									break;
						case InventoryItem.Brush:
								spriteName = "BrushSmall";
									// Brush
									break;
						case InventoryItem.CactusPiece:
								spriteName = "cactusPieceSmall";
									// cactusPiece
									break;
						case InventoryItem.GatePiece2:
								spriteName = "gatepiece2Small";
									// gatepiece2
									break;
						case InventoryItem.Knife:
								spriteName = "knifeSmall";
									// knife
									break;
						case InventoryItem.PalmFrond:
								spriteName = "palmfrondSmall";
									// palmfrond
									break;
						case InventoryItem.Straw:
								spriteName = "strawSmall";
									// straw
									break;

            // Chapter 6:
						case InventoryItem.BlueCell:
								spriteName = "InvBlueCellSmall";
									// InvBlueCell
									break;
						case InventoryItem.Bowl:
								spriteName = "InvBowlSmall";
									// InvBowl
									break;
						case InventoryItem.CigarCutter:
								spriteName = "InvCigarCutterSmall";
									// InvCigarCutter
									break;
						case InventoryItem.ClockKey2:
								spriteName = "InvClockKey2Small";
									// InvClockKey2
									break;
						case InventoryItem.Die:
								spriteName = "InvDieSmall";
									// InvDie
									break;
						case InventoryItem.FauxCell:
								spriteName = "InvFauxCellSmall";
									// InvFauxCell
									break;
						case InventoryItem.GoldenHandMirror:
								spriteName = "InvGoldenHandMirrorSmall";
									// InvGoldenHandMirror
									break;
						case InventoryItem.GoldenHandMirror2:
								spriteName = "InvGoldenHandMirrorSmall";
									// InvGoldenHandMirror
									break;
						case InventoryItem.LifeboatCrank:
								spriteName = "InvLifeboatCrankSmall";
									// InvLifeboatCrank
									break;
						case InventoryItem.NailFile:
								spriteName = "InvNailFileSmall";
									// InvNailFile
									break;
						case InventoryItem.PalleteKnife:
								spriteName = "InvPalleteKnifeSmall";
									// InvPalleteKnife
									break;
						case InventoryItem.SkimmerHandle:
								spriteName = "InvSkimmerHandleSmall";
									// InvSkimmerHandle
									break;
						case InventoryItem.Skimmer:
								spriteName = "InvSkimmerSmall";
									// InvSkimmer
									break;
						case InventoryItem.SkimmerNet:
								spriteName = "InvSkimmerNetSmall";
									// InvSkimmerNet
									break;
						case InventoryItem.SuiteKey:
								spriteName = "InvSuiteKeySmall";
									// InvSuiteKey
									break;
						case InventoryItem.Trowel:
								spriteName = "InvTrowelSmall";
									// InvTrowel
									break;
						case InventoryItem.Vinegar:
								spriteName = "InvVinegarSmall";
									// InvVinegar
									break;
						case InventoryItem.Wainscoting:
								spriteName = "InvWainscotingPieceSmall";
									// InvWainscotingPiece
									break;
						case InventoryItem.Wrench:
								spriteName = "InvWrenchSmall";
									// InvWrench
									break;
						case InventoryItem.WholeMap:
								spriteName = "wholemapSmall";
									break;

            // Chapter 7:
						case InventoryItem.CloudKey:
								spriteName = "InvCloudKeySmall";
									// InvCloudKey
									break;
						case InventoryItem.Crystal1:
								spriteName = "InvCrystal1Small";
									// InvCrystal1
									break;
						case InventoryItem.Crystal2:
								spriteName = "InvCrystal2Small";
									// InvCrystal2
									break;
						case InventoryItem.Crystal3:
								spriteName = "InvCrystal3Small";
									// InvCrystal3
									break;
						case InventoryItem.Jupiter:
								spriteName = "InvJupiterSmall";
									// InvJupiter
									break;
						case InventoryItem.Machete:
								spriteName = "InvMacheteSmall";
									// InvMachete
									break;
						case InventoryItem.Mars:
								spriteName = "InvMarsSmall";
									// InvMars
									break;
						case InventoryItem.Mercury:
								spriteName = "InvMercurySmall";
									// InvMercury
									break;
						case InventoryItem.MoonKey:
								spriteName = "InvMoonKeySmall";
									// InvMoonKey
									break;
						case InventoryItem.PuzzlePiece11:
								spriteName = "InvPuzzlePiece11Small";
									// InvPuzzlePiece11
									break;
						case InventoryItem.Rope2:
								spriteName = "InvRope2Small";
									// InvRope2
									break;
						case InventoryItem.Saturn:
								spriteName = "InvSaturnSmall";
									// InvSaturn
									break;
						case InventoryItem.StarKey:
								spriteName = "InvStarKeySmall";
									// InvStarKey
									break;
						case InventoryItem.Torch:
								spriteName = "InvTorchSmall";
									// InvTorch
									break;
						case InventoryItem.TorchLit:
								spriteName = "InvTorchLitSmall";
									// InvTorchLit
									break;
						case InventoryItem.TreeBranch:
								spriteName = "InvTreeBranchSmall";
									// InvTreeBranch
									break;
						case InventoryItem.TreeKey:
								spriteName = "InvTreeKeySmall";
									// InvTreeKey
									break;
						case InventoryItem.Venus:
								spriteName = "InvVenusSmall";
									// InvVenus
									break;
						case InventoryItem.WaterContainerEmpty:
								spriteName = "InvWaterContainerEmptySmall";
									// InvWaterContainerEmpty
									break;
						case InventoryItem.WaterContainerFull:
								spriteName = "InvWaterContainerFullSmall";
									// InvWaterContainerFull
									break;
						case InventoryItem.WaterLever:
								spriteName = "InvWaterLeverSmall";
									// InvWaterLever
									break;
						case InventoryItem.Tinder:
								spriteName = "InvTinderSmall";
									// InvTinder
									break;
						case InventoryItem.TorchMoss:
								spriteName = "InvMossTorchSmall";
									// InvTorchMoss
									break;
									
         // Special Items:
				    case InventoryItem.AllCells:
				        spriteName = "AllCells";
				        break;
				    case InventoryItem.BlueRedCells:
				        spriteName = "BlueRed";
				        break;
				    case InventoryItem.YellowBlueCells:
				        spriteName = "YellowBlue";
				        break;
				    case InventoryItem.YellowRedCells:
				        spriteName = "YellowRed";
				        break;
				    case InventoryItem.Letter:
				        spriteName = "null";
				        break;
				    case InventoryItem.Goggles:
				        spriteName = "GoogleMaskSmall";
				        break;
				    case InventoryItem.GrapplingHookWithRope:
				        spriteName = "HookandRopeSmall";
				        break;
				    case InventoryItem.TwoGoldenMirrors:
				        spriteName = "goldenhandmirrorDouble";
				        break;
				    case InventoryItem.Nut:
				        spriteName = "InvNutSmall";
				        break;
					case InventoryItem.Ch7FlintLighter:
				        spriteName = "InvCh7FlintLighterSmall";
				        break;
				    case InventoryItem.WholeMapShotout:
				        spriteName = "wholemapShotoutSmall";
				        break;
								
            // Returns the empty name set above after logging the item.
            default:
                Debug.LogWarning("Unknown sprite for inventory item " + item.ToString());
                break;
        }

        return spriteName;
    }

    // Module version:
    public void AddItemToInventoryNoDialog(InventoryItem item)
    {
        // Find how many items are in the inventory to determine what slot
        // to put it in.
        int newItemIndex = GameManager.Instance.State.ItemsInInventory.Count;
        Debug.Log("AddItemToFromState: " + newItemIndex);
				
		    // Stores an item at once with no dialog or animation: the next free slot gets its
		    // sprite, and the item is appended to the list so the slot and list indexes match.
		    GameObject itemSlot = CenterPanel.InventoryItemSlot[newItemIndex].transform.FindChild("InventoryImage").gameObject;
        UISprite itemSprite = itemSlot.GetComponent<UISprite>();

        // Set the sprite to the image based on the item we are adding.
        itemSprite.spriteName = GetSpriteNameFromInventoryItem(item);

        // Don't add the letter to the actual inventory.
        if (item != InventoryItem.Letter)
        {
            // The letter's sprite name is written to the slot, but the slot is not activated and
            // the item is not stored.
            itemSprite.MakePixelPerfect();

            itemSlot.SetActive(true);

            GameManager.Instance.State.ItemsInInventory.Add(item);            
        }

    }

    /// <summary>
    /// Completion of the new-item sequence. It stores the item in the next slot, hides the dialog,
    /// restores the layout captured when the sequence was built, releases the dialog's input block
    /// and tells the scene an item was added.
    /// </summary>
    void AnimateInventoryItemToPanelComplete(TweenEvent e)
    {
        // Pull out the InventoryItem from the parms
        InventoryItem newInventoryItem = (InventoryItem)e.parms[0];

        // The slot index is read now, at completion, so any change to the list during the flight
        // is taken into account.
        int newItemIndex = GameManager.Instance.State.ItemsInInventory.Count;

        // Find the item slot to update with the new item.
	      GameObject itemSlot = CenterPanel.InventoryItemSlot[newItemIndex].transform.FindChild("InventoryImage").gameObject;
        UISprite itemSprite = itemSlot.GetComponent<UISprite>();

        // Set the sprite to the image based on the item we are adding.
        itemSprite.spriteName = GetSpriteNameFromInventoryItem(newInventoryItem);

        // Don't add the letter to the actual inventory.
        if (newInventoryItem != InventoryItem.Letter)
        {
            // As in AddItemToInventoryNoDialog, the letter only changes the slot's sprite name; it
            // gets no visible slot and no list entry.
            itemSprite.MakePixelPerfect();

            itemSlot.SetActive(true);

            GameManager.Instance.State.ItemsInInventory.Add(newInventoryItem);

            
        }

        // Hide the new item dialog.
        NewInventoryDialog.gameObject.SetActive(false);
        
        // Reset it's position so the movement doesn't
        // mess up the next inventory item.
        NewInventoryDialog.transform.FindChild("LargeInventoryImage").localPosition = (Vector3)e.parms[1];
        
        // Colours come back from parms[2] to parms[6] in the order they were captured: mask,
        // label, item panel, button background and button label; parms[7] restores the scale.
        NewInventoryDialog.gameObject.transform.FindChild("Mask").GetComponent<UISprite>().color = (Color)e.parms[2];
        NewInventoryDialog.gameObject.transform.FindChild("Label").GetComponent<UILabel>().color = (Color)e.parms[3];
        NewInventoryDialog.gameObject.transform.FindChild("NewInventoryItemPanel").GetComponent<UISprite>().color = (Color)e.parms[4];
        NewInventoryDialog.gameObject.transform.FindChild("OKButton/Background").GetComponent<UISprite>().color = (Color)e.parms[5];
        NewInventoryDialog.gameObject.transform.FindChild("OKButton/Label").GetComponent<UILabel>().color = (Color)e.parms[6];
        NewInventoryDialog.transform.FindChild("LargeInventoryImage").localScale = (Vector3)e.parms[7];
        // The large image was faded to clear by the sequence and its colour was not captured, so
        // it is reset to white directly.
        NewInventoryDialog.transform.FindChild("LargeInventoryImage").GetComponent<UISprite>().color = Color.white;

        // The first hook picked up before tutorial step 4 runs that step instead of lowering the
        // inventory, leaving the panel up for the tutorial.
        if (newInventoryItem == InventoryItem.Hook && !GameManager.Instance.State.IsTutorialStep4Complete)
        {
            TutorialPanel.GetComponent<TutorialPanelController>().RunTutorial4();
        }
        else
        {
            // Hide the inventory panel.
            CenterPanel.Lower(false);
        }
        
        // Allow input.
        AllowInput();
        
        // The scene's Background object receives ItemAdded with the stored item, which for the
        // letter is the letter even though it was not added to the list.
        GameManager.Instance.State.ActiveScene.transform.FindChild("Background").gameObject.SendMessage("ItemAdded", newInventoryItem);
    }
    
    /// <summary>
    /// Shows and stores the same item.
    /// </summary>
    public void ShowInventoryDialog(InventoryItem item)
    {
        ShowInventoryDialog(item, item);
    }

    /// <summary>
    /// Removes removeItem first, so its slot is freed before the new item's target slot is worked
    /// out, then shows the dialog.
    /// </summary>
    public void ShowInventoryDialog(InventoryItem dialogItem,
                                    InventoryItem inventoryItem,
                                    InventoryItem removeItem)
    {
        RemoveItemFromInventory(removeItem);
        ShowInventoryDialog(dialogItem, inventoryItem);
    }
    
    /// <summary>
    /// Opens the new-item dialog. dialogItem picks the large image and caption, and inventoryItem
    /// is what AddItemToInventory later stores, so the two can differ. The dialog fades in over 0.5
    /// s while an input block is held until the sequence completes.
    /// </summary>
    public void ShowInventoryDialog(InventoryItem dialogItem, 
                                    InventoryItem inventoryItem)
    {
        // Block all input.
        BlockInput();
        
        Debug.Log("Adding item to inventory: " + inventoryItem.ToString());

        // The center panel is switched to the inventory view and raised so the target slot is on
        // screen when the item flies.
        CenterPanel.SetActivePanel(CenterPanelController.CenterPanelType.Inventory);

        CenterPanel.Raise(true);
        
        // Get the sprite in the dialog panel and clear it out.
        // Will animate moving a large version of the item to the new item panel.
        NewInventoryDialog.transform.FindChild("Mask").GetComponent<UISprite>().color = new Color(0, 0, 0, 180.0f / 255.0f);
        UISprite spriteToAnimate = NewInventoryDialog.transform.FindChild("LargeInventoryImage").GetComponent<UISprite>();
        UILabel textToAnimate = NewInventoryDialog.transform.FindChild("Label").GetComponent<UILabel>();

        // Each case sets a large sprite name and a caption; an item without a case keeps whatever
        // the previous dialog showed.
        switch (dialogItem)
        {
            // Chapter 1:
						case InventoryItem.Hook:
								spriteToAnimate.spriteName = "InvHookLarge";
								textToAnimate.text = "A large hook. Great for hooking things.";
								break;
						case InventoryItem.IcePick:
								spriteToAnimate.spriteName = "InvIcePickLarge";
								textToAnimate.text = "An ice pick. Nice and pokey.";
								break;
						case InventoryItem.HairPin:
								spriteToAnimate.spriteName = "InvHairpinLarge";
								textToAnimate.text = "A hair pin. Nice and pointy.";
								break;
            case InventoryItem.Forceps:
                spriteToAnimate.spriteName = "InvForcepsLarge";
                textToAnimate.text = "Forceps. Great for grabbing.";
                break;
            case InventoryItem.ForcepsLeft:
                spriteToAnimate.spriteName = "InvForcepsLeftLarge";
                textToAnimate.text = "Half a forceps. Not much use without the other half.";
                break;
            case InventoryItem.ForcepsRight:
                spriteToAnimate.spriteName = "InvForcepsRightLarge";
                textToAnimate.text = "Half a forceps. Where's the other half?";
                break;
            case InventoryItem.HotKnob:
                spriteToAnimate.spriteName = "InvHotKnobLarge";
                textToAnimate.text = "A piping hot knob. Ouch!";
                break;
            case InventoryItem.Knob:
                spriteToAnimate.spriteName = "InvKnobLarge";
                textToAnimate.text = "A knob. There must be a difficult drawer to open somewhere.";
                break;
            case InventoryItem.CupEmpty:
                spriteToAnimate.spriteName = "InvCupEmptyLarge";
                textToAnimate.text = "An empty cup. Now it just needs some liquid.";
                break;
            case InventoryItem.CupFilled:
                spriteToAnimate.spriteName = "InvCupFilledLarge";
                textToAnimate.text = "A full cup. Nice and cold.";
                break;
            case InventoryItem.Crowbar:
                spriteToAnimate.spriteName = "InvCrowbarLarge";
                textToAnimate.text = "A crowbar. This is quite hefty.";
                break;
            case InventoryItem.Candles:
                spriteToAnimate.spriteName = "InvCandlesLarge";
                textToAnimate.text = "Candles. Great to battle darkness.";
                break;
            case InventoryItem.Bracelet:
                spriteToAnimate.spriteName = "InvBraceletLarge";
                textToAnimate.text = "My bracelet. Dad insisted I have this with me.";
                break;
            case InventoryItem.LeftMap:
                spriteToAnimate.spriteName = "InvMapLeftLarge";
                textToAnimate.text = "Half a leather sheet. Half of what?";
                break;
            case InventoryItem.PaperScraps:
                spriteToAnimate.spriteName = "InvMapPiecesLarge";
                textToAnimate.text = "Some paper scraps. How careless to toss them randomly.";
                break;
            case InventoryItem.Matches:
                spriteToAnimate.spriteName = "InvMatchesLarge";
                textToAnimate.text = "Some matches. Let there be light.";
                break;
            case InventoryItem.MiddlePaperScrap:
                spriteToAnimate.spriteName = "InvMiddleMapPieceLarge";
                textToAnimate.text = "Another paper scrap. Someone must have been bored.";
                break;
            case InventoryItem.Letter:
                spriteToAnimate.spriteName = "InvLetterLarge";
                textToAnimate.text = "Dad's letter. Is it urgent?";
                break;
            case InventoryItem.Rag:
                spriteToAnimate.spriteName = "InvRageLarge";
                textToAnimate.text = "A rag. Great for cleaning.";
                break;
            case InventoryItem.Candle:
                spriteToAnimate.spriteName = "InvCancleLarge";
                textToAnimate.text = "A single candle.";
                break;
            case InventoryItem.LetterOpener:
                spriteToAnimate.spriteName = "InvLetterOpenerLarge";
                textToAnimate.text = "A letter opener. Great for opening edges.";
                break;
            case InventoryItem.GlueBrush:
                spriteToAnimate.spriteName = "InvGlueBrushLarge";
                textToAnimate.text = "A glue brush. Great for keeping your fingers from sticking together.";
                break;
            case InventoryItem.GlueMelted:
                spriteToAnimate.spriteName = "InvGlueChipsMeltedLarge";
                textToAnimate.text = "Melted glue. Ready for piecing things together.";
                break;
            case InventoryItem.GlueSolid:
                spriteToAnimate.spriteName = "InvGlueChipsSolidLarge";
                textToAnimate.text = "Solid glue. Not much use when in a solid state.";
                break;
            case InventoryItem.Faucet:
                spriteToAnimate.spriteName = "InvFaucetsLarge";
                textToAnimate.text = "Faucet handles. A faucet needs its handles.";
                break;
            case InventoryItem.YellowCell:
                spriteToAnimate.spriteName = "InvYellowCellLarge";
                textToAnimate.text = "A yellow cell. Wonderfully mysterious.";
                break;
											
								// Chapter 2:
								case InventoryItem.Barbital:
										spriteToAnimate.spriteName = "InvBarbitalLarge";
										textToAnimate.text = "A bottle of barbital. I could use a good night's sleep.";
										break;
								case InventoryItem.BlankPaper:
										spriteToAnimate.spriteName = "InvBlankPaperLarge";
										textToAnimate.text = "A blank piece of paper.";
										break;
								case InventoryItem.CabinetKey:
										spriteToAnimate.spriteName = "InvCabinetKeyLarge";
										textToAnimate.text = "A cabinet key. Every lock has its key.";
										break;
								case InventoryItem.Cane:
										spriteToAnimate.spriteName = "InvCaneLarge";
										textToAnimate.text = "A cane. Long and sturdy.";
										break;
								case InventoryItem.Card:
										spriteToAnimate.spriteName = "InvCardLarge";
										textToAnimate.text = "A blank card. An odd card from an odd man.";
										break;
								case InventoryItem.ClockKey:
										spriteToAnimate.spriteName = "InvClockKeyLarge";
										textToAnimate.text = "A clock key. The only way to access time.";
										break;
								case InventoryItem.Corkscrew:
										spriteToAnimate.spriteName = "InvCorkscrewLarge";
										textToAnimate.text = "A corkscrew. The best way to uncork something.";
										break;
								case InventoryItem.Crank:
										spriteToAnimate.spriteName = "InvCrankLarge";
										textToAnimate.text = "A clock crank. The only way to change time.";
										break;
								case InventoryItem.GlassCup:
										spriteToAnimate.spriteName = "InvGlassCupLarge";
										textToAnimate.text = "A glass cup.";
										break;
								case InventoryItem.HourHand:
										spriteToAnimate.spriteName = "InvHourHandLarge";
										textToAnimate.text = "An hour hand. One hand is lonely without the other.";
										break;
								case InventoryItem.Lard:
										spriteToAnimate.spriteName = "InvLardLarge";
										textToAnimate.text = "Some lard. Greasy!";
										break;
								case InventoryItem.MinuteHand:
										spriteToAnimate.spriteName = "InvMinuteHandLarge";
										textToAnimate.text = "A minute hand. Every minute leads to an hour.";
										break;
								case InventoryItem.PencilBroken:
										spriteToAnimate.spriteName = "InvPencilBrokenLarge";
										textToAnimate.text = "A broken pencil. Too dull to write with.";
										break;
								case InventoryItem.PencilSharpened:
										spriteToAnimate.spriteName = "InvPencilSharpenedLarge";
										textToAnimate.text = "A sharpened pencil. Ready to write.";
										// sharp pencil
										break;
								case InventoryItem.PencilSharpener:
										spriteToAnimate.spriteName = "InvPencilSharpenerLarge";
										textToAnimate.text = "A pencil sharpener. Nice and sharp.";
										break;
								case InventoryItem.Rope:
										spriteToAnimate.spriteName = "InvRopeLarge";
										textToAnimate.text = "A rope. Nice and sturdy.";
										break;
								case InventoryItem.Screwdriver:
										spriteToAnimate.spriteName = "InvScrewdriverLarge";
										textToAnimate.text = "A screwdriver.";
										break;
								case InventoryItem.Spatula:
										spriteToAnimate.spriteName = "InvSpatulaLarge";
										textToAnimate.text = "A spatula. Nice and thin.";
										break;
								case InventoryItem.SpikedWine:
										spriteToAnimate.spriteName = "InvSpikedWineLarge";
										textToAnimate.text = "A bottle of spiked wine.";
										break;
								case InventoryItem.TrainTicket:
										spriteToAnimate.spriteName = "InvTrainTicketLarge";
										textToAnimate.text = "A train ticket. All aboard!";
										break;
								case InventoryItem.WalnutCracked:
										spriteToAnimate.spriteName = "InvWalnutCrackedLarge";
										textToAnimate.text = "Cracked walnut. Delicious!";
										break;
								case InventoryItem.Walnut:
										spriteToAnimate.spriteName = "InvWalnutLarge";
										textToAnimate.text = "A walnut. Hard to crack.";
										break;

            // Chapter 3:
            case InventoryItem.BucketEmpty:
                spriteToAnimate.spriteName = "bucket";
                textToAnimate.text = "An empty bucket.";
                break;
            case InventoryItem.BucketWater:
                spriteToAnimate.spriteName = "bucketWater";
                textToAnimate.text = "A bucket full of water.";
                break;
            case InventoryItem.ChestClawKeyLeft:
                spriteToAnimate.spriteName = "ChestClawKey_Left";
                textToAnimate.text = "A claw shaped key. One half of a whole.";
                break;
            case InventoryItem.ChestClawKeyRight:
                spriteToAnimate.spriteName = "ChestClawKey_Right";
                textToAnimate.text = "A claw shaped key. One half of a whole.";
                break;
            case InventoryItem.ClawHammer:
                spriteToAnimate.spriteName = "clawHammer";
                textToAnimate.text = "A hammer. A versatile tool.";
                break;
            case InventoryItem.GeneralStoreKey:
                spriteToAnimate.spriteName = "generalStoreKey";
                textToAnimate.text = "A store key.";
                break;
            case InventoryItem.Glove:
                spriteToAnimate.spriteName = "glove";
                textToAnimate.text = "A glove. Fits like a glove.";
                break;
            case InventoryItem.Gun:
                spriteToAnimate.spriteName = "gun";
                textToAnimate.text = "A gun. Dangerous, but useful in the west.";
                break;
            case InventoryItem.HotelRoomKey:
                spriteToAnimate.spriteName = "hotelkey";
                textToAnimate.text = "A room key.";
                break;
            case InventoryItem.HuckleberrySack:
                spriteToAnimate.spriteName = "HuckleBerrySack";
                textToAnimate.text = "A sack of huckleberries. Sweet yet tart.";
                break;
            case InventoryItem.Lamp:
                spriteToAnimate.spriteName = "lampCh3";
                textToAnimate.text = "A lamp.";
                break;
            case InventoryItem.LampWithOil:
                spriteToAnimate.spriteName = "lampLit";
                textToAnimate.text = "A full oil lamp. Ready for some light.";
                break;
            case InventoryItem.Log:
                spriteToAnimate.spriteName = "log";
                textToAnimate.text = "A log. Nice and strong.";
                break;
            case InventoryItem.Magnet:
                spriteToAnimate.spriteName = "magnet";
                textToAnimate.text = "A magnet. Very useful for collecting metal.";
                break;
            case InventoryItem.Nail:
                spriteToAnimate.spriteName = "nail";
                textToAnimate.text = "A nail.";
                break;
            case InventoryItem.Pitchfork:
                spriteToAnimate.spriteName = "pitchfork";
                textToAnimate.text = "A pitchfork.";
                break;
            case InventoryItem.RegisterLever:
                spriteToAnimate.spriteName = "registerLever";
                textToAnimate.text = "A lever.";
                break;
            case InventoryItem.SmallKnife:
                spriteToAnimate.spriteName = "smallKnife";
                textToAnimate.text = "A knife. Nice and sharp.";
                break;
            case InventoryItem.StringForPitchfork:
                spriteToAnimate.spriteName = "string";
                textToAnimate.text = "Some string. Great for tying things.";
                break;
            case InventoryItem.WoodPlank1:
                spriteToAnimate.spriteName = "woodPlank1";
                textToAnimate.text = "A wood plank.";
                break;
            case InventoryItem.WoodPlank2:
                spriteToAnimate.spriteName = "woodPlank2";
                textToAnimate.text = "A wood plank.";
                break;
            case InventoryItem.WoodPlank3:
                spriteToAnimate.spriteName = "woodPlank3";
                textToAnimate.text = "A wood plank.";
                break;
            case InventoryItem.Axe:
                spriteToAnimate.spriteName = "axe";
                textToAnimate.text = "An axe. Great for chopping.";
                break;
            case InventoryItem.AxeCaseKey:
                spriteToAnimate.spriteName = "casekey";
                textToAnimate.text = "A cabinet key.";
                break;
            case InventoryItem.PyramidPuzzlePiece:
                spriteToAnimate.spriteName = "PyramidPuzzlePiece";
                textToAnimate.text = "A triangular piece. Where does this belong?";
                break;

            // Chapter 4:
						case InventoryItem.BlueGem:
								spriteToAnimate.spriteName = "BlueGlassGem";
								textToAnimate.text = "A blue gem.";
									// BlueGlassGem
									break;
						case InventoryItem.RedGem:
								spriteToAnimate.spriteName = "RedGem";
								textToAnimate.text = "A red gem.";
									// RedGem
									break;
						case InventoryItem.YellowGem:
								spriteToAnimate.spriteName = "YellowGem";
								textToAnimate.text = "A yellow gem.";
									// YellowGem
									break;
						case InventoryItem.Chisel:
								spriteToAnimate.spriteName = "chisel";
								textToAnimate.text = "A chisel.";
									// chisel
									break;
						case InventoryItem.Coal:
								spriteToAnimate.spriteName = "coal";
								textToAnimate.text = "Some coal.";
									// coal
									break;
						case InventoryItem.FlintLighter:
								spriteToAnimate.spriteName = "flintlighter";
								textToAnimate.text = "A flint spark. Great for creating a spark.";
									// flintlighter
									break;
						case InventoryItem.GatePiece1:
								spriteToAnimate.spriteName = "gatepiece1";
								textToAnimate.text = "A stone arc. What does this belong to?";
									// gatepiece1
									break;
						case InventoryItem.GrapplingHook:
								spriteToAnimate.spriteName = "grapplingHook";
								textToAnimate.text = "A grappling hook. Great for climbing.";
									// grapplingHook
									break;
						case InventoryItem.Ladder:
								spriteToAnimate.spriteName = "ladder";
								textToAnimate.text = "A ladder.";
									// ladder
									break;
						case InventoryItem.Lamp1:
								spriteToAnimate.spriteName = "lamp";
								textToAnimate.text = "A lamp.";
									// lamp
									break;
						case InventoryItem.Lamp2:
								spriteToAnimate.spriteName = "Lamps2";
								textToAnimate.text = "Two lamps.";
									// lamp2
									break;
						case InventoryItem.Lamp3:
								spriteToAnimate.spriteName = "Lamps3";
								textToAnimate.text = "Three lamps.";
									// lamp3
									break;
						case InventoryItem.OilFlowPuzzlePiece:
								spriteToAnimate.spriteName = "oilflowPuzzlePiece";
								textToAnimate.text = "A circular piece. Where is its home?";
									// oilflowPuzzlePiece
									break;
						case InventoryItem.RedCell:
								spriteToAnimate.spriteName = "RedCell";
								textToAnimate.text = "A red cell.";
									// RedCell
									break;
						case InventoryItem.RopeForGrapplingHook:
								spriteToAnimate.spriteName = "rope";
								textToAnimate.text = "A rope. Always useful.";
									// rope
									break;
						case InventoryItem.Shield:
								spriteToAnimate.spriteName = "shield";
								textToAnimate.text = "A shield.";
									// shield
									break;
						case InventoryItem.ShovelBent:
								spriteToAnimate.spriteName = "shovelBent";
								textToAnimate.text = "A bent shovel.";
									// shovelBent
									break;
						case InventoryItem.ShovelStraight:
								spriteToAnimate.spriteName = "shovelStraight";
								textToAnimate.text = "A shovel. Great for digging.";
									// shovelStraight
									break;
						case InventoryItem.Sledgehammer:
								spriteToAnimate.spriteName = "sledgehammer";
								textToAnimate.text = "A sledgehammer. Nice and powerful.";
									// sledgehammer
									break;
						case InventoryItem.StarMap:
								spriteToAnimate.spriteName = "starMap";
								textToAnimate.text = "A map of the constellations.";
									// starMap
									break;
						case InventoryItem.Sword:
								spriteToAnimate.spriteName = "sword";
								textToAnimate.text = "A sword.";
									// sword
									break;

            // Chapter 5:
						case InventoryItem.Boards:
								spriteToAnimate.spriteName = "boards";
								textToAnimate.text = "Some wooden boards.";
									// boards
									break;
						case InventoryItem.Brush:
								spriteToAnimate.spriteName = "Brush";
								textToAnimate.text = "A brush. Lots of bristles.";
									// Brush
									break;
						case InventoryItem.CactusPiece:
								spriteToAnimate.spriteName = "cactusPiece";
								textToAnimate.text = "A cactus piece.";
									// cactusPiece
									break;
						case InventoryItem.GatePiece2:
								spriteToAnimate.spriteName = "gatepiece2";
								textToAnimate.text = "A stone arc. Another piece needing a home.";
									// gatepiece2
									break;
						case InventoryItem.Knife:
								spriteToAnimate.spriteName = "knife";
								textToAnimate.text = "A carving knife.";
									// knife
									break;
						case InventoryItem.PalmFrond:
								spriteToAnimate.spriteName = "palmfrond";
								textToAnimate.text = "Palm fronds. Nice and stringy.";
									// palmfrond
									break;
						case InventoryItem.Straw:
								spriteToAnimate.spriteName = "straw";
								textToAnimate.text = "Hollow grass.";
									// straw
									break;

            // Chapter 6:
						case InventoryItem.BlueCell:
								spriteToAnimate.spriteName = "InvBlueCellLarge";
								textToAnimate.text = "A blue cell.";
									// InvBlueCell
									break;
						case InventoryItem.Bowl:
								spriteToAnimate.spriteName = "InvBowlLarge";
								textToAnimate.text = "A bowl.";
									// InvBowl
									break;
						case InventoryItem.CigarCutter:
								spriteToAnimate.spriteName = "InvCigarCutterLarge";
								textToAnimate.text = "A cigar cutter. Sharp as a knife.";
									// InvCigarCutter
									break;
						case InventoryItem.ClockKey2:
								spriteToAnimate.spriteName = "InvClockKey2Large";
								textToAnimate.text = "A clock key.";
									// InvClockKey2
									break;
						case InventoryItem.Die:
								spriteToAnimate.spriteName = "InvDieLarge";
								textToAnimate.text = "A golden die. Shiny!";
									// InvDie
									break;
						case InventoryItem.FauxCell:
								spriteToAnimate.spriteName = "InvFauxCellLarge";
								textToAnimate.text = "A photo cell.";
									// InvFauxCell
									break;
						case InventoryItem.GoldenHandMirror:
								spriteToAnimate.spriteName = "InvGoldenHandMirrorLarge";
								textToAnimate.text = "A golden mirror. Wondrous reflections.";
									// InvGoldenHandMirror
									break;
						case InventoryItem.GoldenHandMirror2:
								spriteToAnimate.spriteName = "InvGoldenHandMirrorLarge";
								textToAnimate.text = "A golden mirror. Wondrous reflections.";
									// InvGoldenHandMirror
									break;
						case InventoryItem.LifeboatCrank:
								spriteToAnimate.spriteName = "InvLifeboatCrankLarge";
								textToAnimate.text = "A crank.";
									// InvLifeboatCrank
									break;
						case InventoryItem.NailFile:
								spriteToAnimate.spriteName = "InvNailFileLarge";
								textToAnimate.text = "A nail file. Pointy and thin.";
									// InvNailFile
									break;
						case InventoryItem.PalleteKnife:
								spriteToAnimate.spriteName = "InvPalleteKnifeLarge";
								textToAnimate.text = "A palette knife. Nice and very thin.";
									// InvPalleteKnife
									break;
						case InventoryItem.SkimmerHandle:
								spriteToAnimate.spriteName = "InvSkimmerHandleLarge";
								textToAnimate.text = "A skimmer handle.";
									// InvSkimmerHandle
									break;
						case InventoryItem.Skimmer:
								spriteToAnimate.spriteName = "InvSkimmerLarge";
								textToAnimate.text = "A skimmer.";
									// InvSkimmer
									break;
						case InventoryItem.SkimmerNet:
								spriteToAnimate.spriteName = "InvSkimmerNetLarge";
								textToAnimate.text = "A skimmer net.";
									// InvSkimmerNet
									break;
						case InventoryItem.SuiteKey:
								spriteToAnimate.spriteName = "InvSuiteKeyLarge";
								textToAnimate.text = "A suite key.";
									// InvSuiteKey
									break;
						case InventoryItem.Trowel:
								spriteToAnimate.spriteName = "InvTrowelLarge";
								textToAnimate.text = "A trowel.";
									// InvTrowel
									break;
						case InventoryItem.Vinegar:
								spriteToAnimate.spriteName = "InvVinegarLarge";
								textToAnimate.text = "A bottle of vinegar. Very acidic.";
									// InvVinegar
									break;
						case InventoryItem.Wainscoting:
								spriteToAnimate.spriteName = "InvWainscotingPieceLarge";
								textToAnimate.text = "A wall piece.";
									// InvWainscotingPiece
									break;
						case InventoryItem.Wrench:
								spriteToAnimate.spriteName = "InvWrenchLarge";
								textToAnimate.text = "A wrench.";
									// InvWrench
									break;
						case InventoryItem.WholeMap:
								spriteToAnimate.spriteName = "wholeMap";
								textToAnimate.text = "A full leather sheet.";
									break;

            // Chapter 7:
						case InventoryItem.CloudKey:
								spriteToAnimate.spriteName = "InvCloudKeyLarge";
								textToAnimate.text = "A cloud piece.";
									// InvCloudKey
									break;
						case InventoryItem.Crystal1:
								spriteToAnimate.spriteName = "InvCrystal1Large";
								textToAnimate.text = "A crystal.";
									// InvCrystal1
									break;
						case InventoryItem.Crystal2:
								spriteToAnimate.spriteName = "InvCrystal2Large";
								textToAnimate.text = "A crystal.";
									// InvCrystal2
									break;
						case InventoryItem.Crystal3:
								spriteToAnimate.spriteName = "InvCrystal3Large";
								textToAnimate.text = "A crystal.";
									// InvCrystal3
									break;
						case InventoryItem.Jupiter:
								spriteToAnimate.spriteName = "InvJupiterLarge";
								textToAnimate.text = "A Jupiter statue. The fifth planet.";
									// InvJupiter
									break;
						case InventoryItem.Machete:
								spriteToAnimate.spriteName = "InvMacheteLarge";
								textToAnimate.text = "A machete. Great for cutting.";
									// InvMachete
									break;
						case InventoryItem.Mars:
								spriteToAnimate.spriteName = "InvMarsLarge";
								textToAnimate.text = "A Mars statue. The fourth planet.";
									// InvMars
									break;
						case InventoryItem.Mercury:
								spriteToAnimate.spriteName = "InvMercuryLarge";
								textToAnimate.text = "A Mercury statue. The first planet.";
									// InvMercury
									break;
						case InventoryItem.MoonKey:
								spriteToAnimate.spriteName = "InvMoonKeyLarge";
								textToAnimate.text = "A moon piece.";
									// InvMoonKey
									break;
						case InventoryItem.PuzzlePiece11:
								spriteToAnimate.spriteName = "InvPuzzlePiece11Large";
								textToAnimate.text = "A rectangular piece. Another mysterious piece.";
									// InvPuzzlePiece11
									break;
						case InventoryItem.Rope2:
								spriteToAnimate.spriteName = "InvRope2Large";
								textToAnimate.text = "A rope.";
									// InvRope2
									break;
						case InventoryItem.Saturn:
								spriteToAnimate.spriteName = "InvSaturnLarge";
								textToAnimate.text = "A Saturn statue. The sixth planet.";
									// InvSaturn
									break;
						case InventoryItem.StarKey:
								spriteToAnimate.spriteName = "InvStarKeyLarge";
								textToAnimate.text = "A star piece.";
									// InvStarKey
									break;
						case InventoryItem.Torch:
								spriteToAnimate.spriteName = "InvTorchLarge";
								textToAnimate.text = "A torch.";
									// InvTorch
									break;
						case InventoryItem.TorchLit:
								spriteToAnimate.spriteName = "InvTorchLitLarge";
								textToAnimate.text = "A lit torch.";
									// InvTorchLit
									break;
						case InventoryItem.TreeBranch:
								spriteToAnimate.spriteName = "InvTreeBranchLarge";
								textToAnimate.text = "A tree branch.";
									// InvTreeBranch
									break;
						case InventoryItem.TreeKey:
								spriteToAnimate.spriteName = "InvTreeKeyLarge";
								textToAnimate.text = "A tree piece.";
									// InvTreeKey
									break;
						case InventoryItem.Venus:
								spriteToAnimate.spriteName = "InvVenusLarge";
								textToAnimate.text = "A Venus statue. The second planet.";
									// InvVenus
									break;
						case InventoryItem.WaterContainerEmpty:
								spriteToAnimate.spriteName = "InvWaterContainerEmptyLarge";
								textToAnimate.text = "An empty water container.";
									// InvWaterContainerEmpty
									break;
						case InventoryItem.WaterContainerFull:
								spriteToAnimate.spriteName = "InvWaterContainerFullLarge";
								textToAnimate.text = "A full water container.";
									// InvWaterContainerFull
									break;
						case InventoryItem.WaterLever:
								spriteToAnimate.spriteName = "InvWaterLeverLarge";
								textToAnimate.text = "A lever.";
									// InvWaterLever
									break;
						case InventoryItem.Tinder:
								spriteToAnimate.spriteName = "InvTinderLarge";
								textToAnimate.text = "A piece of tinder. Nice and dry.";
									// InvTinder
									break;
						case InventoryItem.TorchMoss:
								spriteToAnimate.spriteName = "InvMossTorchLarge";
								textToAnimate.text = "A torch with moss.";
									// InvTorchMoss
									break;
						
            // Special Items:
            case InventoryItem.AllCells:
                spriteToAnimate.spriteName = "AllCells";
                textToAnimate.text = "Three colored cells.";
                break;
            case InventoryItem.BlueRedCells:
                spriteToAnimate.spriteName = "BlueRed";
                textToAnimate.text = "Blue and red colored cells.";
                break;
            case InventoryItem.YellowBlueCells:
                spriteToAnimate.spriteName = "YellowBlue";
                textToAnimate.text = "Yellow and blue colored cells.";
                break;
            case InventoryItem.YellowRedCells:
                spriteToAnimate.spriteName = "YellowRed";
                textToAnimate.text = "Yellow and red colored cells.";
                break;
            case InventoryItem.Goggles:
                spriteToAnimate.spriteName = "GoggleMask";
                textToAnimate.text = "A pair of goggles. Great for seeing underwater.";
                break;
            case InventoryItem.GrapplingHookWithRope:
                spriteToAnimate.spriteName = "HookandRopeLarge";
                textToAnimate.text = "A hook and rope.";
                break;
            case InventoryItem.TwoGoldenMirrors:
                spriteToAnimate.spriteName = "goldenhandmirrorDouble";
                textToAnimate.text = "Two golden hand mirrors.";
                break;
            case InventoryItem.Nut:
                spriteToAnimate.spriteName = "InvNutLarge";
                textToAnimate.text = "A nut.";
                break;
						case InventoryItem.Ch7FlintLighter:
                spriteToAnimate.spriteName = "flintlighter";
                textToAnimate.text = "A flint spark. Great for creating a spark.";
                break;
						case InventoryItem.WholeMapShotout:
								spriteToAnimate.spriteName = "wholeMapShotout";
								textToAnimate.text = "A leather sheet with holes. An insight to what?";
								break;
            // Unhandled items leave the previous sprite and text in place.
            default:
                break;
        }

        // Make sure the inventory image we send maintains
        // its original size.
        spriteToAnimate.MakePixelPerfect();

        // Saved for AddItemToInventory, which only runs once the dialog is fully visible.
        newInventoryItem = inventoryItem;

        // The dialog starts transparent and fades to 1, the value AddItemToInventory's guard waits
        // for.
        NewInventoryDialog.alpha = 0f;
        NewInventoryDialog.gameObject.SetActive(true);
        HOTween.To(NewInventoryDialog,
            0.5f,
            new TweenParms().Prop("alpha", 1.0f));
    }

    /// <summary>
    /// Derives a chapter number from the item's numeric value: the 400, 500, 600 and 700 blocks are
    /// tested first, then the low ranges, and the 1000+ items fall through to the switch. For
    /// example, 510 returns 5, 30 returns 2 and 1005 returns 5.
    /// </summary>
    public static int GetChapterForInventoryItem(InventoryItem item)
    {
        // None returns -1 before any range test.
        if (item == InventoryItem.None) return -1;
			
				// This range is tested before the broad 49-499 range further down, so 405 returns
				// 4, not 3.
				if ((int)item >= 400 && (int)item < 500) 
				{
						return 4;
				} 
				else if ((int)item >= 500 && (int)item < 600) 
				{
						return 5;
				} 
				else if ((int)item >= 600 && (int)item < 700) 
				{
						return 6;
				} 
				else if ((int)item >= 700 && (int)item < 800)
				{
						return 7;
				} 
				else if ((int)item >= 1 && (int)item < 4) 
				{
						// Values 1 to 3 return 0, a group of its own.
						return 0;
				} 
				else if ((int)item >= 4 && (int)item < 27) 
				{
						return 1;
				} 
				else if ((int)item >= 27 && (int)item < 49) 
				{
						return 2;
				} 
				else if ((int)item >= 49 && (int)item < 500) 
				{
						// The 400s were caught above, so only 49 to 399 reach this branch in
						// practice; 60 returns 3.
						return 3;
				} 

				// Special combined items.
				switch (item)
				{
						// Items from 1000 up are mapped one by one; a value outside every range
						// and case logs an error and returns -1.
						case InventoryItem.WholeMap:
								return 2;
						case InventoryItem.AllCells:
								return 5;
						case InventoryItem.BlueRedCells:
								return 5;
						case InventoryItem.YellowBlueCells:
								return 4;
						case InventoryItem.YellowRedCells:
								return 5;
						case InventoryItem.GrapplingHookWithRope:
								return 5;
						case InventoryItem.LampWithOil:
								return 3;
						case InventoryItem.TwoGoldenMirrors:
								return 4;
						case InventoryItem.Ch7FlintLighter:
								return 7;
						case InventoryItem.WholeMapShotout:
								return 3;
						default:
								Debug.LogError ("GetChapterForInventoryItem: Unhandled value: " + item.ToString() + "(" + (int)item + ")");
								return -1;
				}
    }
    
    /// <summary>
    /// Gives the display name for the tooltip. Several items share a name, such as the two forceps
    /// halves or the three crystals. An item without a case falls back to its enum member name.
    /// </summary>
    private string GetInventoryItemName(InventoryItem item)
    {
        switch (item)
        {
            case InventoryItem.Hook:
                return "Hook";
            case InventoryItem.IcePick:
                return "Ice Pick";
            case InventoryItem.HairPin:
                return "Hairpin";
            case InventoryItem.Forceps:
                return "Forceps";
            case InventoryItem.ForcepsLeft:
                return "Forceps Half";
            case InventoryItem.ForcepsRight:
                return "Forceps Half";
            case InventoryItem.HotKnob:
                return "Hot Knob";
            case InventoryItem.Knob:
                return "Knob";
            case InventoryItem.CupEmpty:
                return "Empty Cup";
            case InventoryItem.CupFilled:
                return "Filled Cup";
            case InventoryItem.Crowbar:
                return "Crowbar";
            case InventoryItem.Candles:
                return "Candles";
            case InventoryItem.Bracelet:
                return "Bracelet";
            case InventoryItem.PaperScraps:
                return "Paper Scraps";
            case InventoryItem.Matches:
                return "Matches";
            case InventoryItem.MiddlePaperScrap:
                return "Paper Scrap";
            case InventoryItem.Letter:
                return "Letter";
            case InventoryItem.Rag:
                return "Rag";
            case InventoryItem.Candle:
                return "Candle";
            case InventoryItem.LetterOpener:
                return "Letter Opener";
            case InventoryItem.GlueBrush:
                return "Glue Brush";
            case InventoryItem.GlueSolid:
                return "Solid Glue";
            case InventoryItem.GlueMelted:
                return "Melted Glue";
            case InventoryItem.Faucet:
                return "Faucet Handles";
            case InventoryItem.YellowCell:
                return "Yellow Cell";
            case InventoryItem.LeftMap:
                return "Map Fragment";
							
							// Chapter 2:
							case InventoryItem.Barbital:
								return "Barbital";
							case InventoryItem.BlankPaper:
								return "Blank Paper";
							case InventoryItem.CabinetKey:
								return "Cabinet Key";
							case InventoryItem.Cane:
								return "Cane";
							case InventoryItem.Card:
								return "Blank Card";
							case InventoryItem.ClockKey:
								return "Clock Key";
							case InventoryItem.Corkscrew:
								return "Corkscrew";
							case InventoryItem.Crank:
								return "Clock Crank";
							case InventoryItem.GlassCup:
								return "Glass Cup";
							case InventoryItem.HourHand:
								return "Hour Hand";
							case InventoryItem.Lard:
								return "Lard";
							case InventoryItem.MinuteHand:
								return "Minute Hand";
							case InventoryItem.PencilBroken:
								return "Broken Pencil";
							case InventoryItem.PencilSharpened:
								return "Sharpened Pencil";
							case InventoryItem.PencilSharpener:
								return "Pencil Sharpener";
							case InventoryItem.Rope:
								return "Rope";
							case InventoryItem.Screwdriver:
								return "Screwdriver";
							case InventoryItem.Spatula:
								return "Spatula";
							case InventoryItem.SpikedWine:
								return "Spiked Wine";
							case InventoryItem.TrainTicket:
								return "Train Ticket";
							case InventoryItem.WalnutCracked:
								return "Cracked Walnut";
							case InventoryItem.Walnut:
								return "Walnut";

							// Chapter 3:
							case InventoryItem.BucketEmpty:
								return "Empty Bucket";
							case InventoryItem.BucketWater:
								return "Filled Bucket";
							case InventoryItem.ChestClawKeyLeft:
								return "Claw Key Half";
							case InventoryItem.ChestClawKeyRight:
								return "Claw Key Half";
							case InventoryItem.ClawHammer:
								return "Hammer";
							case InventoryItem.GeneralStoreKey:
								return "Store Key";
							case InventoryItem.Glove:
								return "Glove";
							case InventoryItem.Gun:
								return "Gun";
							case InventoryItem.HotelRoomKey:
								return "Room Key";
							case InventoryItem.HuckleberrySack:
								return "Huckleberry Sack";
							case InventoryItem.Lamp:
								return "Lamp";
							case InventoryItem.Log:
								return "Log";
							case InventoryItem.Magnet:
								return "Magnet";
							case InventoryItem.Nail:
								return "Nail";
							case InventoryItem.Pitchfork:
								return "Pitchfork";
							case InventoryItem.RegisterLever:
								return "Lever";
							case InventoryItem.SmallKnife:
								return "Knife";
							case InventoryItem.StringForPitchfork:
								return "String";
							case InventoryItem.WoodPlank1:
								return "Wood Plank";
							case InventoryItem.WoodPlank2:
								return "Wood Plank";
							case InventoryItem.WoodPlank3:
								return "Wood Plank";
							case InventoryItem.Axe:
								return "Axe";
							case InventoryItem.AxeCaseKey:
								return "Cabinet Key";
							case InventoryItem.PyramidPuzzlePiece:
								return "Triangular Piece";

							// Chapter 4:
							case InventoryItem.BlueGem:
								return "Blue Gem";
							case InventoryItem.RedGem:
								return "Red Gem";
							case InventoryItem.YellowGem:
								return "Yellow Gem";
							case InventoryItem.Chisel:
								return "Chisel";
							case InventoryItem.Coal:
								return "Coal";
							case InventoryItem.FlintLighter:
								return "Flint Spark";
							case InventoryItem.GatePiece1:
								return "Stone Arc";
							case InventoryItem.GrapplingHook:
								return "Grappling Hook";
							case InventoryItem.Ladder:
								return "Ladder";
							case InventoryItem.Lamp1:
								return "Lamp";
							case InventoryItem.Lamp2:
								return "Two Lamps";
							case InventoryItem.Lamp3:
								return "Three Lamps";
							case InventoryItem.OilFlowPuzzlePiece:
								return "Circular Piece";
							case InventoryItem.RedCell:
								return "Red Cell";
							case InventoryItem.RopeForGrapplingHook:
								return "Rope";
							case InventoryItem.Shield:
								return "Shield";
							case InventoryItem.ShovelBent:
								return "Bent Shovel";
							case InventoryItem.ShovelStraight:
								return "Shovel";
							case InventoryItem.Sledgehammer:
								return "Sledgehammer";
							case InventoryItem.StarMap:
								return "Constellation Map";
							case InventoryItem.Sword:
								return "Sword";
							case InventoryItem.GoldenHandMirror2:
								return "Golden Mirror";

							// Chapter 5:
							case InventoryItem.Boards:
								return "Wooden Boards";
							case InventoryItem.Brush:
								return "Brush";
							case InventoryItem.CactusPiece:
								return "Cactus Piece";
							case InventoryItem.GatePiece2:
								return "Stone Arc";
							case InventoryItem.Knife:
								return "Knife";
							case InventoryItem.PalmFrond:
								return "Palm Fronds";
							case InventoryItem.Straw:
								return "Hollow Grass";
							case InventoryItem.Goggles:
								return "Goggles";

							// Chapter 6:
							case InventoryItem.BlueCell:
								return "Blue Cell";
							case InventoryItem.Bowl:
								return "Bowl";
							case InventoryItem.CigarCutter:
								return "Cigar Cutter";
							case InventoryItem.ClockKey2:
								return "Clock Key";
							case InventoryItem.Die:
								return "Golden Die";
							case InventoryItem.FauxCell:
								return "Photo Cell";
							case InventoryItem.GoldenHandMirror:
								return "Golden Mirror";
							case InventoryItem.LifeboatCrank:
								return "Crank";
							case InventoryItem.NailFile:
								return "Nail File";
							case InventoryItem.PalleteKnife:
								return "Palette Knife";
							case InventoryItem.SkimmerHandle:
								return "Skimmer Handle";
							case InventoryItem.Skimmer:
								return "Skimmer";
							case InventoryItem.SkimmerNet:
								return "Skimmer Net";
							case InventoryItem.SuiteKey:
								return "Suite Key";
							case InventoryItem.Trowel:
								return "Trowel";
							case InventoryItem.Vinegar:
								return "Vinegar";
							case InventoryItem.Wainscoting:
								return "Wall Piece";
							case InventoryItem.Wrench:
								return "Wrench";
							case InventoryItem.Nut:
								return "Nut";
							
							// Chapter 7:
							case InventoryItem.CloudKey:
								return "Cloud Piece";
							case InventoryItem.Crystal1:
								return "Crystal";
							case InventoryItem.Crystal2:
								return "Crystal";
							case InventoryItem.Crystal3:
								return "Crystal";
							case InventoryItem.Jupiter:
								return "Jupiter Statue";
							case InventoryItem.Machete:
								return "Machete";
							case InventoryItem.Mars:
								return "Mars Statue";
							case InventoryItem.Mercury:
								return "Mercury Statue";
							case InventoryItem.MoonKey:
								return "Moon Piece";
							case InventoryItem.PuzzlePiece11:
								return "Rectangular Piece";
							case InventoryItem.Rope2:
								return "Rope";
							case InventoryItem.Saturn:
								return "Saturn Statue";
							case InventoryItem.StarKey:
								return "Star Piece";
							case InventoryItem.Torch:
								return "Torch";
							case InventoryItem.TorchLit:
								return "Lit Torch";
							case InventoryItem.TreeBranch:
								return "Tree Branch";
							case InventoryItem.TreeKey:
								return "Tree Piece";
							case InventoryItem.Venus:
								return "Venus Statue";
							case InventoryItem.WaterContainerEmpty:
								return "Empty Water Container";
							case InventoryItem.WaterContainerFull:
								return "Full Water Container";
							case InventoryItem.WaterLever:
								return "Lever";
							case InventoryItem.Tinder:
								return "Tinder";
							case InventoryItem.TorchMoss:
								return "Torch with Moss";
						
						// Special Combined Items:
            case InventoryItem.WholeMap:
                return "Map";
            case InventoryItem.AllCells:
                return "Three Cells";
            case InventoryItem.BlueRedCells:
                return "Two Cells";
            case InventoryItem.YellowBlueCells:
                return "Two Cells";
				    case InventoryItem.YellowRedCells:
				        return "Two Cells";
				    case InventoryItem.GrapplingHookWithRope:
				        return "Hook and Rope";
				    case InventoryItem.LampWithOil:
				        return "Lamp with Oil";
				    case InventoryItem.TwoGoldenMirrors:
				        return "Two Golden Mirrors";
				    case InventoryItem.Ch7FlintLighter:
				        return "Flint Spark";
				    case InventoryItem.WholeMapShotout:
				        return "Map with Holes";
							
						// ToString gives the member name, so an item with no case shows, for
						// example, TorchLit instead of a spaced name.
						default:
                return item.ToString();
        }
    }
}
