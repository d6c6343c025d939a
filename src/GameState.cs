/*
 * Holds one player's whole saved progress as a single serializable object: display and audio
 * settings, play time and counters, story flags for each chapter and location, puzzle layouts,
 * inventory, collectible coins, hint use and hidden-object scene data. Nearly all members are
 * public fields that other code reads and sets directly, and the get-only properties combine those
 * fields into yes/no conditions and totals. The constructor seeds the task, coin and hint
 * dictionaries with fixed keys, and several properties index those keys directly. Before
 * serialization a hook turns the live ActiveScene object into the string ActiveScenePath. After
 * loading, CreateActiveSceneReference turns that path back into an object. SaveInventory copies
 * the inventory list into a fixed-size array.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Every field not marked NonSerialized, including the dictionaries, arrays and the nested data
/// classes below, is part of what gets written. Adding a field here therefore changes the saved
/// content.
/// </summary>
[Serializable()]
public class GameState
{

    /// <summary>
    /// Number of task keys the constructor creates in TaskData, numbered 1 through 32 inclusive
    /// rather than from 0.
    /// </summary>
    private const int TASK_COUNT = 32;

    #region FIELDS

    /// <summary>
    /// Display settings are stored with the progress data. Both start enabled on a fresh state.
    /// </summary>
    public bool IsHardwareCursorEnabled = true;
    public bool IsFullScreen = true;

    /// <summary>
    /// Volume levels start at 1. Nothing in this class clamps them, so any range limit has to be
    /// kept by the code that writes them.
    /// </summary>
    public float VolumeDialog = 1f;
    public float VolumeMusic = 1f;
    public float VolumeSoundFx = 1f;

    /// <summary>
    /// Starts as an empty string and is not set anywhere in this class.
    /// </summary>
    public string ProfileName = string.Empty;
    
    /// <summary>
    /// A live scene object cannot be written, so it is excluded from serialization. ActiveScenePath
    /// below carries it instead: the serializing hook writes the path and
    /// CreateActiveSceneReference reads it back.
    /// </summary>
    [NonSerialized]
    public GameObject ActiveScene;
    /// <summary>
    /// Slash-separated hierarchy path from the root object, for example "/Root/Scenes/Level". It
    /// stays empty until an ActiveScene has been set during serialization.
    /// </summary>
    public string ActiveScenePath = string.Empty;   
    public bool IsDemoVersion = false;

    /// <summary>
    /// ActiveLevel starts at 1 and DifficultyLevel at 0. This class does not read either value.
    /// </summary>
    public int ActiveLevel = 1;
    public int DifficultyLevel = 0;
    /// <summary>
    /// EndGame reads this as a count of seconds and drops the fraction when it builds
    /// CompletedTime.
    /// </summary>
    public float GameTime;
    /// <summary>
    /// Stays zero until EndGame runs. ExtrasTimeCompleted returns it unchanged.
    /// </summary>
    public TimeSpan CompletedTime = new TimeSpan(0);
    /// <summary>
    /// Plain counters that the Extras properties pass through. They are incremented by code outside
    /// this class.
    /// </summary>
    public int PuzzlesCompleted = 0;
    public int HiddenObjectScenesCompleted = 0;

    #region YACHT GAME

    /// <summary>
    /// Only reported by ExtrasYachtHighScore once IsYachtGameBeaten is true.
    /// </summary>
    public int YachtHighScore = 0;

    #endregion

    #region MAIN STORY FLAGS

    /// <summary>
    /// Set by EndGame, and ExtrasIsGameComplete passes it through.
    /// </summary>
    public bool IsGameComplete = false;

    // Game finale.
    public bool IsBonusOcoinsFound = false;
    /// <summary>
    /// EndGame sets IsFinaleQueued together with IsGameComplete. IsFinalePlayed is never changed
    /// inside this class.
    /// </summary>
    public bool IsFinaleQueued = false;
    public bool IsFinalePlayed = false;

    #region CHAPTER ORDER

    /// <summary>
    /// Tutorial progress flags. None of them is read by any property here.
    /// </summary>
    public bool IsTutorialActive = false;
    public bool IsTutorialStep1Complete = false;
    public bool IsTutorialStep2Complete = false;
    public bool IsTutorialStep3Complete = false;
    public bool IsTutorialStep4Complete = false;
    public bool IsTutorialStep5Complete = false;
    public bool IsTutorialStep6Complete = false;
    public bool IsTutorialStep7Complete = false;
    public bool IsTutorialStep8Complete = false;

    // Chapter opening flags.
    public bool StartedIntroduction = false;
    /// <summary>
    /// One flag per chapter opening, all false on a new state.
    /// </summary>
    public bool StartedChapter1 = false;
    public bool StartedChapter2 = false;
    public bool StartedChapter3 = false;
    public bool StartedChapter4 = false;
    public bool StartedChapter5 = false;
    public bool StartedChapter6 = false;
    public bool StartedChapter7 = false;
    public bool StartedChapter8 = false;

    #endregion

    #region PROLOGUE

    /// <summary>
    /// Prologue progress. Each ExplorationState integer starts at 0, and its meaning is decided by
    /// the scene code that reads it.
    /// </summary>
    public bool IsIntroductionBasementPushCrateComplete = false;
    public int IntroductionBasementExplorationState = 0;
    public bool IsIntroductionBathroomSinkPlugComplete = false;
    public bool IsIntroductionMirroFlashbackComplete = false;
    public bool IsIntroductionMedicineCabinetQueued = false;
    public bool IsIntroductionIcePickPlaced = false;
    public bool IsIntroductionHairPinPlaced = false;
    public bool IsIntroductionBasementLockOpened = false;
    public bool IsIntroductionMedicineCabinetComplete = false;
    public bool IsIntroductionBathroomSinkPickTaken = false;
    public int IntroductionBathroomExplorationState = 0;
    public bool IsIntroductionBraceletReceived = false;
    public bool IsIntroductionLetterReceived = false;
    public bool IsIntroductionRestaurantMeetingComplete = false;
    public bool IsIntroductionComplete = false;
    public bool IsIntroductionHookTaken = false;

    #endregion

    #region CHAPTER 1

    public int Chapter1CityMapExplorationState = 0;
    public int Chapter1EllyApartmentExplorationState = 0;
    public int Chapter1RestaurantExplorationState = 0;
    public int Chapter1OfficeFrontExplorationState = 0;
    /// <summary>
    /// Starts at -1, while the other chapter 1 exploration states start at 0. The code reading it
    /// decides what -1 means.
    /// </summary>
    public int Chapter1HenrysOfficeExplorationState = -1;

    /// <summary>
    /// Chapter 1 item and action flags. Several of them feed NeedNormalDrawerOpen,
    /// NeedSecretDrawerOpen and CanUseForceps further down.
    /// </summary>
    public bool IsEllysApartmentMugTaken = false;
    public bool IsEllysApartmentFireExtinguished = false;
    public bool IsEllysApartmentKnobTaken = false;
    public bool IsEllysApartmentForcepsTaken = false;
    public bool IsEllysApartmentEndTableChipPlaced = false;
    public bool IsEllysApartmentEndTableGluePainted = false;
    public bool IsEllysKitchenSinkCupPlaced = false;
    public bool IsEllysKitchenSinkCupFilledPlaced = false;
    public bool IsEllysKitchenSinkFaucetsPlaced = false;
    public bool IsEllysBedroomCandlesTaken = false;
    /// <summary>
    /// The nightstand "Taken" flags decide when the drawer properties stop asking for a drawer to
    /// be opened. Brush and forceps belong to the normal drawer; necklace and bracelet belong to
    /// the secret one.
    /// </summary>
    public bool IsEllysBedroomNightstandKnobPlaced = false;
    public bool IsEllysBedroomNightstandNecklaceTaken = false;
    public bool IsEllysBedroomNightstandBraceletTaken = false;
    public bool IsEllysBedroomNightstandForcepsTaken = false;
    public bool IsEllysBedroomNightstandGluePanTaken = false;
    public bool IsEllysBedroomNightstandGlueBrushTaken = false;

    public bool IsEllysBedroomLuckyNecklaceCutsceneTransitionActive = false;

    public bool IsEllysApartmentFireplaceGluePanPlacedInFire = false;
    public bool IsEllysApartmentEndTableGluePanPlacedOnEndTable = false;
    public bool IsEllysApartmentGlueMelted = false;
    public bool IsRestaurantScrapGrabbed = false;
    public bool IsRestaurantScrapTaken = false;
    public bool IsRestaurantTableMatchesTaken = false;
    public bool IsRestaurantTableFaucetsTaken = false;
    public bool IsRestaurantPuzzlePiecesPlaced = false;
    public bool IsRestaurantPuzzlePiecePlaced = false;
    public bool IsRestaurantPuzzleAssembled = false;
    public bool IsRestaurantPuzzleCompleted = false;
    public bool IsOfficeOutsideDoorRagTaken = false;
    public bool IsOfficeOutstideManDeparted = false;
    public bool IsAlleyTrachcanPlaced = false;
    public bool IsAlleyTrashcanRagPlaced = false;
    public bool IsAlleyTrashcanLidClean = false;
    public bool IsAlleyLadderDown = false;
    public bool IsOfficeWindowOpened = false;
    public bool IsHenrysOfficeLeftCandlePlaced = false;
    public bool IsHenrysOfficeLeftCandleLit = false;
    public bool IsHenrysOfficeRightCandlePlaced = false;
    public bool IsHenrysOfficeRightCandleLit = false;
    public bool IsHenrysOfficePosterFrameOpened = false;
    public bool IsHenrysOfficePosterNoteTaken = false;
    public bool IsHenrysOfficeDeskPuzzleLeftActive = false;
    public bool IsHenrysOfficeDeskPuzzleLeftComplete = false;
    public bool IsHenrysOfficeDeskPuzzleRightActive = false;
    public bool IsHenrysOfficeDeskPuzzleRightComplete = false;
    public bool IsHenrysOfficeDeskPuzzleHouseSolutionUsed = false;
    public bool IsHenrysOfficeDeskPuzzleZSolutionUsed = false;
    public bool IsHenrysOfficeDeskPuzzleXSolutionUsed = false;
    public bool IsHenrysOfficeDeskPuzzleCrossHouseSolutionUsed = false;
    public bool IsHenrysOfficeDeskSecretDrawerOpen = false;
    public bool IsHenrysOfficeDeskMapTaken = false;
    public bool IsHenrysOfficeDeskLetterTaken = false;
    public bool IsHenrysOfficeBookcaseCellTaken = false;
    public bool IsChapter1Complete = false;

    /// <summary>
    /// Feed VisitedOneArea, which needs any one of them, and VisitedAllAreas, which needs all
    /// three.
    /// </summary>
    public bool CityMapVisitedEllysApartment = false;
    public bool CityMapVisitedOfficeOutside = false;
    public bool CityMapVisitedRestaurant = false;

    public bool EllysKitchenFilledCupTaken = false;
    public bool EllysKitchenCrowbarTaken = false;
    /// <summary>
    /// Together with IsEllysApartmentKnobTaken these decide CanUseForceps.
    /// </summary>
    public bool Chapter1CooledKnobTaken = false;
    public bool Chapter1CompletedForcepsTaken = false;

    // Drawer open states in Elly's bedroom.
    public bool EllysBedroomNightstandNormalOpen = false;
    /// <summary>
    /// Once a drawer is open, its Need...DrawerOpen property is false whatever items remain in it.
    /// </summary>
    public bool EllysBedroomNightstandSecretOpen = false;

    #endregion

    #region CHAPTER 4

    public bool IsRestaurantHOGPaperScrapsTaken = false;
    public bool IsHenrysOfficeHOGLetterOpenerTaken = false;

    #endregion

    #region CHAPTER 2

    /// <summary>
    /// Chapter 2 exploration states, all starting at 0.
    /// </summary>
    public int Chapter2TicketBoothExplorationState = 0;
    public int Chapter2TrainStationPlatformExplorationState = 0;
    public int Chapter2TrainStationFrontExplorationState = 0;
    public int Chapter2StorageCartExplorationState = 0;
    public int Chapter2DiningCartExplorationState = 0;
    public int Chapter2KitchenCartExplorationState = 0;
    public int Chapter2GuardianSuiteExplorationState = 0;
    public int Chapter2TrainHallwayExplorationState = 0;
    public int Chapter2TrainWindowsExplorationState = 0;
    public int Chapter2EllysSuiteExplorationState = 0;

    public bool IsTrainStationFrontVisited = false;
    public bool IsTrainStationFrontDoorHourHandOnGround = false;
    public bool IsTrainStationFrontHourHandTaken = false;
    public bool IsTrainStationFrontBirdBathCrackedWalnutsPlaced = false;
    public bool IsTrainStationFrontBirdAnimationQueued = false;
    public bool IsTrainStationFrontTreeMinuteHandTaken = false;
    public bool IsTrainStationPlatformBenchWalnutTaken = false;
    public bool IsTrainStationPlatformBenchClockKeyTaken = false;
    public bool IsTrainStationPlatformBenchNoteTaken = false;
    /// <summary>
    /// Kept apart from IsTrainConductorCaneTaken, so that a warning given and the cane actually
    /// taken are separate saved steps.
    /// </summary>
    public bool IsTrainConductorCaneWarningGiven = false;
    public bool IsTrainConductorCaneTaken = false;
    public bool IsTicketBoothNutcrackerWalnutPlaced = false;
    public bool IsTicketBoothNutcrackerWalnutCrackedPlaced = false;
    public bool IsTicketBoothNutcrackerWalnutCrackedTaken = false;
    public bool IsTicketBoothClockTrainTicketTaken = false;
    public bool IsTicketBoothClockClockKeyPlaced = false;
    public bool IsTicketBoothClockHourHandPlaced = false;
    public bool IsTicketBoothClockMinuteHandPlaced = false;
    public bool IsTicketBoothClockCrankPlaced = false;
    public bool IsTicketBoothClockPuzzleCompleted = false;
    public bool IsEllysSuiteWineBottleTaken = false;
    public bool IsEllysSuitePaperTaken = false;
    public bool IsEllysSuiteCupTaken = false;
    public bool IsEllysSuiteWineBottleCorkRemoved = false;
    public bool IsEllysSuiteWindowOpened = false;
    public bool IsTrainWindowsBarRopePlaced = false;
    public bool IsTrainWindowsRopeSlid = false;
    public bool IsTrainWindowsGuardianOpened = false;
    public bool IsTrainWindowsGuardianCutsceneWatched = false;
    public bool IsTrainHallwayPencilSharpenerTaken = false;
    public bool IsTrainHallwayGuardianDoorCupPlaced = false;
    public bool IsTrainHallwayConductorSpokenTo = false;
    public bool IsDiningCartBartenderSpokenTo = false;
    public bool IsDiningCartBartenderSpikedWineGivenToBartender = false;
    public bool IsKitchenCartSpatulaTaken = false;
    public bool IsKitchenCartStoolDragComplete = false;
    public bool IsKitchenCartDrawerLardApplied = false;
    public bool IsKitchenCartDrawerOpened = false;
    public bool IsKitchenCartCorkscrewTaken = false;
    public bool IsKitchenCartVentScrewsRemoved = false;
    public bool IsStorageCartCrateOpened = false;
    public bool IsStorageCartBarbitalTaken = false;
    public bool IsStorageCartBucketLardTaken = false;
    public bool IsGuardianSuitePencilTaken = false;
    public bool IsGuardianSuiteSleepingManObserved = false;
    public bool IsGuardianSuiteSleepingManCardTaken = false;
    public bool IsGuardianSuiteSleepingManKeyTaken = false;
    public bool IsGuardianSuiteDragonLighterCardPlaced = false;
    public bool IsGuardianSuiteDragonLighterLighterLit = false;
    public bool IsGuardianSuiteDragonLighterCardAddedToJournal = false;
    public bool IsGuardianSuiteSafeCabinetKeyUsed = false;
    public bool IsGuardianSuiteSafeCabinetDoorOpened = false;
    public bool IsGuardianSuiteSafeSafeDoorOpened = false;
    public bool IsGuardianSuiteSafePaperPlaced = false;
    public bool IsGuardianSuiteSafePaperRubRevealed = false;

    public bool IsTrainStationPlatformVisited = false;
    public bool IsTrainTicketGivenToConductor = false;
    public bool IsTicketBoothClockCrankTaken = false;
    public bool IsStorageCartRopeTaken= false;
    public bool IsDiningCartScrewdriverTaken = false;

    #endregion

	#region CHAPTER 2 HOG

    /// <summary>
    /// Bowl and nail file feed CanRemoveNailPolish.
    /// </summary>
    public bool IsAtriumBowlBowlTaken = false;
    public bool IsAtriumTableNailFileTaken = false;
    public bool IsAtriumTableClockKeyTaken = false;
    public bool IsAtriumHenryCutsceneComplete = false;

    /// <summary>
    /// True only when both items are taken. For example, with the bowl taken but not the nail file
    /// it is false.
    /// </summary>
    public bool CanRemoveNailPolish
    { get { return this.IsAtriumBowlBowlTaken && this.IsAtriumTableNailFileTaken; } }

    public bool IsBalconyCompleted = false;

    public bool IsLowerDeckManDeparted = false;
    public bool IsLowerDeckFallenCameraTagRemoved = false;
    public bool IsLowerDeckFallenCameraCellTaken = false;

    public bool IsUpperDeckHallwayThomasCutsceneViewed = false;
    public bool IsUpperDeckHallwaySuiteDoorDoorUnlocked = false;
    public bool IsUpperDeckHallwayFlowerPotBowlPlaced = false;
    public bool IsUpperDeckHallwayFlowerPotLeatherRingCut = false;
    public bool IsUpperDeckHallwayFlowerPotSuiteKeyTaken = false;

    public bool IsPoolRoomWaterFloatingPaperTaken = false;
    public bool IsPoolRoomWaterSkimmerUsed = false;
    public bool IsPoolRoomSkimmerSkimmerHandleTaken = false;

    public bool IsUpperDeckChairWrenchTaken = false;
    public bool IsUpperDeckChairNutTaken = false;
    public bool IsUpperDeckLifeBoatSkimmerTopTaken = false;
    public bool IsUpperDeckChairCorrosionRemoved = false;
    public bool IsUpperDeckBoatLeverCrankPlaced = false;
    public bool IsUpperDeckBoatLeverNutPlaced = false;
    public bool IsUpperDeckBoatLeverNutTightened = false;
    public bool IsUpperDeckBoatLeverLifeBoatLowered = false;

    public bool IsGuardianSuiteChairDragComplete = false;
    public bool IsGuardianSuiteMirrorClueViewed = false;
    public bool IsGuardianSuiteVisited = false;

    public bool IsHiddenCompartmentWainscotingPiecePlaced = false;
    public bool IsHiddenCompartmentWainscotingPieceTurned = false;
    public bool IsHiddenCompartmentSafePuzzleComplete = false;
    public bool IsHiddenCompartmentSafeOpenCellTaken = false;

    public bool IsLoungeTableVinegarTaken = false;
    public bool IsLoungeGoldenMirrorGiven = false;
    public bool IsHughMet = false;
    public bool IsHughDieGiven = false;

	#endregion

	#region CHAPTER 2 MISC

	/// <summary>
	/// Gates ExtrasYachtHighScore. While this is false the reported score is 0 whatever
	/// YachtHighScore holds.
	/// </summary>
	public bool IsYachtGameBeaten = false;

	#endregion

    #region CHAPTER 4

    public bool IsLibraryBookcaseCrankTaken = false;
    public bool IsLibraryBookcaseDoorOpened = false;
    public bool IsSmokingRoomClockDoorOpened = false;
    public bool IsSmokingRoomClockDieTaken = false;
    public bool IsSmokingRoomTableCigarCutterTaken = false;

    #endregion

    #region CHAPTER 4 MORE

    public int Chapter4AtriumExplorationState = 0;
    public int Chapter4BalconyExplorationState = 0;
    public int Chapter4GuardianSuiteExplorationState = 0;
    public int Chapter4LoungeExplorationState = 0;
    public int Chapter4LowerDeckExplorationState = 0;
    public int Chapter4PoolRoomExplorationState = 0;
    /// <summary>
    /// Has no initializer, but an int field defaults to 0, so it starts at the same value as its
    /// siblings.
    /// </summary>
    public int Chapter4LibraryExplorationState;
    public int Chapter4SmokingRoomExplorationState = 0;
    public int Chapter4UpperDeckExplorationState = 0;
    public int Chapter4UpperDeckHallwayExplorationState = 0;

    public bool IsLowerDeckTrowelTaken = false;
    public bool IsLibraryPaletteKnifeTaken = false;
    public bool IsUpperDeckHallwayFlowerPotDirtRemoved = false;
    public bool IsBalconyWainscotingTaken = false;

    #endregion

    #region CHAPTER 3 NOTES

    #region CHAPTER 3 FINALE
    /// <summary>
    /// IsHotelRoomNightstandNotesRead is shared by HotelNightstandDone and ReadyToExitWesternTown.
    /// </summary>
    public bool IsMainStreetVisited = false;
    public bool IsHotelRoomNightstandNotesRead = false;
    
    #endregion

    #region GLASS EYE
    public bool IsTentInteriorPuzzlePieceTaken = false;
    #endregion

    #region STAND 

    public bool IsCampsiteVisited = false;

    #region HUCKLEBERRY SACK
    public bool HuckleberrySackTaken = false;
    #endregion

    #region PITCHFORK
    public bool IsPitchforkFixed = false;
    public bool PitchforkTaken = false;
    public bool ThirdCutOnPoleMade = false;
    #endregion

    #region KEYS
    public bool SaloonWallKeyTaken = false;
    public bool SaloonHotelKeyTaken = false;
    public bool SaloonHotelRoomKeyUsed = false;
    public bool GeneralStoreKeyTaken = false;
    public bool GeneralStoreUnlocked = false;
    #endregion


    #endregion

    #region TREE

    /// <summary>
    /// Read by HotelNightstandDone together with the nightstand notes flag.
    /// </summary>
    public bool IsStringTaken = false;
    public bool HuckleberrySackUsed = false;
    public bool LogTaken = false;
    public bool LogPlacedOnStump = false;
    public bool LogFirstChopDone = false;

    public bool RegisterLeverTaken = false;
    public bool RegisterLeverUsed = false;
    public bool AxeCaseKeyTaken = false;
    public bool AxeCaseKeyUsed = false;
    public bool AxeTaken = false;
    public bool MagnetUsedOnSaloonWall = false;
    public bool BucketFilledWithWater = false;

    /// <summary>
    /// The three "Taken" flags are separate from the three "Used" flags. Only the "Used" ones feed
    /// the plank-count properties.
    /// </summary>
    public bool WoodPlank1Taken = false;
    public bool WoodPlank2Taken = false;
    public bool WoodPlank3Taken = false;

    public bool WoodPlank1Used = false;
    public bool WoodPlank2Used = false;
    public bool WoodPlank3Used = false;

    public bool MagnetTaken = false;

    public bool GloveKnockedFromBranch = false;
    public bool GloveTaken = false;
    public bool SmallKnifeTaken = false;
    public bool KnifeUsedOnTent = false;

    public bool ClawHammerTaken = false;

    public bool OilLampTaken = false;
    public bool MapPlacedOnTree = false;
    public bool GunTaken = false;
    public bool GunUsedOnTree = false;

    public bool GloveUsedOnFurnace = false;
    public bool WaterUsedOnFurnace = false;

    /// <summary>
    /// Both "Used" flags must be set for HotelChestUnlocked. RightChestKeyTaken is declared further
    /// down.
    /// </summary>
    public bool LeftChestKeyTaken = false;
    public bool LeftChestKeyUsed = false;
    public bool RightChestKeyUsed = false;

    /// <summary>
    /// NailPlacedInCork and LanternPlacedNearBarrel together make ReadyToGetOil true.
    /// </summary>
    public bool NailTaken = false;
    public bool NailPlacedInCork = false;
    public bool LanternPlacedNearBarrel = false;
    public bool OilDrainedToLantern = false;
    public bool LitOilLampPlaced = false;
    public bool MapPlacedOnCaveWall = false;
    public bool HotelChestOpen = false;

    public bool TalkedToSaloonBartender = false;
    public bool TalkedToHenryInTent = false;
    public bool CaveWallMapSolved = false;
    public bool RegisterLeverInserted = false;
    public bool EmptyBucketTaken = false;
    public bool FurnaceBoxGrabbed = false;
    public bool ShotMapTaken = false;
    public bool FullLampTaken = false;
    public bool ThomasNotesFlyinComplete = false;
    public bool CavePictographFlyinComplete = false;
    public bool CampsiteFlyinComplete = false;
    public bool PyramidPuzzlePieceFlyinComplete = false;
    public bool PyramidPuzzleMirrorFlyinComplete = false;
    public bool TriedToGrabBucket = false;
    public bool RightChestKeyTaken = false;
    /// <summary>
    /// PyramidPuzzleGenerated and PyramidPiecePlaced are kept separately from the
    /// PyramidPuzzleSlots and PyramidPuzzleRotations arrays near the end of the class.
    /// </summary>
    public bool PyramidPuzzleGenerated = false;
    public bool PyramidPiecePlaced = false;
    public bool PyramidPuzzleCompleted = false;
    public bool PyramidPuzzleMirrorTaken = false;

    public int Chapter3MainStreetExplorationState = 0;
    public int Chapter3SaloonAndHotelRoomExplorationState = 0;
    public int Chapter3TrainStationExplorationState = 0;
    public int Chapter3GeneralStoreExplorationState = 0;
    public int Chapter3StoreBackExplorationState = 0;
    public int Chapter3ShootingRangeExplorationState = 0;
    public int Chapter3CaveExplorationState = 0;
    public int Chapter3TentExplorationState = 0;
    public int Chapter3WagonExplorationState = 0;
    public int Chapter3CampsiteExplorationState = 0;

    /// <summary>
    /// Checks planks 1 and 2 only. With planks 1 and 3 used it is false even though two planks are
    /// used.
    /// </summary>
    public bool TwoPlanksUsedOnPole
    { get { return this.WoodPlank1Used && this.WoodPlank2Used; } }

    /// <summary>
    /// Requires all three plank "Used" flags. It does not count them.
    /// </summary>
    public bool ThreePlanksUsedOnPole
    { get { return this.WoodPlank1Used && this.WoodPlank2Used && this.WoodPlank3Used; } }

    /// <summary>
    /// Needs both chest keys used. Taking the keys alone does not satisfy it.
    /// </summary>
    public bool HotelChestUnlocked
    { get { return this.LeftChestKeyUsed && this.RightChestKeyUsed; } }

    public bool ReadyToGetOil
    { get { return this.NailPlacedInCork && this.LanternPlacedNearBarrel; } }

    /// <summary>
    /// The &amp;&amp; stops before the dictionary is read when the lamp is not placed. When it is
    /// placed, the lookup relies on the constructor having added "CaveOCoin"; a dictionary without
    /// that key makes the indexer throw KeyNotFoundException.
    /// </summary>
    public bool CaveCoinPickedUp
    { get { return this.LitOilLampPlaced && this.OCoins["CaveOCoin"]; } }

    /// <summary>
    /// True once the string is taken and the nightstand notes are read, in either order.
    /// </summary>
    public bool HotelNightstandDone
    { get { return this.IsStringTaken && this.IsHotelRoomNightstandNotesRead; } }

    public bool ReadyToExitWesternTown
    { get { return this.ShotMapTaken && this.IsHotelRoomNightstandNotesRead; } }

    
    /// <summary>
    /// All three conditions must hold. Solving the cave wall map alone does not end the chapter.
    /// </summary>
    public bool ReadyToEndChapter3
    { get { return this.PyramidPuzzleCompleted && this.PyramidPuzzleMirrorTaken && this.CaveWallMapSolved; } }
    #endregion

    #region GORILLA STATUE

    /// <summary>
    /// Chapter 5 item flags. The gem "Taken" flags are separate from the gem "PlacedInDoor" flags
    /// further down.
    /// </summary>
    public bool OpenedRockWall = false;
    public bool ScrollTaken = false;
    public bool BlueGemTaken = false;
    public bool RedGemTaken = false;
    public bool YellowGemTaken = false;

    public bool ChiselTaken = false;
    public bool CoalTaken = false;
    public bool FlintLighterTaken = false;
    public bool GatePiece1Taken = false;
    public bool GrapplingHookTaken = false;
    public bool LadderTaken = false;
    public bool Lamp1Taken = false;
    public bool Lamp2Taken = false;
    public bool Lamp3Taken = false;
    public bool OilFlowPuzzlePieceTaken = false;
    public bool RedCellTaken = false;
    public bool RopeForGrapplingHookTaken = false;
    public bool ShieldTaken = false;
    public bool ShieldPlacedInStatue = false;
    public bool ShovelBentTaken = false;
    public bool ShovelStraightTaken = false;
    public bool SledgehammerTaken = false;
    public bool StarMapTaken = false;
    public bool SwordTaken = false;
    public bool SwordPlacedInStatue = false;

    /// <summary>
    /// Placement and action flags. Several pairs feed the Both..., Either... and All... properties
    /// below.
    /// </summary>
    public bool SphinxCrateBroken = false;
    public bool LeftMirrorPlaced = false;
    public bool RightMirrorPlaced = false;
    public bool ShovelBentPlacedOnAnvil = false;
    public bool SphinxEntranceDugOut = false;
    public bool SphinxEntranceOpen = false;
    public bool SphinxEntranceLadderPlaced = false;
    public bool GrapplingHookUsedOnEar = false;
    public bool SphinxRoomWallExamined = false;
    public bool BlueGemPlacedInDoor = false;
    public bool RedGemPlacedInDoor = false;
    public bool YellowGemPlacedInDoor = false;
    public bool TalkedToKamalaChapter5 = false;
    public bool StarMapGivenToKamala = false;
    public bool TalkedToHenryGizaPlateau = false;
    public bool TalkedToThomasGizaPlateau = false;
    public bool TalkedToThomasSphinxRoom = false;
    public bool ExitedGizaPlateau = false;

    public bool HammeredShovel = false;
    public bool LookedAtPyramidRoomProjection = false;

    /// <summary>
    /// Both mirror flags must be set.
    /// </summary>
    public bool BothMirrorsPlaced
    { get { return this.LeftMirrorPlaced && this.RightMirrorPlaced; } }

    /// <summary>
    /// Either... is true after the first of sword or shield is placed. Both... needs the two of
    /// them.
    /// </summary>
    public bool EitherSwordOrShieldPlacedInStatue
    { get { return this.SwordPlacedInStatue || this.ShieldPlacedInStatue; } }

    public bool BothSwordAndShieldPlacedInStatue
    { get { return this.SwordPlacedInStatue && this.ShieldPlacedInStatue; } }

    /// <summary>
    /// AnyGemPlacedInDoor becomes true with the first gem. AllGemsPlacedInDoor needs all three.
    /// </summary>
    public bool AnyGemPlacedInDoor
    { get { return this.BlueGemPlacedInDoor || this.RedGemPlacedInDoor || this.YellowGemPlacedInDoor; } }

    public bool AllGemsPlacedInDoor
    { get { return this.BlueGemPlacedInDoor && this.RedGemPlacedInDoor && this.YellowGemPlacedInDoor; } }


    /// <summary>
    /// Several of these record the single steps of a repeated action, such as digging once and then
    /// twice, or each of three rope pulls.
    /// </summary>
    public bool SphinxWallFlyinComplete = false;
    public bool SphinxCrateHitOnce = false;
    public bool SphinxEntranceDugOnce = false;
    public bool SphinxEntranceDugTwice = false;
    public bool SphinxRoomThomasClimbedDown = false;
    public bool PyramidRoomProjectionFlyinComplete = false;
    public bool TempleFrontRedCellFlyinComplete = false;
    public bool GizaPlateauScrollFlyinComplete = false;
    public bool ShipRopePulled1 = false;
    public bool ShipRopePulled2 = false;
    public bool ShipRopePulled3 = false;
    public bool PyramidDoorwayStarMapFlyinComplete = false;
    public bool PyramidDoorwaySlidDownComplete = false;

    /// <summary>
    /// Uses fields declared further down, which is allowed for class members. It needs the oil
    /// puzzle completed and coal launched from both catapults; coal that is only placed or lit does
    /// not count.
    /// </summary>
    public bool PyramidRoomLit
    { get { return this.PyramidOilPuzzleCompleted && this.CoalLaunchedOnLeftCatapult && this.CoalLaunchedOnRightCatapult; } }

    /// <summary>
    /// Checks the three lamp "Placed" flags, not Lamp1Taken through Lamp3Taken.
    /// </summary>
    public bool PyramidRoomProjectionDone
    { get { return this.BlueLampPlaced && this.YellowLampPlaced && this.RedLampPlaced; } }

    /// <summary>
    /// Needs the scroll and the blue gem only.
    /// </summary>
    public bool GizaPlateauRockWallDone
    { get { return this.ScrollTaken && this.BlueGemTaken; } }

    public bool GizaPlateauDoneTalking
    { get { return this.TalkedToHenryGizaPlateau && this.TalkedToThomasGizaPlateau; } }

    /// <summary>
    /// True once coal and sledgehammer are both taken.
    /// </summary>
    public bool TetheredShipCampDone
    { get { return this.CoalTaken && this.SledgehammerTaken; } }

    /// <summary>
    /// Counts gems taken, which is separate from AllGemsPlacedInDoor.
    /// </summary>
    public bool AllGemsCollected
    { get { return this.RedGemTaken && this.BlueGemTaken && this.YellowGemTaken; } }

    public bool AllLampsTaken
    { get { return this.Lamp1Taken && this.Lamp2Taken && this.Lamp3Taken; } }

    /// <summary>
    /// Includes PyramidRoomProjectionDone, so all three lamps must also be placed, alongside the
    /// solved sphinx wall, gate piece 1 and the projection having been looked at.
    /// </summary>
    public bool KamalaReappearsInEgypt
    { get { return this.SphinxWallPuzzleSolved && this.GatePiece1Taken && this.PyramidRoomProjectionDone && this.LookedAtPyramidRoomProjection; } }

    /// <summary>
    /// Layout values for the pyramid door puzzle, each starting at 0. The puzzle code that reads
    /// them decides what a slot number means.
    /// </summary>
    public int PyramidDoorGem1Slot = 0;
    public int PyramidDoorGem2Slot = 0;
    public int PyramidDoorGem3Slot = 0;
    public bool PyramidDoorPuzzleGenerated = false;
    public bool PyramidDoorPuzzleCompleted = false;

    public bool SphinxWallPuzzleGenerated = false;
    public bool SphinxWallPuzzleSolved = false;
    /// <summary>
    /// Fixed at 5 elements, zero-filled when the object is constructed.
    /// </summary>
    public int[] SphinxWallPuzzleSlots = new int[5];

    public bool OilPuzzlePiecePlaced = false;
    /// <summary>
    /// Fixed at 16 elements, one rotation value per puzzle position, all 0 at start.
    /// </summary>
    public int[] PyramidOilPuzzleRotations = new int[16];
    public bool PyramidOilPuzzleGenerated = false;
    public bool PyramidOilPuzzleCompleted = false;

    /// <summary>
    /// For each catapult the steps are placed, lit and launched. Only the launched pair feeds
    /// PyramidRoomLit.
    /// </summary>
    public bool CoalPlacedOnLeftCatapult = false;
    public bool CoalLitOnLeftCatapult = false;
    public bool CoalLaunchedOnLeftCatapult = false;
    public bool CoalPlacedOnRightCatapult = false;
    public bool CoalLitOnRightCatapult = false;
    public bool CoalLaunchedOnRightCatapult = false;

    /// <summary>
    /// Cell "Placed" flags are separate from the lamp "Placed" flags, which drive
    /// PyramidRoomProjectionDone.
    /// </summary>
    public bool BlueCellPlaced = false;
    public bool RedCellPlaced = false;
    public bool YellowCellPlaced = false;

    public bool BlueLampPlaced = false;
    public bool RedLampPlaced = false;
    public bool YellowLampPlaced = false;

    /// <summary>
    /// Chapter 5 exploration states, all starting at 0.
    /// </summary>
    public int Chapter5GizaPlateauExplorationState = 0;
    public int Chapter5TempleFrontExplorationState = 0;
    public int Chapter5AirshipExplorationState = 0;
    public int Chapter5SphinxSideExplorationState = 0;
    public int Chapter5SphinxFrontExplorationState = 0;
    public int Chapter5SphinxRoomExplorationState = 0;
    public int Chapter5PyramidEntryExplorationState = 0;
    public int Chapter5PyramidDoorwayExplorationState = 0;
    public int Chapter5PyramidStairwayExplorationState = 0;
    public int Chapter5PyramidRoomExplorationState = 0;
    #endregion

    #region OASIS

    /// <summary>
    /// Chapter 6 item flags. StrawTaken is shared by GatePieceAccessible, CanCreateGoggles and
    /// LastKnifeUsage.
    /// </summary>
    public bool BoardsTaken = false;
    public bool BrushTaken = false;
    public bool CactusPieceTaken = false;
    public bool GatePiece2Taken = false;
    public bool KnifeTaken = false;
    public bool PalmFrondTaken = false;
    public bool StrawTaken = false;

    public bool PulledTarpOffCampsite = false;
    public bool TalkedToKamala = false;
    public bool MovedLeftVines = false;
    public bool MovedRightVines = false;
    public bool DustBrushedOffGatePiece = false;
    public bool TarCutFromBrush = false;
    public bool CactusPlacedForGoggles = false;
    public bool CactusCutOutForGoggles = false;
    public bool PalmFrondPlacedForGoggles = false;
    public bool StrawPlacedForGoggles = false;
    public bool GogglesTaken = false;
    public bool BoardsPlacedOnWater = false;
    public bool GogglesWorn = false;
    public bool AirshipMiniGameCompleted = false;
    public bool OasisEntranceJournalFlyinComplete = false;
    public bool GogglesWornJournalFlyinComplete = false;
    public bool GatePuzzleGenerated = false;
    public bool GatePiece1PlacedInPuzzle = false;
    public bool GatePiece2PlacedInPuzzle = false;
    /// <summary>
    /// Fixed at 8 elements, one rotation per gate puzzle piece.
    /// </summary>
    public int[] GatePuzzlePieceRotations = new int[8];
    public bool GatePuzzleCompleted = false;

    public int Chapter6AirshipExplorationState = 0;
    public int Chapter6DesertExplorationState = 0;
    public int Chapter6EntryExplorationState = 0;
    public int Chapter6WaterfrontExplorationState = 0;
    public int Chapter6WaterExplorationState = 0;

    /// <summary>
    /// Needs the straw taken and both vine sides moved.
    /// </summary>
    public bool GatePieceAccessible
    { get { return this.StrawTaken && this.MovedLeftVines && this.MovedRightVines; } }

    /// <summary>
    /// Both gate pieces must be placed before the puzzle can be played.
    /// </summary>
    public bool GatePuzzlePlayable
    { get { return this.GatePiece1PlacedInPuzzle && this.GatePiece2PlacedInPuzzle; } }

    /// <summary>
    /// Needs all three goggle materials taken.
    /// </summary>
    public bool CanCreateGoggles
    { get { return this.CactusPieceTaken && this.PalmFrondTaken && this.StrawTaken; } }

    /// <summary>
    /// Counts the knife-related steps not yet done and is true when at most one is left.
    /// </summary>
    public bool LastKnifeUsage
    {
        get
        {
            // Convert.ToInt32 maps true to 1, so each undone step adds 1. Example: cactus taken,
            // tar cut and straw taken, but cactus not yet cut out gives 0+0+1+0 = 1, so the result
            // is true. With none done the sum is 4 and the result is false.
            return Convert.ToInt32(!this.CactusPieceTaken)
                + Convert.ToInt32(!this.TarCutFromBrush)
                + Convert.ToInt32(!this.CactusCutOutForGoggles)
                + Convert.ToInt32(!this.StrawTaken) <= 1;
        }
    }

    #endregion

    #region OASIS

    /// <summary>
    /// Chapter 7 flags, read by the weight, crystal and choice properties below.
    /// </summary>
    public bool IsCliffFogLifted = false;
    public bool IsCliffRockRopePlaced = false;
    public bool IsCliffCityRevealPlayed = false;

    public bool IsCorridorStatueRopeCut = false;
    public bool IsCorridorStatueWeightTaken = false;
    public bool IsCorridorThomasSpokenTo = false;
    public bool IsCorridorThomasMacheteTaken = false;
    public bool IsCorridorThomasDeparted = false;

    public bool IsGardenBranchBranchTaken = false;
    public bool IsGardenWaterfallAnimationQueued = false;
    public bool IsGardenWaterLeverPlaced = false;
    public bool IsGardenWaterLeverUsed = false;
    public bool IsGardenContainerFilled = false;

    public bool IsArenaBoulderBoulderMoved = false;
    public bool IsArenaWeightMarsTaken = false;
    public bool IsArenaWaterWaterPoured = false;
    public bool IsArenaBoulderAnimationQueued = false;
    public bool IsArenaBoulderMoved = false;
    public bool IsArenaWaterSwordAnimationQueued = false;
    public bool IsArenaSwordAnimationComplete = false;
    public bool IsArenaSwordCrystalTaken = false;

    public bool IsCircularStatueWaterWaterPoured = false;
    public bool IsCircularStatueWaterSwordQueued = false;
    public bool IsCircularStatueCrystalAnimationComplete = false;
    public bool IsCircularStatueCrystalCrystalTaken = false;
    public bool IsCircularStatueWaterContainerTaken = false;

    public bool IsDoorwayRockDragComplete = false;
    public bool IsDoorwayPillarTreeKeyTaken = false;

    public bool IsDoorwayEngravingJupiterTaken = false;
    public bool IsDoorwayEngravingMoonKeyTaken = false;

    public bool IsDoorwayPuzzleMoonKeyPlaced = false;
    public bool IsDoorwayPuzzleTreeKeyPlaced = false;
    public bool IsDoorwayPuzzleSolved = false;

    public bool IsCourtyardStatueVenusTaken = false;
    public bool IsCourtyardStatueEngravingRead = false;
    public bool IsCourtyardPillarsMercuryPlaced = false;
    public bool IsCourtyardPillarsVenusPlaced = false;
    public bool IsCourtyardPillarsSaturnPlaced = false;
    public bool IsCourtyardPillarsMarsPlaced = false;
    public bool IsCourtyardPillarsJupiterPlaced = false;
    public bool IsCourtyardPillarsPuzzleActive = false;
    public bool IsCourtyardPillarsPuzzleCompleted = false;
    /// <summary>
    /// The two solution flags are kept beside IsCourtyardPillarsPuzzleCompleted, so the saved state
    /// records which solution was used.
    /// </summary>
    public bool IsCourtyardPillarsPuzzleCompletedSolution1 = false;
    public bool IsCourtyardPillarsPuzzleCompletedSolution2 = false;
    public bool IsCourtyardPillarsAnimationQueued = false;
    public bool IsCourtyardKeyLockOpened = false;
    public bool IsCourtyardKeyKeyTaken = false;

    public bool IsDiscussionHallGodViewed = false;
    public bool IsDiscussionHallWaterWaterPoured = false;
    public bool IsDiscussionHallCrystalAnimationQueued = false;
    public bool IsDiscussionHallCrystalAnimationComplete = false;
    public bool IsDiscussionHallCrystalCrystalTaken = false;
    public bool IsDiscussionHallKeyKeyPlaced = false;
    public bool IsDiscussionHallStairsAnimationQueued = false;
    public bool IsDiscussionHallStairsActive = false;
    public bool IsDiscussionHallJupiterWeightTaken = false;

    public bool IsUndergroundRoomFrontEngravingRead = false;
    public bool IsUndergroundRoomFrontPuzzlePieceCoverRemoved = false;
    public bool IsUndergroundRoomFrontPuzzlePiecePuzzlePieceTaken = false;
    public bool IsUndergroundRoomFrontSecretDoorPuzzleSolved = false;
    public bool IsUndergroundRoomFrontSecretDoorOpeningQueued = false;
    public bool IsUndergroundRoomFrontSecretDoorPuzzlePiecePlaced = false;
    
    public bool IsTownCenterRootCut = false;
    public bool IsTownCenterTinderTinderTaken = false;

    /// <summary>
    /// The saved and not-saved flags feed IsCenterIslandChoiceMade, and ExtrasIsThomasSaved reads
    /// the saved flag.
    /// </summary>
    public bool IsCenterIslandChoiceThomasSaved = false;
    public bool IsCenterIslandSaveThomasAnimationQueued = false;
    public bool IsCenterIslandChoiceThomasNotSaved = false;
    public bool IsCenterIslandPuzzleCompleted = false;
    public bool IsCenterIslandThomasGrabbingCrystalPlayed = false;
    public bool IsCenterIslandFloorCollapsed = false;

    public bool IsCaveEntranceMarkingsEngravingRead = false;
    public bool IsCavePuzzleComplete = false;
    public bool IsCaveTorchUsed = false;
    public bool IsCaveEngravingRead = false;

    public bool IsProjectionRoomCrystalInsertsCrystal1Placed = false;
    public bool IsProjectionRoomCrystalInsertsCrystal2Placed = false;
    public bool IsProjectionRoomCrystalInsertsCrystal3Placed = false;
    public bool IsProjectionRoomCrystalInsertsHazeAnimationQueued = false;

    /// <summary>
    /// True only when all three crystal inserts are placed.
    /// </summary>
    public bool IsProjectionRoomAllCrystalsPlaced
    {
        get
        {
            return this.IsProjectionRoomCrystalInsertsCrystal1Placed
                && this.IsProjectionRoomCrystalInsertsCrystal2Placed
                && this.IsProjectionRoomCrystalInsertsCrystal3Placed;
        }
    }

    /// <summary>
    /// True once either choice flag is set. Nothing here stops both from being true.
    /// </summary>
    public bool IsCenterIslandChoiceMade
    { get { return this.IsCenterIslandChoiceThomasNotSaved || this.IsCenterIslandChoiceThomasSaved; } }

    /// <summary>
    /// Needs five flags, including both IsDiscussionHallJupiterWeightTaken and
    /// IsDoorwayEngravingJupiterTaken.
    /// </summary>
    public bool AreAllWeightsCollected
    {
        get
        {
            return this.IsCorridorStatueWeightTaken
                && this.IsArenaWeightMarsTaken
                && this.IsDiscussionHallJupiterWeightTaken
                && this.IsDoorwayEngravingJupiterTaken
                && this.IsCourtyardStatueVenusTaken;
        }
    }

    /// <summary>
    /// One crystal each from the arena sword, the discussion hall and the circular statue.
    /// </summary>
    public bool AreAllCrystalsCollected
    {
        get
        {
            return this.IsArenaSwordCrystalTaken
                && this.IsDiscussionHallCrystalCrystalTaken
                && this.IsCircularStatueCrystalCrystalTaken;
        }
    }

    public bool IsUndergroundRoomBackAhmedSpokenTo = false;
    public bool IsUndergroundRoomBackHenrySpokenTo = false;
    public bool IsCaveEntranceAdenaSpokentTo = false;
    public bool IsCaveEntranceThomasSpokenTo = false;

    /// <summary>
    /// True once either Adena or Thomas has been spoken to at the cave entrance.
    /// </summary>
    public bool IsCaveEntranceSomeoneSpokenTo
    { get { return this.IsCaveEntranceAdenaSpokentTo || this.IsCaveEntranceThomasSpokenTo; } }

    /// <summary>
    /// Chapter 7 exploration states, all starting at 0.
    /// </summary>
    public int Chapter7DiscussionHallExplorationState = 0;
    public int Chapter7CourtyardExplorationState = 0;
    public int Chapter7DoorwayExplorationState = 0;
    public int Chapter7ArenaExplorationState = 0;
    public int Chapter7GardenExplorationState = 0;
    public int Chapter7CorridorExplorationState = 0;
    public int Chapter7CliffExplorationState = 0;
    public int Chapter7UndergroundRoomFrontExplorationState = 0;
    public int Chapter7UndergroundRoomBackExplorationState = 0;
    public int Chapter7ProjectionRoomExplorationState = 0;
    public int Chapter7CaveExplorationState = 0;
    public int Chapter7CaveEntranceExplorationState = 0;
    public int Chapter7CenterIslandExplorationState = 0;
    public int Chapter7TownCenterExplorationState = 0;

    public bool IsCliffRopeTaken = false;
    public bool IsProjectionRoomLeverTaken = false;
    public bool IsUndergroundRoomBackTorchTaken = false;
    public bool IsUndergroundRoomFrontTinderPlaced = false;
    public bool IsUndergroundRoomFrontFirePitLit = false;
    public bool IsUndergroundRoomFrontTorchLit = false;

    #endregion

    #endregion

    #endregion

    #endregion

    #region COMBINED FIELDS

    /// <summary>
    /// Most Extras properties pass a stored field through unchanged. The coin, yacht and bonus ones
    /// compute their values.
    /// </summary>
    public TimeSpan ExtrasTimeCompleted
    {
        get
        {
            return CompletedTime;
        }
    }

    /// <summary>
    /// Counts only the coins whose value is true. It gives the same result as FoundOCoins.
    /// </summary>
    public int ExtrasOcoinsFound
    {
        get
        {
            return OCoins.Where(c => c.Value == true).Count();
        }
    }

    public int ExtrasPuzzlesCompleted
    {
        get
        {
            return PuzzlesCompleted;
        }
    }

    public int ExtrasHOGScenesCompleted
    {
        get
        {
            return HiddenObjectScenesCompleted;
        }
    }

    /// <summary>
    /// For example, YachtHighScore 1200 with IsYachtGameBeaten false reports 0.
    /// </summary>
    public int ExtrasYachtHighScore
    {
        get
        {
            return IsYachtGameBeaten ? YachtHighScore : 0;
        }
    }

    public bool ExtrasIsGameComplete
    {
        get
        {
            return IsGameComplete;
        }
    }

    public bool ExtrasIsThomasSaved
    {
        get
        {
            return IsCenterIslandChoiceThomasSaved;
        }
    }

    /// <summary>
    /// Worked out from the coin dictionary, not from the IsBonusOcoinsFound field. With the 55
    /// seeded keys and 40 set true it gives 40 &gt;= 55, which is false.
    /// </summary>
    public bool ExtrasIsBonusOcoinsFound
    {
        get
        {
            return ExtrasOcoinsFound >= TotalOCoins;
        }
    }

    /// <summary>
    /// True while the normal drawer is closed and at least one of brush or forceps is still inside.
    /// For example, closed with the brush taken but not the forceps gives true; once both are taken
    /// it is false.
    /// </summary>
    public bool NeedNormalDrawerOpen
    { get { return !this.EllysBedroomNightstandNormalOpen && (!this.IsEllysBedroomNightstandGlueBrushTaken || !this.IsEllysBedroomNightstandForcepsTaken); } }

    /// <summary>
    /// Same rule for the secret drawer, using the necklace and bracelet flags.
    /// </summary>
    public bool NeedSecretDrawerOpen
    { get { return !this.EllysBedroomNightstandSecretOpen && (!this.IsEllysBedroomNightstandNecklaceTaken || !this.IsEllysBedroomNightstandBraceletTaken); } }

    /// <summary>
    /// Needs the forceps, and then either the knob not yet taken or the cooled knob already taken.
    /// With forceps taken, knob taken and knob not yet cooled it is false.
    /// </summary>
    public bool CanUseForceps
    { get { return this.Chapter1CompletedForcepsTaken && (!this.IsEllysApartmentKnobTaken || this.Chapter1CooledKnobTaken); } }

    public bool VisitedOneArea
    { get { return this.CityMapVisitedEllysApartment || this.CityMapVisitedOfficeOutside || this.CityMapVisitedRestaurant; } }

    public bool VisitedAllAreas
    { get { return this.CityMapVisitedEllysApartment && this.CityMapVisitedOfficeOutside && this.CityMapVisitedRestaurant; } }

    /// <summary>
    /// Needs the restaurant puzzle, the desk map and the bookcase cell.
    /// </summary>
    public bool ReadyToTakeTrain
    { get { return this.IsRestaurantPuzzleCompleted && this.IsHenrysOfficeDeskMapTaken && this.IsHenrysOfficeBookcaseCellTaken; } }

    /// <summary>
    /// Counts every key whatever its value, so it is 55 with the constructor's seeds unless other
    /// code adds keys.
    /// </summary>
    public int TotalOCoins
    { get { return this.OCoins.Count; } }

    public int FoundOCoins
    { get { return this.OCoins.Where(c => c.Value == true).Count(); } }

    #endregion

    #region METHODS

    /// <summary>
    /// Fixes the final play time, shows at most one time achievement and then marks the game
    /// complete and the finale queued.
    /// </summary>
    public void EndGame()
    {
        // The (int) cast drops fractional seconds, so 16199.9 becomes 16199 seconds, which is
        // 4:29:59.
        CompletedTime = new TimeSpan(0, 0, (int)GameTime);

        // The brackets are checked from the shortest upward with <=, so only the tightest one
        // fires. Exactly 4:30:00 counts as under 4.5 hours. 17000 seconds (4:43:20) gets "under 5
        // hours". Over 7 hours gets no achievement.
        if (CompletedTime <= new TimeSpan(4, 30, 0))
        {
            // Under 4.5 hours.
            GameManager.Instance.HUD.AchievementPanel.GetComponent<AchievementPanelController>().DisplayAchievement("Completed game in under 4.5 hours");
        }
        else if (CompletedTime <= TimeSpan.FromHours(5))
        {
            // Under 5 hours.
            GameManager.Instance.HUD.AchievementPanel.GetComponent<AchievementPanelController>().DisplayAchievement("Completed game in under 5 hours");
        }
        else if (CompletedTime <= TimeSpan.FromHours(6))
        {
            // Under 6 hours.
            GameManager.Instance.HUD.AchievementPanel.GetComponent<AchievementPanelController>().DisplayAchievement("Completed game in under 6 hours");
        }
        else if (CompletedTime <= TimeSpan.FromHours(7))
        {
            // Under 7 hours.
            GameManager.Instance.HUD.AchievementPanel.GetComponent<AchievementPanelController>().DisplayAchievement("Completed game in under 7 hours");
        }

        // Runs whatever the play time, after the achievement check.
        IsGameComplete = true;
        IsFinaleQueued = true;
    }

        

    /// <summary>
    /// The dictionary indexer adds the key when it is missing, so a task number outside 1 to 32
    /// creates a new entry instead of failing. Values are meant to be TaskState constants.
    /// </summary>
    public void UpdateTaskState(int task, int taskState)
    { TaskData[task] = taskState; }

    /// <summary>
    /// Rebuilds the live scene reference from the saved path after a load.
    /// </summary>
    public void CreateActiveSceneReference()
    {
        // GameObject.Find treats a name containing '/' as a hierarchy path, and a leading '/'
        // starts it at a root object. It finds active objects only, and returns null when nothing
        // matches.
        ActiveScene = GameObject.Find(this.ActiveScenePath);

        // An embedded scene is replaced by its ParentScene, so ActiveScene ends up pointing at the
        // containing scene.
        if (this.ActiveScene != null && this.ActiveScene.GetComponent<HOScene>().TypeOfScene == HOScene.SceneType.Embed)
        { ActiveScene = this.ActiveScene.GetComponent<HOScene>().ParentScene; }
    }

    #endregion

    #region INVENTORY 

    /// <summary>
    /// The list is the working inventory. The 16-slot array is the copy that SaveInventory fills.
    /// </summary>
    public List<HUDController.InventoryItem> ItemsInInventory = new List<HUDController.InventoryItem>();
    public HUDController.InventoryItem[] ItemsInInventoryArray = new HUDController.InventoryItem[16];

    #endregion

    #region PUZZLE

    /// <summary>
    /// Sixteen slots and sixteen rotations, so one index describes one puzzle position.
    /// </summary>
    public int[] PyramidPuzzleSlots = new int[16];
    public int[] PyramidPuzzleRotations = new int[16];

    /// <summary>
    /// Starts true, while the other doorway puzzle placement flags start false.
    /// </summary>
    public bool IsDoorwayPuzzleCloudKeyPlaced = true;

    #endregion

    #region OCOINS

    /// <summary>
    /// Keyed by coin name. The constructor adds every key with false, and finding a coin is meant
    /// to flip its value rather than add a key.
    /// </summary>
    public Dictionary<string, bool> OCoins = new Dictionary<string, bool>();

    #endregion

    #region HINTS

    /// <summary>
    /// Keyed by hidden-object scene display names. The constructor seeds 23 scenes as false.
    /// </summary>
    public Dictionary<string, bool> HintUsedOnHOScene = new Dictionary<string, bool>();

    #endregion

    #region HIDDEN OBJECT GROUPS

    /// <summary>
    /// Maps a caller-chosen key to that scene's group array. It is written through
    /// SetHiddenObjectData and read through the Get and Has methods.
    /// </summary>
    public Dictionary<string, HiddenObjectGroupData[]> HiddenObjectData = new Dictionary<string, HiddenObjectGroupData[]>();

    /// <summary>
    /// One group in a hidden-object scene: the object it belongs to, its finder text and index,
    /// flags for collectible, inventory and collected, and its items.
    /// </summary>
    [Serializable]
    public class HiddenObjectGroupData
    {
        public string GameObjectName;
        public string FinderText;
        public int FinderIndex;
        public bool IsCollectible;
        public bool IsInventory;
        public bool IsCollected;

        public HiddenObjectItemData[] Items;
    }

    /// <summary>
    /// One findable object, with whether it has been found.
    /// </summary>
    [Serializable]
    public class HiddenObjectItemData
    {
        public string GameObjectName;
        public bool IsFound;
    }

    #endregion

    #region GUI
    /// <summary>
    /// Seeded with keys 1 to 32, each Unassigned. Values are TaskState constants.
    /// </summary>
    public Dictionary<int, int> TaskData = new Dictionary<int, int>();
    #endregion

    #region CUSTOM EXTENSIONS

    /// <summary>
    /// Serializers that honour OnSerializing call this before writing, so ActiveScenePath matches
    /// the current ActiveScene. When ActiveScene is null, the path from the previous save is left
    /// in place.
    /// </summary>
    [OnSerializing]
    internal void OnSerializingSetActiveScenePath(StreamingContext context)
    {
        if (ActiveScene != null)
        {
            // Starts with the scene's own name and prepends each ancestor in turn. A scene "Level"
            // under "Scenes" under "Root" yields "/Root/Scenes/Level".
            string path = "/" + ActiveScene.name;

            Transform current = ActiveScene.transform;

            // Stops at the root object, whose parent is null, so the finished path always begins
            // at the top of the hierarchy.
            while (current.parent != null)
            {
                current = current.parent;
                path = "/" + current.gameObject.name + path;
            }

            ActiveScenePath = path;
        }
    }

    /// <summary>
    /// Clears all 16 slots to None first, so slots left from a longer earlier inventory are not
    /// kept. It then copies the list in order. A list with more than 16 items makes the array
    /// indexer throw.
    /// </summary>
    public void SaveInventory()
    {
        // Reset previous values.
        for (int i = 0; i < ItemsInInventoryArray.Length; i++)
        { ItemsInInventoryArray[i] = HUDController.InventoryItem.None; }

        // Save current inventory.
        for (int i = 0; i < ItemsInInventory.Count; i++)
        { ItemsInInventoryArray[i] = ItemsInInventory[i]; }
    }

    /// <summary>
    /// Overwrites any group array already stored under the same key.
    /// </summary>
    public void SetHiddenObjectData(string key, HiddenObjectGroupData[] hiddenObjectGroupData)
    { HiddenObjectData[key] = hiddenObjectGroupData; }

    /// <summary>
    /// Returns null for an unknown key instead of throwing, so callers must check the result or
    /// call HasHiddenObjectData first.
    /// </summary>
    public HiddenObjectGroupData[] GetHiddenObjectData(string key)
    { if (HiddenObjectData.ContainsKey(key)) { return HiddenObjectData[key]; } else { return null; } }

    public bool HasHiddenObjectData(string key)
    { return HiddenObjectData.ContainsKey(key); }

    #endregion

    #region CONSTRUCTORS AND ENUMERATIONS

    /// <summary>
    /// Seeds TaskData with 32 Unassigned tasks, OCoins with 55 coin names and HintUsedOnHOScene
    /// with 23 scene names, all false. Because Add throws on a duplicate key, every name in these
    /// lists must be unique.
    /// </summary>
    public GameState()
    {
        // Add task states.
        for (int i = 1; i <= TASK_COUNT; i++)
        { this.TaskData.Add(i, TaskState.Unassigned); }

        // Create all OCoins.
        this.OCoins.Add("BathroomOCoin", false);
        this.OCoins.Add("EllysApartmentOCoin", false);
        this.OCoins.Add("EllysBedroomOCoin", false);
        this.OCoins.Add("OfficeOutsideOCoin", false);
        this.OCoins.Add("OfficeWindowOCoin", false);
        this.OCoins.Add("AlleyOCoin", false);
        this.OCoins.Add("HenrysOfficeBookshelfOCoin", false);
        this.OCoins.Add("CityMapOCoin", false);
        this.OCoins.Add("HenrysOfficeDeskOCoin", false);
        this.OCoins.Add("EllysSuiteOCoin", false);
        this.OCoins.Add("TrainStationFrontOCoin", false);
        this.OCoins.Add("TrainStationPlatformOCoin", false);
        this.OCoins.Add("TrainWindowsOCoin", false);
        this.OCoins.Add("TrainConductorOCoin", false);
        this.OCoins.Add("KitchenCartOCoin", false);
        this.OCoins.Add("GuardianSuiteOCoin", false);
        this.OCoins.Add("TrainHallwayOCoin", false);
        this.OCoins.Add("MainStreetOCoin", false);
        this.OCoins.Add("GeneralStoreFrontOCoin", false);
        this.OCoins.Add("SaloonOCoin", false);
        this.OCoins.Add("C3TrainStationFrontOCoin", false);
        this.OCoins.Add("C3TrainStationInteriorOCoin", false);
        this.OCoins.Add("StoreBackOCoin", false);
        this.OCoins.Add("ShootingRangeOCoin", false);
        this.OCoins.Add("HotelRoomOCoin", false);
        this.OCoins.Add("CampsiteOCoin", false);
        this.OCoins.Add("CaveOCoin", false);
        this.OCoins.Add("AtriumOCoin", false);
        this.OCoins.Add("UpperDeckHallwayOCoin", false);
        this.OCoins.Add("UpperDeckHallwaySuiteDoorOCoin", false);
        this.OCoins.Add("GuardianSuite4OCoin", false);
        this.OCoins.Add("PoolRoomOCoin", false);
        this.OCoins.Add("UpperDeckOCoin", false);
        this.OCoins.Add("LoungeOCoin", false);
        this.OCoins.Add("SmokingRoomOCoin", false);
        this.OCoins.Add("GizaPlateauOCoin", false);
        this.OCoins.Add("PyramidDoorwayOCoin", false);
        this.OCoins.Add("PyramidRoomOCoin", false);
        this.OCoins.Add("PyramidStairwayOCoin", false);
        this.OCoins.Add("SphinxEarOCoin", false);
        this.OCoins.Add("SphinxEntryOCoin", false);
        this.OCoins.Add("SphinxRoomOCoin", false);
        this.OCoins.Add("SphinxSideOCoin", false);
        this.OCoins.Add("TetheredAirshipOCoin", false);
        this.OCoins.Add("DesertOasisOCoin", false);
        this.OCoins.Add("UnderwaterGateOCoin", false);
        this.OCoins.Add("OasisEntryOCoin", false);
        this.OCoins.Add("OasisWaterOCoin", false);
        this.OCoins.Add("ArenaOCoin", false);
        this.OCoins.Add("UndergroundRoomFrontOCoin", false);
        this.OCoins.Add("DiscussionHallOCoin", false);
        this.OCoins.Add("CourtyardOCoin", false);
        this.OCoins.Add("CenterIslandOCoin", false);
        this.OCoins.Add("GardenOCoin", false);
        this.OCoins.Add("ProjectionRoomOCoin", false);

        #region HINT CHECK

        // Grouped by chapter, from the prologue scenes through the chapter 7 scenes.
        this.HintUsedOnHOScene.Add("Basement", false);
        this.HintUsedOnHOScene.Add("Bathroom Medicine Cabinet", false);
        this.HintUsedOnHOScene.Add("Dock", false);
        this.HintUsedOnHOScene.Add("Kitchen", false);
        this.HintUsedOnHOScene.Add("Henry's Office", false);
        this.HintUsedOnHOScene.Add("Restaurant", false);

        this.HintUsedOnHOScene.Add("Dining Cart", false);
        this.HintUsedOnHOScene.Add("Cargo Cart", false);
        this.HintUsedOnHOScene.Add("Ticket Booth", false);

        this.HintUsedOnHOScene.Add("General Store", false);
        this.HintUsedOnHOScene.Add("Wagon", false);
        this.HintUsedOnHOScene.Add("Tent", false);

        this.HintUsedOnHOScene.Add("Balcony", false);
        this.HintUsedOnHOScene.Add("Library", false);
        this.HintUsedOnHOScene.Add("Deck B", false);

        this.HintUsedOnHOScene.Add("Temple Front", false);
        this.HintUsedOnHOScene.Add("Sphinx Front", false);
        this.HintUsedOnHOScene.Add("Pyramid Entrance", false);
        this.HintUsedOnHOScene.Add("Airship", false);
        this.HintUsedOnHOScene.Add("Campsite", false);

        this.HintUsedOnHOScene.Add("Circular Statue", false);
        this.HintUsedOnHOScene.Add("Cliff", false);
        this.HintUsedOnHOScene.Add("Underground Room Back", false);
        
        #endregion
    }

    /// <summary>
    /// Plain int constants rather than an enum, so they can be stored directly as values in the
    /// Dictionary&lt;int, int&gt; TaskData.
    /// </summary>
    public static class TaskState
    {
        public const int Unassigned = 0;
        public const int Active = 1;
        public const int Complete = 2;
    }

    #endregion
}
