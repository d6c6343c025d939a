/*
 * A click on the backdrop, when not over GUI, closes the parent's embed if no item is held;
 * otherwise it returns the held item.
 */
using UnityEngine;

public class EmbedBackdropController : MonoBehaviour 
{

	void Start() {
 
	}
	
	void Update() {
		
	}

	void OnMouseUpAsButton () 
	{
		if (!GameManager.Instance.HUD.IsInputOverGUI)
		{
			if (GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None)
			{
				gameObject.transform.parent.GetComponent<EmbedScenePanelController>().CloseEmbed();
			}
			else 
			{
				GameManager.Instance.HUD.ReturnSelectedItem();
			}
		}
	}

}
