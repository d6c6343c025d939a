/*
 * Makes a clickable scene object that hands out an inventory item. Hovering shows the hand cursor
 * only when no item is selected and the pointer is not over the GUI. A valid click starts the
 * optional HOAnimation once; when it finishes, or at once if no animation is set,
 * OnAnimationCompleted shows the inventory dialog and sets a named boolean GameState field through
 * reflection. Clicking while holding a selected item returns that item and queues a refusal line.
 */
using UnityEngine;
using System.Reflection;

[RequireComponent(typeof(Collider))]
public class AddInventoryItem : MonoBehaviour {
	[Tooltip("The item that appears in the new item dialog, and is added to the inventory if the other fields are \"None\"")]
	public HUDController.InventoryItem item;
	public HUDController.InventoryItem itemToGive;
	public HUDController.InventoryItem itemToRemove;
	public string stateToSet = string.Empty;
	public HOAnimation animation;
	
	private FieldInfo m_info;
	private bool m_bAnimationStarted;
	
	void Awake() {
    	// Looks up the public GameState field named by stateToSet once; if no such field exists,
    	// m_info stays null and completion logs an error instead of setting it.
    	m_info = typeof(GameState).GetField(stateToSet);
	}
	
	// Update is called once per frame
	void Update () {
	}	
	
	void OnMouseEnter() {
		if(enabled) {
			if(!GameManager.Instance.HUD.IsInputOverGUI) {
				if(GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None) {
					GameManager.Instance.SetActiveCursor(GameManager.CursorType.Hand);
				}
			}
		}
	}
	
	void OnMouseExit() {
		if(enabled) {
			if(!GameManager.Instance.HUD.IsInputOverGUI) {
				if(GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None) {
					GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
				}
			}
		}
	}
	
	void OnAnimationCompleted() {
		Debug.Log("AddInventoryItem (" + item + "): Animation completed at " + Time.realtimeSinceStartup);
		
		// The one-argument dialog is used only when neither itemToGive nor itemToRemove is set.
		if(itemToGive == HUDController.InventoryItem.None &&
			itemToRemove == HUDController.InventoryItem.None) {
			GameManager.Instance.HUD.ShowInventoryDialog(item);
		} else {
			GameManager.Instance.HUD.ShowInventoryDialog(item, itemToGive, itemToRemove);
		}
		
		if(m_info != null) {
      		m_info.SetValue(GameManager.Instance.State, true);
		} else {
			Debug.LogError("Could not set game state'" + stateToSet + "'");
		}
	}
	
	void OnMouseUpAsButton() {
		if(enabled) {
			// m_bAnimationStarted is only ever set to true, so each instance grants its item at
			// most once.
			if(!m_bAnimationStarted && !GameManager.Instance.HUD.IsInputOverGUI) {
				if(GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None && GameManager.Instance.HUD.IsInputAllowed()) {
					GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
					m_bAnimationStarted = true;
					if(animation != null) {
						Debug.Log("AddInventoryItem: Beginning animation at " + Time.realtimeSinceStartup);
						// The callback is attached before Animate so that completion is routed
						// back to this object.
						animation.AnimationCompleted = OnAnimationCompleted;
						animation.Animate();
					} else {
						OnAnimationCompleted();
					}					
				} else if(GameManager.Instance.HUD.SelectedItem != HUDController.InventoryItem.None){
					GameManager.Instance.HUD.ReturnSelectedItem();
					GameManager.Instance.HUD.QueueDialog("I don't think I can use this on that.");
				}
			}
		}
	}
}
