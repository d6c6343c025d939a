/*
 * Handles clicks on the bathroom sink. Until the sink plug introduction is complete, each click
 * queues the next of three lines in turn. After that, a click records the pick as taken, shows the
 * ice pick inventory dialog and hides this object.
 */
using UnityEngine;

public class PickBathroomSinkController : MonoBehaviour {
	/// <summary>
	/// Cycles 0, 1, 2, 0 and so on; the reset after each increment keeps it inside the switch
	/// cases, so after the third click it goes from 2 to 3 and then back to 0.
	/// </summary>
	private int dialogCycle;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	private void OnMouseEnter() {
		if (!GameManager.Instance.HUD.IsInputOverGUI) {
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Hand);
		}
	}
	
	private void OnMouseExit() {
		if (!GameManager.Instance.HUD.IsInputOverGUI) {
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
		}
	}
	
	private void OnMouseUpAsButton() {
		if (!GameManager.Instance.HUD.IsInputOverGUI) {
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
			if (!GameManager.Instance.State.IsIntroductionBathroomSinkPlugComplete) {
				switch (dialogCycle) {
				case 0:
					GameManager.Instance.HUD.QueueDialog ("There is something inside.");
					break;
				case 1:
					GameManager.Instance.HUD.QueueDialog ("The liquid smells very odd, I had better not touch it.");
					break;
				case 2:
					GameManager.Instance.HUD.QueueDialog ("I should drain this sink.");
					break;
				default:
					break;
				}
				
				dialogCycle++;
				if (dialogCycle > 2) {
					dialogCycle = 0;
				}
				
			} else {
				GameManager.Instance.State.IsIntroductionBathroomSinkPickTaken = true;
				GameManager.Instance.HUD.ShowInventoryDialog(HUDController.InventoryItem.IcePick);
				gameObject.SetActive(false);
			}
		}
	}
}
