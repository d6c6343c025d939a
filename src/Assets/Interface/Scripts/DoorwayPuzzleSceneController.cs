/*
 * Checks whether the doorway puzzle is solved and plays its opening. Each key slot calls
 * CheckSolution after it stores its own placed flag. Once all three flags are set, the puzzle is
 * marked solved and the studs and the three keys slide down together. When the studs tween
 * finishes, the embedded scene closes.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;

public class DoorwayPuzzleSceneController : MonoBehaviour {
    /// <summary>
    /// The CloudKey, MoonKey and TreeKey fields are the placed keys, which move together with Studs
    /// when the doorway opens.
    /// </summary>
    public GameObject CloudKey;
    public GameObject MoonKey;
    public GameObject TreeKey;
    public GameObject Studs;
	
    // Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Does nothing until all three placed flags are true, so only the last key placed triggers the
    /// opening, whatever the order of placement.
    /// </summary>
    public void CheckSolution() {
        if (GameManager.Instance.State.IsDoorwayPuzzleCloudKeyPlaced && GameManager.Instance.State.IsDoorwayPuzzleMoonKeyPlaced && GameManager.Instance.State.IsDoorwayPuzzleTreeKeyPlaced) {
            // The task is completed only if it is Active, so solving the puzzle while the task is
            // still unassigned or already done leaves the task panel alone.
            if (GameManager.Instance.State.TaskData[TaskPanelController.Task.C7UnlockTheDoorway] == GameState.TaskState.Active) {
                GameManager.Instance.HUD.TaskPanel.GetComponent<TaskPanelController>().CompleteTask(TaskPanelController.Task.C7UnlockTheDoorway);
            }
            // The true argument makes each move relative. Every object drops 26.5 units below its
            // current local position over one second.
            float destination = -26.5f;
            GameManager.Instance.State.IsDoorwayPuzzleSolved = true;
            // Only the studs tween carries the completion callback, and all four tweens last the
            // same one second, so the embed closes once, when the whole drop ends.
            HOTween.To(Studs.transform, 1.0f, new TweenParms().Prop("localPosition", new Vector3(0, destination, 0), true).OnComplete(DoorOpeningAnimationComplete));
            HOTween.To(CloudKey.transform, 1.0f, new TweenParms().Prop("localPosition", new Vector3(0, destination, 0), true));
            HOTween.To(MoonKey.transform, 1.0f, new TweenParms().Prop("localPosition", new Vector3(0, destination, 0), true));
            HOTween.To(TreeKey.transform, 1.0f, new TweenParms().Prop("localPosition", new Vector3(0, destination, 0), true));
        }
    }
    private void Navigate() {
        // Opens the unlock-the-doorway task only while it is Unassigned, so returning to the scene
        // does not show it again.
        if (GameManager.Instance.State.TaskData[TaskPanelController.Task.C7UnlockTheDoorway] == GameState.TaskState.Unassigned) {
            GameManager.Instance.HUD.ShowTask(TaskPanelController.Task.C7UnlockTheDoorway);
        }
    }
    /// <summary>
    /// The embed closes only when the parent scene is an embed and the added item is that scene's
    /// all-items-found reward.
    /// </summary>
    private void ItemAdded(HUDController.InventoryItem item) { // if applicable, close this scene upon receiving item
        if (this.gameObject.transform.parent.gameObject.GetComponent<HOScene>().TypeOfScene == HOScene.SceneType.Embed && item == this.gameObject.transform.parent.gameObject.GetComponent<HOScene>().AllItemsFoundReward) {
            this.gameObject.transform.parent.FindChild("EmbedPanel").GetComponent<EmbedScenePanelController>().CloseEmbed();
        }
    }
    private void HiddenObjectsFound() {

    }
    /// <summary>
    /// Closes the embed through the EmbedPanel sibling of this object.
    /// </summary>
    private void DoorOpeningAnimationComplete() {
        this.gameObject.transform.parent.FindChild("EmbedPanel").GetComponent<EmbedScenePanelController>().CloseEmbed();
    }
}
