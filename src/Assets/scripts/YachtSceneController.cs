/*
 * Runs a five-dice Yacht game: die controllers call HoldDie and ReturnDie to fill or empty five
 * hold slots, and the score button calls StartScoring once all five are held. StartScoring
 * previews what each open region would earn; a region click then calls CalculateScoreByRegion and
 * SetScore. SetScore updates the total and starts the next round. Score holds 13 region results,
 * with -1 marking a region not yet used. When every region is filled, the story mode navigates to
 * the Hugh scene and the extras mode saves and refreshes the high-score board.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using Holoville.HOTween;

public class YachtSceneController : MonoBehaviour {

	/// <summary>
	/// Upper limit for IncrementRollCount and CanRollAgain; StartScoring also sets the counter to
	/// this value so that no further roll is allowed.
	/// </summary>
	private const int ROLL_COUNT = 3;
	/// <summary>
	/// The final total must be strictly greater than this to beat the game, so 242 is the lowest
	/// winning total. It is also the fixed score shown for the first board entry.
	/// </summary>
	private const int TARGET_SCORE = 241;

	public GameObject[] HoldDice;	
	public GameObject[] ScoreRegions;
	public GameObject TotalRegion;
	public GameObject[] Dice;
	public GameObject Hugh;

	public GameObject RollButtonController;
	public GameObject ScoreButton;
	public GameObject ScoreScript;
	
	public GameObject HughScore, DavidScore, JoshuaScore, JackScore, HaroldScore, EllyScore;
	
	public bool IsExtras;
	public GameObject BackgroundMusic;
	
	/// <summary>
	/// One slot per hold position; 0 means empty and 1 to 6 is a held face value, so IsHoldFilled
	/// is true only when no slot is 0.
	/// </summary>
	private int[] holdDiceValues = new int[5];
	private bool isScoring;
	private int rollCounter;
	/// <summary>
	/// Indexed by region id 0 to 12; Reset fills every entry with -1, and Score.All(s&gt;-1) is the
	/// end-of-game test.
	/// </summary>
	private int[] Score = new int[13];
	

	// Use this for initialization
	void Start () {
		

	}
	
	// Update is called once per frame
	void Update () {
		
		
	}
	
	/// <summary>
	/// The extras copy of the scene starts a fresh game each time it is enabled.
	/// </summary>
	void OnEnable() {
		if (IsExtras) {
			Navigate ();
		}
	}
	
	/// <summary>
	/// Plays the scene's music (named after the BackgroundMusic object), clears the whole card and
	/// refreshes the high-score board.
	/// </summary>
	private void Navigate() {
		if (BackgroundMusic != null) {
			GameManager.Instance.HUD.SoundEffects.PlayBackgroundMusic(BackgroundMusic.name);
		}
		
		Reset ();
		if (!IsExtras) {
			GameManager.Instance.HUD.IsSkipFillPaused = false;
		}
		
		UpdateHighScores();
	}
	
	/// <summary>
	/// Sorts six entries (five fixed scores plus the player's best) by score, places the top five
	/// at fixed heights and hides the sixth. LINQ ordering is stable, so on a tie the earlier list
	/// entry ranks higher. For example, a player best of 212 ties with the 212 entry, so the
	/// player's entry comes sixth and is hidden.
	/// </summary>
	private void UpdateHighScores() {
		List<KeyValuePair<int,GameObject>> scores = new List<KeyValuePair<int, GameObject>>();
		scores.Add (new KeyValuePair<int,GameObject>(TARGET_SCORE,HughScore));
		scores.Add (new KeyValuePair<int,GameObject>(240,DavidScore));
		scores.Add (new KeyValuePair<int,GameObject>(225,JoshuaScore));
		scores.Add (new KeyValuePair<int,GameObject>(222,JackScore));
		scores.Add (new KeyValuePair<int,GameObject>(212,HaroldScore));
		scores.Add (new KeyValuePair<int,GameObject>(GameManager.Instance.State.YachtHighScore,EllyScore));

		// Heights for ranks 1 to 5, top to bottom; ctr is the 1-based rank.
		int[] yPos = new int[]{55,26,-2,-31,-60};
		int ctr = 1;

		foreach (KeyValuePair<int,GameObject> pair in scores.OrderByDescending(i=>i.Key)) {
			if (ctr<=5) {
				Vector3 temp = pair.Value.transform.localPosition;
				temp.y = yPos[ctr - 1];
				pair.Value.transform.localPosition = temp;
				pair.Value.SetActive (true);
				// Only the player's entry has its digits set from the saved best. Example: 187
				// gives ones 7, tens 8 and hundreds 1.
				if (pair.Value.name.Equals("Elly")) {
					// Format high score
					int score = GameManager.Instance.State.YachtHighScore;
					int ones = score%10;
					int tens = score/10%10;
					int hundreds = score/100%10;

					pair.Value.transform.FindChild("Score Ones").GetComponent<tk2dSprite> ().SetSprite (ones.ToString ());
					pair.Value.transform.FindChild("Score Tens").GetComponent<tk2dSprite> ().SetSprite (tens.ToString ());
					pair.Value.transform.FindChild("Score Hundreds").GetComponent<tk2dSprite> ().SetSprite (hundreds.ToString ());
				}
				ctr++;
			} else {
				pair.Value.SetActive (false);
			}
		}
	}
	
	/// <summary>
	/// In an embedded scene, closes the embed panel once the parent scene's all-items reward is
	/// added.
	/// </summary>
	private void ItemAdded(HUDController.InventoryItem item) {
		if (this.gameObject.transform.parent.gameObject.GetComponent<HOScene>().TypeOfScene == HOScene.SceneType.Embed) {
			if(item == this.gameObject.transform.parent.gameObject.GetComponent<HOScene>().AllItemsFoundReward) {
				this.gameObject.transform.parent.FindChild("EmbedPanel").GetComponent<EmbedScenePanelController>().CloseEmbed();
			}
		}
	}
	
	private void HiddenObjectsFound() {
		
	}
	
	/// <summary>
	/// Marks the game beaten without adding to PuzzlesCompleted, then leaves for the Hugh scene.
	/// </summary>
	private void SkipPuzzle() {
		PuzzleCompleted(true);
		NavToHugh();
	}
	
	
	/// <summary>
	/// Assumes ScoreRegions has one entry for each of the 13 Score slots, because both share the
	/// index ctr. It ends with NextRound, which empties the hold and re-enables the buttons.
	/// </summary>
	private void Reset() {
		for(int ctr = 0;ctr<ScoreRegions.Length;ctr++) {
			ScoreRegions[ctr].GetComponent<YachtScoreRegionController>().ClearScore();
			Score[ctr] = -1;
		}
		
		for (int ctr = 0; ctr<Dice.Length;ctr++) {
			Dice[ctr].GetComponent<YachtDieController>().Reset ();
		}
		
		TotalRegion.GetComponent<YachtScoreTotalController>().ClearScore();
		
		NextRound();
	}
	
	/// <summary>
	/// Puts the die into the first empty slot and records the source die and slot index on the held
	/// die so that ReturnDie can undo it. If all five slots are taken, nothing is stored.
	/// </summary>
	public void HoldDie(YachtDieController source,int value,int spriteId) {
		for (int ctr = 0;ctr<holdDiceValues.Length;ctr++) {
			if(holdDiceValues[ctr] == 0) {
				holdDiceValues[ctr] = value;
				YachtHeldDieController heldDie = HoldDice[ctr].GetComponent<YachtHeldDieController>();
				heldDie.SourceDie = source;
				heldDie.index = ctr;
				HoldDice[ctr].GetComponent<tk2dSprite>().spriteId = spriteId;
				HoldDice[ctr].SetActive(true);
				break;
			}
		}
		
		// The score button brightens only when the fifth slot is filled; ReturnDie dims it again.
		if (IsHoldFilled) {
			HOTween.Kill(ScoreButton.GetComponent<tk2dSprite>());
			HOTween.To(ScoreButton.GetComponent<tk2dSprite>(),0.5f,new TweenParms().Prop("color",Color.white).Ease(EaseType.Linear));
		}
	}
	
	/// <summary>
	/// Empties the slot, hands the die back to its source, and greys the score button, since the
	/// hold can no longer be full.
	/// </summary>
	public void ReturnDie(YachtHeldDieController heldDie) {
		holdDiceValues[heldDie.index] = 0;
		heldDie.SourceDie.ReturnDie();
		heldDie.SourceDie = null;
		heldDie.gameObject.SetActive(false);
		
		HOTween.Kill(ScoreButton.GetComponent<tk2dSprite>());
		HOTween.To(ScoreButton.GetComponent<tk2dSprite>(),0.5f,new TweenParms().Prop("color",new Color(0.5f,0.5f,0.5f,1f)).Ease(EaseType.Linear));
	}
	
	/// <summary>
	/// Drops every held die's link to its source die; StartScoring calls this before showing
	/// scores.
	/// </summary>
	public void LockHeldDice() {
		for(int ctr = 0;ctr<HoldDice.Length;ctr++) {
			HoldDice[ctr].GetComponent<YachtHeldDieController>().SourceDie = null;
		}
	}
	
	/// <summary>
	/// Scores the five held values for region 0 to 12; a region whose pattern is absent scores 0.
	/// Regions 0 to 5 count one face (region r pays r+1 per matching die), 6 is the plain sum, 7
	/// and 8 need at least three or four alike, 9 is a full house, 10 and 11 are straights, and 12
	/// is five alike.
	/// </summary>
	public int CalculateScoreByRegion(int region) {
		int score = 0;
		switch(region) {
		case 0:
			score = 1*holdDiceValues.Count(d=>d == 1);
			break;
		case 1:
			score = 2*holdDiceValues.Count(d=>d == 2);
			break;
		case 2:
			score = 3*holdDiceValues.Count(d=>d == 3);
			break;
		case 3:
			score = 4*holdDiceValues.Count(d=>d == 4);
			break;
		case 4:
			score = 5*holdDiceValues.Count(d=>d == 5);
			break;
		case 5:
			score = 6*holdDiceValues.Count(d=>d == 6);
			break;
		case 6:
			score = holdDiceValues.Sum();
			break;
		case 7:
			// Example: 4,4,4,2,6 has three 4s, so it scores the sum, 20.
			bool hasThreeOfAKind = false;
			for(int ctr = 1;ctr < 7;ctr++) {
				if (holdDiceValues.Count(d=>d == ctr) >= 3) {
					hasThreeOfAKind = true;
					break;
				}
			}
			if (hasThreeOfAKind) {
				score = holdDiceValues.Sum();
			}
			break;
		case 8:
			bool hasFourOfAKind = false;
			for(int ctr = 1;ctr < 7;ctr++) {
				if (holdDiceValues.Count(d=>d == ctr) >= 4) {
					hasFourOfAKind = true;
					break;
				}
			}
			if (hasFourOfAKind) {
				score = holdDiceValues.Sum();
			}
			break;
		case 9:
			// Requires exactly three of one face and exactly two of another, so five alike never
			// counts. Example: 2,2,3,3,3 scores 25.
			bool threeOfAKind = false, twoOfAKind = false;
			for(int ctr = 1;ctr < 7;ctr++) {
				if(holdDiceValues.Count(d=>d == ctr) == 3) {
					threeOfAKind = true;
				}
				if(holdDiceValues.Count(d=>d == ctr) == 2) {
					twoOfAKind = true;
				}
			}
			if(twoOfAKind && threeOfAKind) {
				score = 25;
			}
			break;
		case 10:
			// ctr1 counts steps of exactly 1 between distinct sorted values, and three steps means
			// a run of four. Example: 1,2,3,4,6 gives steps at 2, 3 and 4, so it scores 30. The
			// first die never counts, because previous starts at -1.
			int previous = -1, ctr1 = 0;
			bool isSmallStraight = false;
			foreach(int i in holdDiceValues.OrderBy (d=>d)) {
				// A repeated value is skipped without breaking the run, so 2,3,3,4,5 is still a
				// straight.
				if (i > previous) {
					if(i - previous == 1) {
						ctr1++;
						if (ctr1 >= 3) {
							isSmallStraight = true;
							break;
						}
					}
					else {
						ctr1 = 0;
					}
				}
				previous = i;
			}
			if (isSmallStraight) {
				score = 30;
			}
			break;
		case 11:
			// Same walk as region 10 but needs four steps, that is all five dice in a run such as
			// 2,3,4,5,6.
			int previous2 = -1, ctr2 = 0;
			bool isLargeStraight = false;
			foreach(int i in holdDiceValues.OrderBy (d=>d)) {
				if (i > previous2) {
					if(i - previous2 == 1) {
						ctr2++;
						if (ctr2 >= 4) {
							isLargeStraight = true;
							break;
						}
					}
					else {
						ctr2 = 0;
					}
				}
				previous2 = i;
			}
			if (isLargeStraight) {
				score = 40;
			}
			break;
		case 12:
			// Tries each face 1 to 6 and stops when all five dice match it.
			bool isYacht = false;
			for(int ctr = 1;ctr < 7;ctr++) {
				isYacht = holdDiceValues.All(d=>d == ctr);
				if(isYacht) {
					break;
				}
			}
			
			if (isYacht) {
				score = 50;
			}
			break;
		}
		return score;
	}
	
	/// <summary>
	/// The order matters: UpdateTotal may end the game first, and NextRound then re-enables the
	/// buttons only if regions remain open.
	/// </summary>
	public void SetScore(int region,int value) {
		Score[region] = value;
		UpdateTotal();
		NextRound();
	}

	/// <summary>
	/// Marks the game beaten; PuzzlesCompleted rises only when the game was not skipped. None of
	/// this happens in extras.
	/// </summary>
	void PuzzleCompleted(bool bSkipped) {
		if(!IsExtras) {
			GameManager.Instance.HUD.HidePuzzleInstructions();
			GameManager.Instance.HUD.SoundEffects.PlayUISound("MiniGameComplete");
			GameManager.Instance.State.IsYachtGameBeaten = true;
			// If we skip, don't count it
			if(!bSkipped) {
				GameManager.Instance.State.PuzzlesCompleted++;
			}
		}
	}
	
	/// <summary>
	/// Fades to the Hugh scene; an embedded destination also gets the mouse position as the
	/// transition origin.
	/// </summary>
	private void NavToHugh() {
		HOScene hughScene = Hugh.GetComponent<HOScene>();
		
		NavigationContext navContext = new NavigationContext();
		switch (hughScene.TypeOfScene) {
			case HOScene.SceneType.Fill:
				break;
			case HOScene.SceneType.Embed:
				navContext.Origin = GameManager.Instance.HUD.GetMousePositionAsScreenPosition();
				break; 
		}
		
		navContext.DestinationScene = hughScene; 
		navContext.TransitionType = NavigationContext.NavigationTransition.FadeToBlack;
		GameManager.Instance.BeginNavigation(navContext);
		
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
	}

	/// <summary>
	/// Raises the saved best and decides whether to show one achievement. This runs before
	/// PuzzleCompleted sets IsYachtGameBeaten, so a first winning story game still counts here.
	/// </summary>
	void UpdateBestYachtScore (int score) {
		if(score > GameManager.Instance.State.YachtHighScore || (!IsExtras && !GameManager.Instance.State.IsYachtGameBeaten && score > TARGET_SCORE)) {
			int oldHighScore = GameManager.Instance.State.YachtHighScore;
			GameManager.Instance.State.YachtHighScore = Mathf.Max(GameManager.Instance.State.YachtHighScore,score);
			// An achievement is shown when this is the first win above the target or the best
			// crosses 180, 210, 250 or 260. Example: an old best of 200 and a new one of 255
			// crosses both 210 and 250.
			bool shouldDisplayAchievement = (!IsExtras && !GameManager.Instance.State.IsYachtGameBeaten && score > TARGET_SCORE);
			shouldDisplayAchievement |= oldHighScore < 180 && GameManager.Instance.State.YachtHighScore >= 180;
			shouldDisplayAchievement |= oldHighScore < 210 && GameManager.Instance.State.YachtHighScore >= 210;
			shouldDisplayAchievement |= oldHighScore < 250 && GameManager.Instance.State.YachtHighScore >= 250;
			shouldDisplayAchievement |= oldHighScore < 260 && GameManager.Instance.State.YachtHighScore >= 260;

			// Only display the highest achievement you earn in a game
			if (shouldDisplayAchievement) {
				// The chains below test the new best from high to low, so the 255 example shows
				// only the 250 message. In extras, a message is shown only after the story game
				// has been beaten.
				if(IsExtras) {
					if(GameManager.Instance.State.IsYachtGameBeaten) {
						if(GameManager.Instance.State.YachtHighScore>=260) {
							GameObject.Find("AchievementPanel").GetComponent<AchievementPanelController>().DisplayAchievement("Scored 260 or more in Yacht");
						} else if(GameManager.Instance.State.YachtHighScore>=250) {
							GameObject.Find("AchievementPanel").GetComponent<AchievementPanelController>().DisplayAchievement("Scored 250 or more in Yacht");
						} else if(GameManager.Instance.State.YachtHighScore>=210) {
							GameObject.Find("AchievementPanel").GetComponent<AchievementPanelController>().DisplayAchievement("Scored 210 or more in Yacht");
						} else if(GameManager.Instance.State.YachtHighScore>=180) {
							GameObject.Find("AchievementPanel").GetComponent<AchievementPanelController>().DisplayAchievement("Scored 180 or more in Yacht");
						}
					}
				} else {
					if(GameManager.Instance.State.YachtHighScore>=260) {
						GameManager.Instance.HUD.AchievementPanel.GetComponent<AchievementPanelController>().DisplayAchievement("Scored 260 or more in Yacht");
					} else if(GameManager.Instance.State.YachtHighScore>=250) {
						GameManager.Instance.HUD.AchievementPanel.GetComponent<AchievementPanelController>().DisplayAchievement("Scored 250 or more in Yacht");
					} else if(GameManager.Instance.State.YachtHighScore>=210) {
						GameManager.Instance.HUD.AchievementPanel.GetComponent<AchievementPanelController>().DisplayAchievement("Scored 210 or more in Yacht");
					} else if(GameManager.Instance.State.YachtHighScore>=180) {
						GameManager.Instance.HUD.AchievementPanel.GetComponent<AchievementPanelController>().DisplayAchievement("Scored 180 or more in Yacht");
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Adds up the filled regions, ignoring -1 entries.
	/// </summary>
	private void UpdateTotal() {
		int sum = Score.Where(s=>s>-1).Sum();
		int topSum = 0;
		// Add bonus points if top section scoring reaches 63
		for(int ctr = 0;ctr<6;ctr++) {
			if(Score[ctr] > -1) {
				topSum += Score[ctr];
			}
		}
		
		// Example: three of each face in regions 0 to 5 gives 3+6+9+12+15+18 = 63, which adds the
		// 35 bonus.
		if(topSum>=63) {
			sum+=35;
		}
		
		TotalRegion.GetComponent<YachtScoreTotalController>().UpdateScore(sum);
		
		// The game ends once all 13 regions hold a score.
		if(Score.All(s=>s>-1)) {
			UpdateBestYachtScore(sum);
			if(!IsExtras) {
				if(sum>TARGET_SCORE) {
					PuzzleCompleted(false);
				}
				NavToHugh ();
			} else {
				GameManager.Instance.SaveGame();
				UpdateHighScores();
				RollButtonController.GetComponent<YachtRollButtonController>().enabled = false;
				ScoreScript.GetComponent<YachtScoreButtonController>().enabled = false;
			}
		}
	}
	
	public int RollCounter {
		get {
			return rollCounter;
		}
		set {
			this.rollCounter = value;
		}
	}
	
	/// <summary>
	/// True only when all five hold slots are non-zero; the score button checks this before
	/// StartScoring.
	/// </summary>
	public bool IsHoldFilled {
		get {
			return holdDiceValues.All(d=>d>0);
		}
	}
	
	public bool CanRollAgain() {
		return rollCounter < ROLL_COUNT;
	}
	
	/// <summary>
	/// Counts a roll and returns whether it was allowed. Example: the third roll takes the counter
	/// from 2 to 3 and returns true; a fourth gives 4 and returns false.
	/// </summary>
	public bool IncrementRollCount() {
		rollCounter++;
		return rollCounter <= ROLL_COUNT;
	}
	
	/// <summary>
	/// Enters scoring mode: region controllers accept hover and click only while IsScoring is true.
	/// </summary>
	public void StartScoring() {
		isScoring = true;
		rollCounter = ROLL_COUNT;
		HOTween.Kill (RollButtonController.GetComponent<YachtRollButtonController>().RollButton.GetComponent<tk2dSprite> ());
		HOTween.To (RollButtonController.GetComponent<YachtRollButtonController>().RollButton.GetComponent<tk2dSprite> (), 0.5f, new TweenParms ().Prop ("color", new Color (0.5f, 0.5f, 0.5f, 1f)).Ease (EaseType.Linear));
		
		LockHeldDice();
		
		// Shows possible scores only for open regions, so filled regions keep their written value.
		for(int ctr = 0;ctr < ScoreRegions.Length; ctr++) {
			if (GetScoreByRegion(ctr) == -1) {
				int score = CalculateScoreByRegion(ctr);
				ScoreRegions[ctr].GetComponent<YachtScoreRegionController>().DisplayPossibleScore(score);
			}
		}
	}
	
	public bool IsScoring {
		get {
			return isScoring;
		}
		set {
			isScoring = value;
		}
	}
	
	/// <summary>
	/// Empties the hold, unlocks every die, and clears the scoring state and roll count. It also
	/// hides any previews left on open regions.
	/// </summary>
	public void NextRound() {
		for(int ctr = 0;ctr<holdDiceValues.Length;ctr++) {
			holdDiceValues[ctr] = 0;
			HoldDice[ctr].SetActive(false);
		}
		
		for (int ctr = 0;ctr<Dice.Length;ctr++) {
			Dice[ctr].GetComponent<YachtDieController>().IsLocked = false;
		}
		
		isScoring = false;
		rollCounter = 0;
		
		for(int ctr = 0;ctr < ScoreRegions.Length; ctr++) {
			if (GetScoreByRegion(ctr) == -1) {
				ScoreRegions[ctr].GetComponent<YachtScoreRegionController>().HidePossibleScore();
			}
		}
		
		// Re-enables and brightens the roll and score buttons only while a region is still open;
		// the score button is then greyed until the hold fills.
		if (!Score.All(s=>s>-1)) {
			ScoreScript.GetComponent<YachtScoreButtonController>().enabled = true;
			RollButtonController.GetComponent<YachtRollButtonController>().enabled = true;
			HOTween.Kill (RollButtonController.GetComponent<YachtRollButtonController>().RollButton.GetComponent<tk2dSprite> ());
			HOTween.To (RollButtonController.GetComponent<YachtRollButtonController>().RollButton.GetComponent<tk2dSprite> (), 0.5f, new TweenParms ().Prop ("color", Color.white).Ease (EaseType.Linear));
		}
		HOTween.Kill(ScoreButton.GetComponent<tk2dSprite>());
		HOTween.To(ScoreButton.GetComponent<tk2dSprite>(),0.5f,new TweenParms().Prop("color",new Color(0.5f,0.5f,0.5f,1f)).Ease(EaseType.Linear));
	}
	
	public int GetScoreByRegion(int region) {
		return Score[region];
	}
}
