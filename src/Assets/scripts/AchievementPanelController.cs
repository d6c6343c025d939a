/*
 * Queues achievement and coin notices and shows them one at a time on a panel that slides in,
 * holds, and slides out. The two Display methods only enqueue; Update takes the next entry when
 * readyToPlay is set, fills the sprite and labels, makes the panel visible and plays one shared,
 * reusable tween sequence. When that sequence finishes, its completion callback rewinds it, hides
 * the panel and sets readyToPlay again, so the next queued entry starts on a later frame.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Holoville.HOTween;
using Holoville.HOTween.Core;

public class AchievementPanelController : MonoBehaviour {
	public UILabel TitleLabel;
	public UILabel DescriptionLabel;
	
	private SequenceParms sequenceParms;
	private Sequence animationSequence;
	private Queue<AchievementInfo> achievementQueue = new Queue<AchievementInfo>();
	/// <summary>
	/// Lets only one notice animate at a time: Update clears it when a notice starts and
	/// AchievementAnimationComplete sets it again.
	/// </summary>
	private bool readyToPlay = true;
	
	private struct AchievementInfo {
		public bool forOCoin;
		public string title;
		public string description;
	} 
	
	// Use this for initialization
	void Start () {
		InitializeAchievementTween();
		GetComponent<UIPanel>().alpha = 0;
	}
	
	void InitializeAchievementTween() {
		sequenceParms = new SequenceParms();
        // AutoKill is off so the same sequence survives completion and can be rewound and replayed
        // for every queued notice.
        sequenceParms.AutoKill(false);
        sequenceParms.OnComplete(new TweenDelegate.TweenCallback(AchievementAnimationComplete));
		
		animationSequence = new Sequence(sequenceParms);
		
		// Relative slide distance on x, 525 here and 1.3 on the title screen scene; the first
		// tween moves left by this amount and the last moves right by it, so the panel ends where
		// it started.
		float destinationX = 525;
		if("TitleScreenScene".Equals(Application.loadedLevelName)) {
			destinationX = 1.3f;
		}
		
		TweenParms parms = new TweenParms();
		parms.Prop("localPosition", new Vector3(destinationX * -1, 0, 0), true);
		
		TweenParms parms2 = new TweenParms();
		parms2.Prop("localPosition", new Vector3(destinationX, 0, 0), true);
		
		float tweenTime = .5f;
		animationSequence.Append(HOTween.To(gameObject.transform, tweenTime, parms));
		// Holds the panel still for three seconds between sliding in and sliding out.
		animationSequence.AppendInterval(3);
		animationSequence.Append(HOTween.To(gameObject.transform, tweenTime, parms2));
	}
	
	// Update is called once per frame
	void Update () {
		if(readyToPlay && achievementQueue.Count > 0) {
			// We can show an item
			readyToPlay = false;
			AchievementInfo info = achievementQueue.Dequeue();
			
			// Fill in the teplate with the info we've received
			GetComponentInChildren<UISprite>().spriteName = info.forOCoin ? "AchievementPanel" : "AchievementPanel2";
			DescriptionLabel.text = info.description;
			
			if(info.forOCoin) {
				TitleLabel.transform.localPosition = new Vector3(0, 20, 0);
				DescriptionLabel.transform.localPosition = new Vector3(0, -20, 0);
				DescriptionLabel.spacingY = 5;
				TitleLabel.text = info.title;
			} else {
				TitleLabel.text = string.Empty;
				// Plain achievement text sits at y -12 when it is a single line and at -20 when it
				// contains a newline, e.g. "A\nB" goes to -20.
				DescriptionLabel.transform.localPosition = new Vector3(0, (info.description.IndexOfAny(new char[]{'\n'}) == -1) ? -12 : -20, 0);
				DescriptionLabel.spacingY = 0;
			}
			
			// Show the panel
			GetComponent<UIPanel>().alpha = 1;
			
			animationSequence.Play();
			if("TitleScreenScene".Equals(Application.loadedLevelName)) {
				GameObject.Find("SoundEffects").GetComponent<SoundEffectsController>().Play("AchievementEarned");
			} else {
				GameManager.Instance.HUD.SoundEffects.PlayUISound("AchievementEarned");
			}
		}
	}
	
	public void DisplayAchievement(string description) {
		
		AchievementInfo info = new AchievementInfo();
		info.forOCoin = false;
		info.title = string.Empty;
		info.description = description;
		
		achievementQueue.Enqueue(info);
	}
	
	public void DisplayOCoin(string title, string description, string descriptionLine2) {
		AchievementInfo info = new AchievementInfo();
		info.forOCoin = true;
		info.title = title;
		// The two parts are joined with a newline into one description label text.
		info.description = description + "\n" + descriptionLine2;
		
		achievementQueue.Enqueue(info);
	}
	
	void AchievementAnimationComplete() {
		// Rewinding returns the panel to its starting position, so the next Play slides in from
		// the same place.
		animationSequence.Rewind();
		readyToPlay = true;
		GetComponent<UIPanel>().alpha = 0;
	}
}
