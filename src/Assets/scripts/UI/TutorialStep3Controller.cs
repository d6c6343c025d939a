using UnityEngine;

public class TutorialStep3Controller : MonoBehaviour {
	public GameObject HookText;

	// Move the hook text onto the hook's label in the finder list
	public void SetHookTextPosition(Vector3 position) {
		HookText.transform.localPosition = position;
	}
}
