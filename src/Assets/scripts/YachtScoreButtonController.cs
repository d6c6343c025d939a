/*
 * Handles the click on the score button: while enabled, it starts scoring on the sibling
 * "Background" scene controller if all five dice are held, and otherwise queues a reminder line.
 */
using UnityEngine;

public class YachtScoreButtonController : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// The hand cursor shows only while the component is enabled, so the button looks inactive
	/// after the game ends.
	/// </summary>
	void OnMouseEnter () {
		if(this.enabled) {
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Hand);
		}
	}
	
	void OnMouseExit () {
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
	}
	
	void OnMouseUpAsButton() {
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
		if(this.enabled) {
			// A full hold starts scoring. Otherwise the reminder goes to the title screen's dialog
			// in extras and to the HUD dialog in the story game.
			if (this.gameObject.transform.parent.FindChild("Background").gameObject.GetComponent<YachtSceneController>().IsHoldFilled) {
				this.gameObject.transform.parent.FindChild("Background").gameObject.GetComponent<YachtSceneController>().StartScoring();
			}
			else if (this.gameObject.transform.parent.FindChild("Background").gameObject.GetComponent<YachtSceneController>().IsExtras) {
                GameObject.Find("TitleScreenCamera").GetComponent<TitleScreenDialogController>().QueueDialog("I need to hold all 5 dice before I can score.");
			}
			else {
				GameManager.Instance.HUD.QueueDialog("I need to hold all 5 dice before I can score.");
			}
		}
	}
}
