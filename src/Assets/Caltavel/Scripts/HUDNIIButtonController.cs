using UnityEngine;

public class HUDNIIButtonController : MonoBehaviour {

	public UIPanel NewInventoryDialog;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Only deactivates NewInventoryDialog, which must be assigned in the inspector.
	/// </summary>
	public void AddItemToInventory() {
		NewInventoryDialog.gameObject.SetActive(false);
	}
}
