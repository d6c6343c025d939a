/*
 * After the base navigation, shows the C3InvestigateThomasRoom task 1.5 s later, but only if the
 * bartender has been talked to and the task is still unassigned.
 */
using UnityEngine;
using System.Collections;

public class SaloonBartenderSceneController : GenericSceneController {

	private void Navigate () {
        base.Navigate();
        if (GameManager.Instance.State.TalkedToSaloonBartender && GameManager.Instance.State.TaskData[TaskPanelController.Task.C3InvestigateThomasRoom] == GameState.TaskState.Unassigned)
        {
            StartCoroutine(DelayShowTask());
        }
	}

    private IEnumerator DelayShowTask()
    {
        yield return new WaitForSeconds(1.5f);
        GameManager.Instance.HUD.ShowTask(TaskPanelController.Task.C3InvestigateThomasRoom);
    }
}
