/*
 * Runs the underwater time limit. On enable it blurs the camera unless goggles are worn and starts
 * a 10 s countdown. If the player still has no goggles when it ends, they are sent to
 * destinationScene with a breath sound, a dialog line and a task hint. OnDisable switches the blur
 * off.
 */
using System.Collections;
using UnityEngine;

public class ExitUnderwater : MonoBehaviour
{

    public HOScene destinationScene;
    [SerializeField]
    private GameObject cameraBlur;

    void OnEnable()
    {
        if (!GameManager.Instance.State.GogglesWorn && cameraBlur != null)
        {
            cameraBlur.GetComponent<BlurEffect>().enabled = true;
        }
       StartCoroutine(Exit());
    }

    void OnDisable()
    {
        if (cameraBlur != null)
        {
            cameraBlur.GetComponent<BlurEffect>().enabled = false;
        }
    }

    IEnumerator Exit()
    {
        
       
        yield return new WaitForSeconds(8f);
        GameManager.Instance.HUD.SoundEffects.Play("Bubbling");
        yield return new WaitForSeconds(2f);
        // Both are checked again after the waits. Coroutines keep running on a disabled
        // MonoBehaviour, and the goggles may have been put on within the 10 s.
        if (enabled && !GameManager.Instance.State.GogglesWorn)
        {
            NavigationContext nav = new NavigationContext();
            nav.DestinationScene = destinationScene;
            nav.TransitionType = NavigationContext.NavigationTransition.None;
            GameManager.Instance.BeginNavigation(nav);
            if (cameraBlur != null)
            {
                cameraBlur.GetComponent<BlurEffect>().enabled = false;
            }
            GameManager.Instance.HUD.SoundEffects.Play("FemaleBreath");
            GameManager.Instance.HUD.QueueDialog("If only I were an Olympic athlete, I would be able to hold my breath longer.");

            // The task is only shown again while it is not already complete.
            if (GameManager.Instance.State.TaskData[TaskPanelController.Task.C6StayInTheWater] != GameState.TaskState.Complete)
            {
                GameManager.Instance.HUD.ShowTask(TaskPanelController.Task.C6StayInTheWater);
            }
        }
    }
}
