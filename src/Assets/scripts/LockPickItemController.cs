/*
 * Tracks hover and click on one sprite so another script can poll them. OnMouseOver has to mark
 * the pointer again each frame, or Update clears the hover flag. While paused, nothing changes, so
 * hover and click stay frozen.
 */
using UnityEngine;

public class LockPickItemController : MonoBehaviour {

	private bool didMouseOverThisFrame;
	private bool isMouseOver;
	private bool isClicked;
	private bool isPaused;

	public bool IsMouseOver {
		get { return isMouseOver; }
	}

	/// <summary>
	/// Reading the click consumes it: a second call returns false until there is another click.
	/// </summary>
	public bool CheckClicked() {
		bool result = isClicked;
		if (result) {
			isClicked = false;
		}
		return result;
	}

	public void Pause() {
		isPaused = true;
	}

	public void Resume() {
		isPaused = false;
	}

	public bool IsPaused {
		get { return isPaused; }
		set { isPaused = value; }
	}


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (!isPaused) {
			if (!didMouseOverThisFrame) {
				isMouseOver = false;
			} else {
				didMouseOverThisFrame = false;
			}
		}
	}

	void OnDisable() {
		isMouseOver = false;
		isClicked = false;			
	}
	
	void OnMouseOver() {
		if (!GameManager.Instance.HUD.IsInputOverGUI && !isPaused) {
			didMouseOverThisFrame = true;	
		}
	}
	
	void OnMouseEnter() {
		if (!GameManager.Instance.HUD.IsInputOverGUI && !isPaused) {
			isMouseOver = true;
		}
	}

	void OnMouseUpAsButton() {
		if (!GameManager.Instance.HUD.IsInputOverGUI && !isPaused) {
			isClicked = true;
		}
	}
}
