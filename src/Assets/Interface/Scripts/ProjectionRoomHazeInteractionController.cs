/*
 * Makes the projection room haze an inspect-only hotspot. Hovering shows the magnifier cursor, and
 * clicking queues a line describing the images in the haze, with no change to game state.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;

public class ProjectionRoomHazeInteractionController : MonoBehaviour {

    // Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnMouseEnter() {
        GameManager.Instance.SetActiveCursor(GameManager.CursorType.Magnifier);
    }
    void OnMouseExit() {
        GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
    }
    void OnMouseUpAsButton() {
        GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
        GameManager.Instance.HUD.QueueDialog("Interesting. I can see images which look like the rise and fall of the city.");
    }
}
