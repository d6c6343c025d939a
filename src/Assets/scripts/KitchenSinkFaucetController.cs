/*
 * Turns on the sink faucet once the cup is placed. A click sets the filled-cup flag at once and
 * starts AnimateFaucet. That coroutine shows the faucet sprite, plays the water sound after 0.1 s,
 * calls the scene controller's FillCup, and hides the sprite 3.8 s later.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;

public class KitchenSinkFaucetController : MonoBehaviour {

	public EllysKitchenSinkSceneController SceneController;
	
	
		// Use this for initialization
		private void Start () 
		{
			
		}
		
		// Update is called once per frame
		private void Update () 
		{
			
		}
		
		private void OnMouseEnter()
		{
			if (!GameManager.Instance.HUD.IsInputOverGUI)
			{
				GameManager.Instance.SetActiveCursor(GameManager.CursorType.Grip);
			}
		}
		
		private void OnMouseExit()
		{
			if (!GameManager.Instance.HUD.IsInputOverGUI)
			{
				GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
			}
		}
		
		/// <summary>
		/// FillCup starts at 0.1 s and swaps the cups 4 s later, at 4.1 s, while this sprite clears
		/// at 3.9 s, about 0.2 s before the swap.
		/// </summary>
		private System.Collections.IEnumerator AnimateFaucet()
		{
			this.gameObject.GetComponent<tk2dSprite>().color = Color.white;
			
			yield return new WaitForSeconds(0.1f);
			
			GameManager.Instance.HUD.SoundEffects.Play("EllysKitchenSink_TurnOnWater");
			
			SceneController.FillCup();
			
			GameManager.Instance.HUD.SoundEffects.Play("EllysKitchenSink_FillCup");
			
			yield return new WaitForSeconds(3.8f);
			
			this.gameObject.GetComponent<tk2dSprite>().color = Color.clear;
		}
		
		private void OnMouseUpAsButton()
		{
			if (!GameManager.Instance.HUD.IsInputOverGUI)
			{	
				// FillCup clears the placed flag, so later clicks fall through to the full-cup
				// message.
				if (GameManager.Instance.State.IsEllysKitchenSinkCupPlaced == true)
				{
					GameManager.Instance.State.IsEllysKitchenSinkCupFilledPlaced = true;
					GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
					StartCoroutine(AnimateFaucet());
				}
				else if (GameManager.Instance.State.IsEllysKitchenSinkCupFilledPlaced == true)
					GameManager.Instance.HUD.QueueDialog("The cup is already full.");
				else
					GameManager.Instance.HUD.QueueDialog("Of course the water won't hold itself.");
			}
		}


}
