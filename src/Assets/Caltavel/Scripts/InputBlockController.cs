using UnityEngine;

public class InputBlockController : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseEnter() {
	}

	void OnMouseExit() {
	}

	/// <summary>
	/// Only logs; its collider takes mouse events before objects behind it.
	/// </summary>
	void OnMouseUpAsButton() {
		Debug.Log("BLOCK: Eating input event");
	}
}
