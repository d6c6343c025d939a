/*
 * Makes the cargo cart door a locked dead end: each click resets the cursor, assigns the
 * enter-the-cargo-cart task if still unassigned, then queues the locked line and plays its sound.
 */
using UnityEngine;

public class KitchenCartLockedDoorController : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	void OnMouseEnter()
	{
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Hand);	
	}
	
	void OnMouseExit()
	{
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
	}
	
	private void OnMouseUpAsButton()
	{
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
		// Only the first click assigns the task; later clicks just repeat the line.
		if(GameManager.Instance.State.TaskData[TaskPanelController.Task.C2EnterTheCargoCart] == GameState.TaskState.Unassigned)
		{
			GameManager.Instance.HUD.ShowTask(TaskPanelController.Task.C2EnterTheCargoCart);
		}
		GameManager.Instance.HUD.QueueDialog("The door is locked. I will need to figure out another way through.");
		GameManager.Instance.HUD.SoundEffects.Play("KitchenCart_LockedDoor");
	}
}
