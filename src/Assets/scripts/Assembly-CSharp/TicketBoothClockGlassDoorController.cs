using Holoville.HOTween;
using UnityEngine;

public class TicketBoothClockGlassDoorController : MonoBehaviour {
	// Use this for initialization
	private void Start () {
	
	}
	
	// Update is called once per frame
	private void Update () {
	
	}

	/// <summary>
	/// Handler body is empty; the door is opened by TicketBoothClockGlassDoorHandleController.
	/// </summary>
	private void OnMouseUpAsButton() {
		if (!GameManager.Instance.HUD.IsInputOverGUI) {
		}
	}
}
