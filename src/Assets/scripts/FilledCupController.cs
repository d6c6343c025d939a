/*
 * Lets the player pick up the filled cup at the sink. Hovering shows the hand cursor unless the
 * pointer is over the GUI. A click while the filled-cup flag is set clears that flag, marks the
 * cup taken, hides this object and shows the inventory dialog for the filled cup.
 */
using UnityEngine;
using Holoville.HOTween;

public class FilledCupController : MonoBehaviour {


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
				GameManager.Instance.SetActiveCursor(GameManager.CursorType.Hand);
			}
		}
		
		private void OnMouseExit()
		{
			if (!GameManager.Instance.HUD.IsInputOverGUI)
			{
				GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
			}
		}
		
		private void OnMouseUpAsButton()
        {
			if (!GameManager.Instance.HUD.IsInputOverGUI)
			{
				if (GameManager.Instance.State.IsEllysKitchenSinkCupFilledPlaced == true)
				{
					// With this flag cleared, and CupPlaced already cleared by FillCup, Navigate
					// in the scene controller no longer reactivates the cups.
					GameManager.Instance.State.IsEllysKitchenSinkCupFilledPlaced = false;
					GameManager.Instance.State.EllysKitchenFilledCupTaken = true;
					this.gameObject.SetActive(false);
					GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
					GameManager.Instance.HUD.ShowInventoryDialog(HUDController.InventoryItem.CupFilled);
				}
			}
			
		}
		
		
}
