/*
 * Handles the click on the finished map. It shows a line of dialog, completes the discover-plans
 * task, files the map in the journal and sets the puzzle-completed flag. The search-the-city task
 * completes only when the desk map and bookcase cell flags are also set. After a one-second
 * coroutine delay, the parent's EmbedPanel is closed.
 */
using UnityEngine;
using System.Collections;

public class RestaurantPuzzleMapController : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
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
        GameManager.Instance.HUD.QueueDialog("Ah, so that's where the kidnapper is going.");
        GameManager.Instance.HUD.TaskPanel.GetComponent<TaskPanelController>().CompleteTask(TaskPanelController.Task.C1DiscoverKidnappersPlans);
        gameObject.transform.parent.gameObject.GetComponent<HOScene>().AddContentToJournal(gameObject);

        GameManager.Instance.State.IsRestaurantPuzzleCompleted = true;
        if (GameManager.Instance.State.IsRestaurantPuzzleCompleted &&
            GameManager.Instance.State.IsHenrysOfficeDeskMapTaken &&
            GameManager.Instance.State.IsHenrysOfficeBookcaseCellTaken) {
            GameManager.Instance.HUD.TaskPanel.GetComponent<TaskPanelController>().CompleteTask(TaskPanelController.Task.C1SearchTheCity);
        }
        // Blocks repeat clicks during the delay before the embed closes.
        gameObject.collider.enabled = false;
        StartCoroutine(CloseEmbed());
    }
	
	IEnumerator CloseEmbed() {
		yield return new WaitForSeconds(1.0f);
		transform.parent.FindChild("EmbedPanel").GetComponent<EmbedScenePanelController>().CloseEmbed();
	}
}
