/*
 * Makes a crystal that can be picked up only after the statue's crystal animation is complete; it
 * then marks the crystal taken, adds it to the inventory and hides itself. It also hides itself on
 * load if it was already taken. Clicking before then shows one of two refusal lines, depending on
 * whether an item is selected.
 */
using UnityEngine;

public class CircularStatueCrystalCrystalController : MonoBehaviour {
	
	void Start () {
		if(GameManager.Instance.State.IsCircularStatueCrystalCrystalTaken == true)
			this.gameObject.SetActive(false);
	}
	
	void Update () {
	
	}

	void OnMouseEnter () {
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Hand);
	}

	void OnMouseExit () {
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
	}

	void OnMouseUpAsButton () {
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);

		if(GameManager.Instance.State.IsCircularStatueCrystalAnimationComplete == true) {
			GameManager.Instance.State.IsCircularStatueCrystalCrystalTaken = true;
			
			// The find-all-crystals task is shown only while it is still unassigned, so taking
			// this crystal does not bring it up a second time.
			if(GameManager.Instance.State.TaskData[TaskPanelController.Task.C7FindAllCrystals] == GameState.TaskState.Unassigned) // if temp crystal hasn't been shown yet
				GameManager.Instance.HUD.ShowTask(TaskPanelController.Task.C7FindAllCrystals);
			GameManager.Instance.HUD.ShowInventoryDialog(HUDController.InventoryItem.Crystal1);

			this.gameObject.SetActive(false);
		}
		else if(GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None) {
			GameManager.Instance.HUD.QueueDialog("I can't remove the crystal.");
		}
		else {
			GameManager.Instance.HUD.QueueDialog("I don't think I can use this on that.");
			// A selected item that cannot be used here is given back to the inventory.
			GameManager.Instance.HUD.ReturnSelectedItem();
		}
	}
}
