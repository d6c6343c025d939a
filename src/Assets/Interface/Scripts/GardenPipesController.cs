/*
 * Makes the garden pipes an inspect-only hotspot. The line of dialog depends on whether the water
 * lever has been used: before that the pipes are a mystery, and after it they pour water.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;

public class GardenPipesController : MonoBehaviour {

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
        if (!GameManager.Instance.State.IsGardenWaterLeverUsed) {
            GameManager.Instance.HUD.QueueDialog("I wonder what those pipes are for.");
        } else {
            GameManager.Instance.HUD.QueueDialog("Water is pouring from those pipes.");
        }
    }
}
