/*
 * Shows a total of up to three digits through three digit controllers, hiding leading zeros and
 * always showing the ones digit.
 */
using UnityEngine;

public class YachtScoreTotalController : MonoBehaviour {

	public GameObject Hundreds;
	public GameObject Tens;
	public GameObject Ones;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void UpdateScore(int score) {
		// Example: 263 gives hundreds 2, tens 6 and ones 3.
		int hundreds = Mathf.FloorToInt(score / 100);
		int tens = Mathf.FloorToInt((score - (hundreds*100)) / 10);
		int ones = score % 10;
		
		Debug.Log ("New score: " + score + " hundreds: " + hundreds + " tens: " + tens + " single: " + ones);
		if(hundreds>0) {
			Hundreds.GetComponent<tk2dClippedSprite>().color = Color.white;
			Hundreds.GetComponent<YachtScoreTextController>().UpdateValue(hundreds);
		} else {
			Hundreds.GetComponent<tk2dClippedSprite>().color = Color.clear;
		}
		
		// The tens digit is shown whenever hundreds is, so 105 displays its middle zero.
		if(tens > 0 || hundreds > 0) {
			Tens.GetComponent<tk2dClippedSprite>().color = Color.white;
			Tens.GetComponent<YachtScoreTextController>().UpdateValue(tens);
		} else {
			Tens.GetComponent<tk2dClippedSprite>().color = Color.clear;
		}
		
		Ones.GetComponent<tk2dClippedSprite>().color = Color.white;
		Ones.GetComponent<YachtScoreTextController>().UpdateValue(ones);
	}
	
	/// <summary>
	/// Hides all three digits, leaving the total blank rather than showing 0.
	/// </summary>
	public void ClearScore() {
		this.Hundreds.GetComponent<tk2dClippedSprite>().color = Color.clear;
		this.Tens.GetComponent<tk2dClippedSprite>().color = Color.clear;
		this.Ones.GetComponent<tk2dClippedSprite>().color = Color.clear;
	}
}
