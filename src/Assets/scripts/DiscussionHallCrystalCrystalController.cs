/*
 * A pickable crystal that can be taken only after IsDiscussionHallCrystalAnimationComplete is set.
 * Until then hovering leaves the cursor alone, and a click only queues a hint line. Taking it sets
 * IsDiscussionHallCrystalCrystalTaken, shows the Crystal3 inventory dialog and hides the object.
 * On later loads Start reads that flag and hides the crystal at once.
 */
using UnityEngine;

public class DiscussionHallCrystalCrystalController : MonoBehaviour {

	void Start () 
	{
		if (GameManager.Instance.State.IsDiscussionHallCrystalCrystalTaken)
		{
			this.gameObject.SetActive(false);
		}
	}
	
	void Update () {
	
	}
	
	void OnMouseEnter()
	{
		if (GameManager.Instance.State.IsDiscussionHallCrystalAnimationComplete)
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Hand);
	}
	
	void OnMouseExit()
	{
		if (GameManager.Instance.State.IsDiscussionHallCrystalAnimationComplete)
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
	}
	
	void OnMouseUpAsButton()
	{
		if (GameManager.Instance.State.IsDiscussionHallCrystalAnimationComplete)
		{
			// task update
			if (GameManager.Instance.State.TaskData[TaskPanelController.Task.C7FindAllCrystals] == GameState.TaskState.Unassigned)
			{
				// The task panel is shown only while the find-all-crystals task is still
				// Unassigned, so taking this crystal after the task was already given does not
				// show it again.
				GameManager.Instance.HUD.ShowTask(TaskPanelController.Task.C7FindAllCrystals);
			}
			
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
			
			// The taken flag is set before the object is deactivated because Start checks it to
			// keep the crystal hidden whenever the scene is loaded again.
			GameManager.Instance.State.IsDiscussionHallCrystalCrystalTaken = true;
			GameManager.Instance.HUD.ShowInventoryDialog(HUDController.InventoryItem.Crystal3);
			this.gameObject.SetActive(false);
		}
		else
		{
			GameManager.Instance.HUD.QueueDialog ("I can't grab it. I must need to do something to make it release.");
		}
	}

}
