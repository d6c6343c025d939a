using UnityEngine;

/// <summary>
/// Logs Unity mouse callbacks and NGUI OnHover/OnClick, to show which events reach this collider.
/// </summary>
public class ColliderDebug : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseEnter() {
		Debug.Log("ColliderDebug: Enter");
	}

	void OnMouseExit() {
		Debug.Log("ColliderDebug: Exit");
	}

	void OnMouseUpAsButton() {
		Debug.Log("ColliderDebug: Clicked");
	}

	void OnHover() {
		Debug.Log("ColliderDebug: OnHover");
	}

	void OnClick() {
		Debug.Log("ColliderDebug: OnClick");
	}
}
