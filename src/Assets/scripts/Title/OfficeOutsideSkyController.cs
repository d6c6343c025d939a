using UnityEngine;

public class OfficeOutsideSkyController : MonoBehaviour {
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {		
	}

	/// <summary>
	/// This hotspot has no IsInputOverGUI check, so the cursor changes even over the HUD.
	/// </summary>
	void OnMouseEnter() {
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Magnifier);
	}
	
	void OnMouseExit() {
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
	}
	
	void OnMouseUpAsButton() {
		GameManager.Instance.HUD.QueueDialog("The sky is clearing. Hopefully the rain won't come back.");
	}
}
