/*
 * Runs an eight-step tutorial whose panels fade in and out, with completion flags kept in
 * GameManager's GameState. Each RunTutorialN first checks its step's Complete flag. Steps 2 to 8
 * also require IsTutorialActive, which RunTutorial1 turns on. Each step then blocks HUD input and
 * fades its panel in. UpdateTutorialState ends the tutorial and fades this panel out once all
 * eight flags are set, while SkipTutorial sets them all at once. The three navigation objects are
 * re-enabled by step 7 or by skipping.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;

public class TutorialPanelController : MonoBehaviour {
	public GameObject Step1;
	public GameObject Step2;
	public GameObject Step3;
	public GameObject Step4;
	public GameObject Step5;
	public GameObject Step6;
	public GameObject Step7;
	public GameObject Step8;
	
	public GameObject Skip;
	
	public GameObject Bathroom;
	public GameObject BasementDoor;
	public GameObject BasementWindow;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	// Enable this panel, fade it into visibility
	void FadeInTutorialStep(GameObject tutorialStep) {
		// An object without a UIPanel is neither activated nor faded.
		UIPanel panel = tutorialStep.GetComponent<UIPanel>();
		if(panel != null) {					
			// Alpha is zeroed before activation so the panel never shows at full opacity before
			// the one-second tween to 1 begins.
			panel.alpha = 0;
			tutorialStep.SetActive(true);
			HOTween.To(panel, 1f, new TweenParms().Prop("alpha", 1f));
		}
	}
	
	static public void FadeOutTutorialStep(GameObject tutorialStep) {
		UIPanel panel = tutorialStep.GetComponent<UIPanel>();
		if(panel != null) {					
			// Deactivation waits for the tween's OnComplete so the panel stays visible while it
			// fades; because the method is static, it can also be called for step objects from
			// other classes.
			HOTween.To(panel, 1f, new TweenParms().Prop("alpha", 0f).
			                   OnComplete(()=>{ tutorialStep.SetActive(false); }));
		}
	}
	
	
	public void SkipTutorial() {
		// Disable tutorial for the game
		GameManager.Instance.State.IsTutorialActive = false;
		
		// Disable tutorial for each step
		GameManager.Instance.State.IsTutorialStep1Complete = true;
		// Marking every step complete keeps RunTutorial1 and the later steps from showing again,
		// even if IsTutorialActive is later set back to true.
		GameManager.Instance.State.IsTutorialStep2Complete = true;
		GameManager.Instance.State.IsTutorialStep3Complete = true;
		GameManager.Instance.State.IsTutorialStep4Complete = true;
		GameManager.Instance.State.IsTutorialStep5Complete = true;
		GameManager.Instance.State.IsTutorialStep6Complete = true;
		GameManager.Instance.State.IsTutorialStep7Complete = true;
		GameManager.Instance.State.IsTutorialStep8Complete = true;
		
		// Make sure navigation is enabled
		Debug.Log("Tutorial: Enabling navigation");
		// Skipping bypasses RunTutorial7, which is the other place these navigation objects are
		// switched back on.
		Bathroom.SetActive(true);
		BasementWindow.SetActive(true);
		BasementDoor.SetActive(true);
		
		// Hide this tutorial
		FadeOutTutorialStep(gameObject);
	}
	
	public void UpdateTutorialState() {
		// If they've completed all the steps, end tutorial
		if (GameManager.Instance.State.IsTutorialStep1Complete &&
			GameManager.Instance.State.IsTutorialStep2Complete &&
		   	GameManager.Instance.State.IsTutorialStep3Complete &&
		   	GameManager.Instance.State.IsTutorialStep4Complete &&
		   	GameManager.Instance.State.IsTutorialStep5Complete &&
		   	GameManager.Instance.State.IsTutorialStep6Complete &&
		   	GameManager.Instance.State.IsTutorialStep7Complete &&
		   	GameManager.Instance.State.IsTutorialStep8Complete) {
			
			GameManager.Instance.State.IsTutorialActive = false;
			// Fades out this controller's own object, not only the current step.
			FadeOutTutorialStep(gameObject);
		}
	}
		
	public void RunTutorial1() {
		// Only run this tutorial once
		if(GameManager.Instance.State.IsTutorialStep1Complete == false) {
			GameManager.Instance.HUD.AllowInput();
			
			GameManager.Instance.HUD.BlockInput();
	
			GameManager.Instance.State.IsTutorialActive = true;
			
			// Fade in this tutorial step
			FadeInTutorialStep(Step1);
		}
	}
	
	public void RunTutorial2() {
		if(GameManager.Instance.State.IsTutorialActive && GameManager.Instance.State.IsTutorialStep2Complete == false) {
			UpdateTutorialState();
		
			GameManager.Instance.HUD.BlockInput();			
			FadeInTutorialStep(Step2);
		}
	}
	
	public void RunTutorial3() {
		if(GameManager.Instance.State.IsTutorialActive && GameManager.Instance.State.IsTutorialStep3Complete == false) {
			UpdateTutorialState();
			
			GameManager.Instance.HUD.BlockInput();			
			
			// Get location of hook from center panel
			for(int i = 0; i < 12; i++) {
				// Checks the first 12 finder labels, so FinderLabel needs at least 12 entries.
				// Step 3 is positioned at the label whose text is "hook"; if no label matches,
				// step 3 is shown without being repositioned.
				if(GameManager.Instance.HUD.CenterPanel.FinderLabel[i].text == "hook") {
					Step3.GetComponent<TutorialStep3Controller>().SetHookTextPosition(GameManager.Instance.HUD.CenterPanel.FinderLabel[i].gameObject.transform.localPosition);
					break;
				}
			}
			
			FadeInTutorialStep(Step3);
		}
	}
	
	public void RunTutorial4() {
		if(GameManager.Instance.State.IsTutorialActive && GameManager.Instance.State.IsTutorialStep4Complete == false) {
			UpdateTutorialState();
			
			GameManager.Instance.HUD.BlockInput();			
			
			FadeInTutorialStep(Step4);
		}
	}
	
	public void RunTutorial5() {
		if(GameManager.Instance.State.IsTutorialActive && GameManager.Instance.State.IsTutorialStep5Complete == false) {
			// Steps 5 to 8 don't call UpdateTutorialState before showing their panel.
			GameManager.Instance.HUD.BlockInput();			
			
			FadeInTutorialStep(Step5);
		}
	}

	public void RunTutorial6() {
		if(GameManager.Instance.State.IsTutorialActive && GameManager.Instance.State.IsTutorialStep6Complete == false) {
			GameManager.Instance.HUD.BlockInput();			
			
			FadeInTutorialStep(Step6);
		}
	}
	
	public void RunTutorial7() {
		if(GameManager.Instance.State.IsTutorialActive && GameManager.Instance.State.IsTutorialStep7Complete == false) {
			GameManager.Instance.HUD.BlockInput();			
			
			FadeInTutorialStep(Step7);
			
			// Re-enable navigation
			Bathroom.SetActive(true);
			BasementWindow.SetActive(true);
			BasementDoor.SetActive(true);
			
		}
	}
		
	public void RunTutorial8() {
		if(GameManager.Instance.State.IsTutorialActive && GameManager.Instance.State.IsTutorialStep8Complete == false) {
			GameManager.Instance.HUD.BlockInput();			
			
			FadeInTutorialStep(Step8);
		}
	}
}
