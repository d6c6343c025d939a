/*
 * Crystal hotspot that can only be taken after the sword animation has run. Taking it sets the
 * saved flag, offers the find-all-crystals task if it is still unassigned, shows the Crystal2
 * inventory dialog and hides the object. Start hides it on load when it has already been taken.
 */
using UnityEngine;

public class ArenaSwordCrystalController : MonoBehaviour {

	// Use this for initialization
    void Start() {
		if (GameManager.Instance.State.IsArenaSwordCrystalTaken == true ) {
			this.gameObject.SetActive(false);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnMouseEnter() {
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Hand);
	}
					
	void OnMouseExit() {
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);		
	}
	
    void OnMouseUpAsButton() {
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
		if (GameManager.Instance.State.IsArenaSwordAnimationComplete == true) {
			// Only an unassigned task is shown, so the task is not announced again once it is
			// active.
			if (GameManager.Instance.State.TaskData[TaskPanelController.Task.C7FindAllCrystals] == GameState.TaskState.Unassigned) {
				GameManager.Instance.HUD.ShowTask(TaskPanelController.Task.C7FindAllCrystals);
			}
			GameManager.Instance.State.IsArenaSwordCrystalTaken = true;
			GameManager.Instance.HUD.ShowInventoryDialog(HUDController.InventoryItem.Crystal2);
			this.gameObject.SetActive(false);
		} else {
			GameManager.Instance.HUD.QueueDialog("I can't move this.");
		}
    }	
}
