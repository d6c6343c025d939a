/*
 * Controls one score box on the card. While the scene is scoring and the region is unscored, it
 * highlights on hover and commits the region's score on click. It also shows a pulsing preview and
 * clears its digits on reset.
 */
using UnityEngine;
using Holoville.HOTween;

public class YachtScoreRegionController : MonoBehaviour {

	public int RegionId;
	public GameObject Highlight;
	public GameObject Tens;
	public GameObject Ones;
	
	private YachtSceneController sceneController;
	
	// Use this for initialization
	void Start () {
		// Assumes the scene controller sits on a sibling named "Background".
		sceneController = this.gameObject.transform.parent.FindChild("Background").gameObject.GetComponent<YachtSceneController>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnMouseEnter () {
		// Hover only reacts while scoring and for regions still marked -1 by the scene controller.
		if(sceneController.IsScoring && sceneController.GetScoreByRegion(RegionId) == -1) {
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Point);
			Highlight.GetComponent<tk2dSprite>().color = Color.white;
		}
	}
	
	void OnMouseExit () {
		if(sceneController.IsScoring && sceneController.GetScoreByRegion(RegionId) == -1) {
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
			Highlight.GetComponent<tk2dSprite>().color = Color.clear;
		}
	}
	
	/// <summary>
	/// Splits the value into two digits; 50 is the highest region score, so two are enough.
	/// Example: 25 gives tens 2 and ones 5. A zero tens digit is hidden, so 8 shows as a single
	/// digit.
	/// </summary>
	public void DisplayPossibleScore(int score) {
		int tens = Mathf.FloorToInt(score / 10);
		int ones = score % 10;
		
		if(tens>0) {
			Tens.GetComponent<YachtScoreTextController>().UpdateValue(tens);
			Tens.GetComponent<tk2dClippedSprite>().color = new Color(1f,1f,1f,0.25f);
			HOTween.Kill(Tens.GetComponent<tk2dClippedSprite>());
			// Loops forever, fading between 0.25 and 0.75 alpha, until HidePossibleScore or a
			// click kills it.
			HOTween.To(Tens.GetComponent<tk2dClippedSprite>(),1f,new TweenParms().Prop("color",new Color(1f,1f,1f,0.75f)).Ease(EaseType.Linear).Loops(-1,LoopType.Yoyo));
		} else {
			Tens.GetComponent<tk2dClippedSprite>().color = Color.clear;
		}
		
		Ones.GetComponent<tk2dClippedSprite>().color = new Color(1f,1f,1f,0.25f);
		Ones.GetComponent<YachtScoreTextController>().UpdateValue(ones);
		HOTween.Kill(Ones.GetComponent<tk2dClippedSprite>());
		HOTween.To(Ones.GetComponent<tk2dClippedSprite>(),1f,new TweenParms().Prop("color",new Color(1f,1f,1f,0.75f)).Ease(EaseType.Linear).Loops(-1,LoopType.Yoyo));
	}
	
	public void HidePossibleScore() {
		HOTween.Kill(Tens.GetComponent<tk2dClippedSprite>());
		HOTween.Kill(Ones.GetComponent<tk2dClippedSprite>());
		Tens.GetComponent<tk2dClippedSprite>().color = Color.clear;
		Ones.GetComponent<tk2dClippedSprite>().color = Color.clear;
	}
	
	void OnMouseUpAsButton() {
		Debug.Log ("Region " + RegionId + " clicked. IsScoring: " + sceneController.IsScoring + " GetScoreByRegion: " + sceneController.GetScoreByRegion(RegionId));
		// Only an unscored region can be written, so a second click on a scored region does
		// nothing.
		if(sceneController.IsScoring && sceneController.GetScoreByRegion(RegionId) == -1) {
            if (!sceneController.IsExtras){
                GameManager.Instance.HUD.SoundEffects.Play("Yacht_WriteScore");
            }else{
                GameObject.Find("SoundEffects").GetComponent<SoundEffectsController>().Play("Yacht_WriteScore");
            }
			int score = sceneController.CalculateScoreByRegion(RegionId);
			int tens = Mathf.FloorToInt(score / 10);
			int ones = score % 10;
			// The pulsing tween is killed before the digits are set to solid white, since the
			// tween would keep changing the colour.
			HOTween.Kill(Tens.GetComponent<tk2dClippedSprite>());
			if(tens>0) {
				Tens.GetComponent<tk2dClippedSprite>().color = Color.white;
				Tens.GetComponent<YachtScoreTextController>().UpdateValue(tens);
			} else {
				Tens.GetComponent<tk2dClippedSprite>().color = Color.clear;
			}
			HOTween.Kill(Ones.GetComponent<tk2dClippedSprite>());
			Ones.GetComponent<tk2dClippedSprite>().color = Color.white;
			Ones.GetComponent<YachtScoreTextController>().UpdateValue(ones);
			
			// SetScore goes on to update the total and start the next round.
			sceneController.SetScore(RegionId,score);
			
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
			Highlight.GetComponent<tk2dSprite>().color = Color.clear;
		}
	}
	
	/// <summary>
	/// Only hides the digits; any running preview tween is not stopped here.
	/// </summary>
	public void ClearScore() {
		Tens.GetComponent<tk2dClippedSprite>().color = Color.clear;
		Ones.GetComponent<tk2dClippedSprite>().color = Color.clear;
	}
}
