/*
 * Pushes one task toward a configured state, either every frame or when this object's collider is
 * clicked. It acts only while the stored state for the task is missing or lower than the target.
 * Once the stored state reaches or passes the target, the component disables itself.
 */
using UnityEngine;
using System.Collections;

public class TaskUpdater : MonoBehaviour {

	public enum State
	{
		Unassigned,
		Active,
		Complete
	};

	[Tooltip("See TaskPanelController.cs for task IDs")]
	public int taskId;
	public TaskUpdater.State stateToSet = TaskUpdater.State.Unassigned; 

	[Tooltip("If true, the task is updated when the user clicks on a collider attached to this object")]
	public bool requireClick = false;

	public float delayBeforeShown;

	void Start () 
	{
		if (this.requireClick && this.collider == null)
		{
			Debug.LogError("TaskUpdate requires click but there's no collider present");
		}
	}

	IEnumerator DelayTask()
	{
		yield return new WaitForSeconds(this.delayBeforeShown);
		GameManager.Instance.HUD.ShowTask(this.taskId);
	}

	private void UpdateTask()
	{
		if (this.enabled)
		{
			// Relies on the enum order Unassigned 0, Active 1, Complete 2. A stored 1 with target
			// Complete acts, while a stored 2 with target Active disables this component.
			if (!GameManager.Instance.State.TaskData.ContainsKey(this.taskId) || GameManager.Instance.State.TaskData[this.taskId] < (int)this.stateToSet)
			{
				if (this.stateToSet == TaskUpdater.State.Active)
				{
					if (this.delayBeforeShown > 0)
					{
						// delayBeforeShown is in seconds, and the task is shown through the HUD
						// once that wait ends.
						this.StartCoroutine(DelayTask());
					}
					else
					{
						GameManager.Instance.HUD.ShowTask(this.taskId);
					}
				}
				else if (this.stateToSet == TaskUpdater.State.Complete)
				{
					GameManager.Instance.HUD.TaskPanel.GetComponent<TaskPanelController>().CompleteTask(this.taskId);
				}
				else
				{
					Debug.LogError ("Unexpected task state " + this.stateToSet.ToString());
				}
			}
			else
			{
				this.enabled = false;
			}
		}
	}

	void Update () 
	{
		if (!this.requireClick)
		{
			this.UpdateTask();
		}
	}

	void OnMouseUpAsButton()
	{
		if (requireClick && GameManager.Instance.HUD.IsInputAllowed())
		{
			this.UpdateTask();
		}
	}
}
