/*
 * One of a pair of buttons that switch the puzzle between drag and rotate modes. A click writes
 * SetToValue into the scene controller's IsDragActive, shows its partner and hides itself.
 */
using UnityEngine;

public class RestaurantPuzzleDragRotateToggleController : MonoBehaviour {
	
	public bool SetToValue;
	public GameObject ToggleTo;
	private GameObject SceneController;
	
	void Start () {
		// Expects a sibling of the parent named Background that holds the scene controller.
		SceneController = gameObject.transform.parent.parent.FindChild("Background").gameObject;
	}
	
	void Update () {
	
	}
	
	void OnMouseUpAsButton() {
		SceneController.GetComponent<RestaurantPuzzleSceneController>().IsDragActive = SetToValue;
		ToggleTo.SetActive(true);
		gameObject.SetActive(false);
	}
}
