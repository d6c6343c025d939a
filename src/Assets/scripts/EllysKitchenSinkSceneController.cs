/*
 * Drives the sink scene's cup puzzle from flags in GameManager.Instance.State. Navigate rebuilds
 * the visible objects from those flags, and a click with the empty cup places it. FillCup, called
 * by KitchenSinkFaucetController, runs the running-water animation and swaps the empty-cup sprite
 * for the filled one after four seconds. The cup moves from the CupPlaced flag to CupFilledPlaced:
 * the faucet controller sets the second and FillCup clears the first. When ItemAdded reports the
 * filled cup, the surrounding embed panel is closed.
 */
using UnityEngine;
using Holoville.HOTween;

public class EllysKitchenSinkSceneController : MonoBehaviour {

	public GameObject EmptyCup;
	public GameObject FilledCup;
	public GameObject RunningWater;
	public GameObject Faucets;
	public GameObject LeftFaucet;
	
	
		// Update is called once per frame
		private void Update() 
		{
			
		}
		
		private void Navigate() 
		{
			if (GameManager.Instance.State.IsEllysKitchenSinkFaucetsPlaced)
			{
				// Restores the placed-faucet look directly, without a tween, and disables the
				// collider so the spot cannot be clicked again.
				Faucets.GetComponent<tk2dSprite>().color = Color.white;
				Faucets.collider.enabled = false;
				LeftFaucet.SetActive(true);
			}
			
			if (GameManager.Instance.State.IsEllysKitchenSinkCupPlaced)
			{	
				EmptyCup.SetActive(true);
				FilledCup.SetActive(true);
			}
			
			// Checked after the placed-cup flag, so if both flags are set this branch wins: the
			// empty sprite is cleared and the filled one is shown.
			if (GameManager.Instance.State.IsEllysKitchenSinkCupFilledPlaced)
			{	
				EmptyCup.SetActive(true);
				FilledCup.SetActive(true);
				EmptyCup.GetComponent<tk2dSprite>().color = Color.clear;
				FilledCup.GetComponent<tk2dSprite>().color = Color.white;
			}
		}
	
		/*  Called when a hidden object is found */
		private void HiddenObjectsFound() 
		{
				
		}
		
		
		private void ItemAdded(HUDController.InventoryItem item)
		{
			if (item == HUDController.InventoryItem.CupFilled){
				// Requires a sibling named EmbedPanel under this object's parent that carries an
				// EmbedScenePanelController.
				this.gameObject.transform.parent.FindChild("EmbedPanel").GetComponent<EmbedScenePanelController>().CloseEmbed();
			}
			
		}
		
		/// <summary>
		/// Sequence completion callback. It stops the water animation and hides it once the cup
		/// swap has played.
		/// </summary>
		private void CupFilled()
		{
			RunningWater.GetComponent<tk2dSpriteAnimator>().Stop();
			RunningWater.SetActive(false);
		}
		
		public void FillCup()
		{
			// Does nothing unless a cup is placed. The flag is cleared at the end, so repeated
			// calls do not restart the sequence.
			if ( GameManager.Instance.State.IsEllysKitchenSinkCupPlaced)
			{
				SequenceParms seqParms = new SequenceParms();
				seqParms.OnComplete(CupFilled);
				seqParms.AutoKill(true);
				Sequence s = new Sequence(seqParms);
				
				// Timeline: 4 s of waiting, then two zero-duration tweens swap the sprites
				// instantly. The empty cup becomes the filled one at t = 4 s, and CupFilled runs
				// right after.
				s.AppendInterval(4);
				s.Append(HOTween.To(this.EmptyCup.GetComponent<tk2dSprite>(), 0.0f, new TweenParms().Prop("color", Color.clear)));
				s.Append(HOTween.To(this.FilledCup.GetComponent<tk2dSprite>(), 0.0f, new TweenParms().Prop("color", Color.white)));
				s.Play();
				
				RunningWater.SetActive(true);
				RunningWater.GetComponent<tk2dSpriteAnimator>().Play();
				
				GameManager.Instance.State.IsEllysKitchenSinkCupPlaced = false;
			}
		}
		
		private void OnMouseUpAsButton()
		{
			// The empty cup is accepted in any state. Otherwise the reply depends on whether a cup
			// is already placed and whether an item is held, and a wrong item is handed back with
			// ReturnSelectedItem.
			if (GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.CupEmpty)
			{
				EmptyCup.SetActive(true);
				FilledCup.SetActive(true);
				GameManager.Instance.State.IsEllysKitchenSinkCupPlaced = true;
				GameManager.Instance.HUD.RemoveItemFromInventory(HUDController.InventoryItem.CupEmpty);
			}
			else if (!GameManager.Instance.State.IsEllysKitchenSinkCupPlaced)
			{
				if (GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None)
					GameManager.Instance.HUD.QueueDialog("It is just a bunch of dishes. They're not of any use to me.");
				else
				{
					GameManager.Instance.HUD.QueueDialog("I don't think I can use this on that.");
					GameManager.Instance.HUD.ReturnSelectedItem();
				}
			}
			else if (GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None)
				GameManager.Instance.HUD.QueueDialog("Maybe I should try to do something with the cup.");
			else
			{
				GameManager.Instance.HUD.QueueDialog("I don't think I can use this on that.");	
				GameManager.Instance.HUD.ReturnSelectedItem();
			}
		}
		
		
}
