/*
 * The roll button for the Yacht game. A click asks YachtSceneController whether a roll is allowed,
 * rolls each unlocked die, and fades the button to grey when no further roll is allowed. IsExtras
 * switches sounds and dialogs from the in-game HUD to objects found by name in the title screen.
 */
using UnityEngine;
using Holoville.HOTween;

public class YachtRollButtonController : MonoBehaviour {

	public GameObject[] Dice;
	public GameObject RollButton;
	
	private YachtSceneController sceneController;
	
	// Use this for initialization
	void Start () {
		sceneController = this.gameObject.transform.parent.FindChild("Background").gameObject.GetComponent<YachtSceneController>();
	}
	
	void OnMouseEnter() {
		if(enabled) {
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Hand);
		}
	}
	
	void OnMouseExit() {
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
	}
	
	void OnMouseUpAsButton() {
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
		if(enabled) {
			bool canRoll = sceneController.IncrementRollCount();
			
			if(canRoll) {
				for(int i=0; i < Dice.Length; i++) {
					// Locked (held) dice keep their value. The roll sound plays once for each die
					// that rolls.
					if(!Dice[i].GetComponent<YachtDieController>().IsLocked) {
						if(!sceneController.IsExtras) {
							GameManager.Instance.HUD.SoundEffects.Play("Yacht_RollDice");
						} else {
							GameObject.Find("SoundEffects").GetComponent<SoundEffectsController>().Play("Yacht_RollDice");
						}
						Dice[i].GetComponent<YachtDieController>().Roll();
					}
				}
				
				//check CanRollAgain
				bool canRollAgain = sceneController.CanRollAgain();
				// Killing tweens on the sprite first stops an earlier tween from fighting the fade
				// to grey, which takes 0.5 s.
				if(!canRollAgain) {
					//kill any conflicting elements
					HOTween.Kill(RollButton.GetComponent<tk2dSprite>());
					
					//disable the button by changing it's opacity
					HOTween.To(RollButton.GetComponent<tk2dSprite>(), 0.5f, new TweenParms().Prop("color", new Color(0.5f,0.5f,0.5f,1.0f)).Ease(EaseType.Linear));
				}
			} else {
				// IncrementRollCount returned false, so the player must score before rolling
				// again.
				if(sceneController.IsExtras) {
					GameObject.Find("TitleScreenCamera").GetComponent<TitleScreenDialogController>().QueueDialog("I need to score before I can roll the dice again.");
				} else {
					GameManager.Instance.HUD.QueueDialog("I need to score before I can roll the dice again.");
				} //end if
			} //end if
			
		} //end if
	}
}
