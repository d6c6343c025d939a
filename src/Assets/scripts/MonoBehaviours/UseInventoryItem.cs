/*
 * Lets the player use the HUD's selected inventory item on this object by clicking its collider. A
 * click with the matching item blocks input and plays the optional animation, or finishes at once
 * if there is none. On completion, input is restored, a new item is announced or converted, and a
 * GameState bool is set; Awake looks that bool up by name through reflection. Removing or
 * returning the item is not done in the click handler: it sets flags, and DoDeferredActions acts
 * on them in LateUpdate, or in OnDisable if the object is switched off first.
 */
using UnityEngine;
using System.Reflection;

[RequireComponent(typeof(Collider))]
public class UseInventoryItem : MonoBehaviour {
	
	public HUDController.InventoryItem item;
	public HOAnimation animation;	
	public HUDController.InventoryItem newItemReceived = HUDController.InventoryItem.None;

    private FieldInfo m_info;
	
	public bool itemRemoved = true;
	public bool announceNewItem = true;
	
	public string stateToSet = string.Empty;
	
	public bool returnItemToInventory = true;

    private bool m_bRemoveItemAtEndOfFrame = false;
    private bool m_bReturnItemAtEndOfFrame = false;
    private bool m_bIncorrectItemDialog = false;

    void Awake()
    {
        // The lookup runs once, so stateToSet must already hold its final value before Awake. A
        // name that matches no GameState field leaves m_info null, and OnAnimationCompleted then
        // logs an error instead of setting state.
        m_info = typeof(GameState).GetField(stateToSet);
    }

	void Update () {
	}

    void LateUpdate()
    {
        DoDeferredActions();
    }

    void OnDisable()
    {
        // Pending actions are also flushed here, because LateUpdate stops running while the
        // component is disabled and the flags would otherwise wait until it is re-enabled.
        DoDeferredActions();
    }
    
    void OnAnimationCompleted()
    {
        Debug.Log("UseInventoryItem (" + item.ToString() + "): Animation completed at " + Time.realtimeSinceStartup);
        GameManager.Instance.HUD.AllowInput();
        
        if (newItemReceived != HUDController.InventoryItem.None)
        {
            if (announceNewItem == true)
            {
                GameManager.Instance.HUD.ShowInventoryDialog(newItemReceived);
            }
            else
            {
                // The held item is converted into the new one rather than removed; the click
                // handler leaves removal unflagged in exactly this case.
                GameManager.Instance.HUD.ConvertInventoryItem(item, newItemReceived);
            }
        }
        
        if (m_info != null)
        {
            // SetValue writes a boxed true, so the named field must be a bool field of GameState
            // or the call throws.
            m_info.SetValue(GameManager.Instance.State, true);
        }
        else
        {
            Debug.LogError("Could not set game state'" + stateToSet + "'");	
        }
    }

    void DoDeferredActions()
    {
        if (m_bRemoveItemAtEndOfFrame)
        {
            Debug.Log("UseInventoryItem (" + item.ToString() + "): Removing " + item.ToString() + " from inventory");
			GameManager.Instance.HUD.RemoveItemFromInventory(item);
            m_bRemoveItemAtEndOfFrame = false;
        }

        if (m_bReturnItemAtEndOfFrame)
        {
            Debug.Log("UseInventoryItem (" + item.ToString() + "): Returning " + GameManager.Instance.HUD.SelectedItem.ToString() + " to inventory");
            if (GameManager.Instance.HUD.SelectedItem != HUDController.InventoryItem.None)
            {
                // This flag is set only by a click made with a different item, never by a matching
                // item returned because itemRemoved is false.
                if (m_bIncorrectItemDialog == true)
                {
                    GameManager.Instance.HUD.QueueDialog("I don't think I can use this on that.");
                }
                
                GameManager.Instance.HUD.ReturnSelectedItem();
            }
            // Both flags are cleared even when nothing was selected, so a stale request can't fire
            // on a later frame.
            m_bReturnItemAtEndOfFrame = false;
            m_bIncorrectItemDialog = false;
        }
    }

	void OnMouseUpAsButton() {
		if(enabled && !GameManager.Instance.HUD.IsInputOverGUI && GameManager.Instance.HUD.IsInputAllowed()) {
			
            if (GameManager.Instance.HUD.SelectedItem == item)
            {
                if (itemRemoved == true)
                {
                    // Removal is skipped only when a new item arrives silently, because
                    // OnAnimationCompleted then converts the held item in place.
                    if (newItemReceived == HUDController.InventoryItem.None || announceNewItem == true)
                    {
                        m_bRemoveItemAtEndOfFrame = true;
                    }
                }
                else if (returnItemToInventory)
                {
                    m_bReturnItemAtEndOfFrame = true;
                }
                
                // Input stays blocked until OnAnimationCompleted calls AllowInput; with no
                // animation this happens within this same call.
                GameManager.Instance.HUD.BlockInput();
                if (animation != null)
                {
                    Debug.Log("UseInventoryItem: Beginning animation at " + Time.realtimeSinceStartup);
                    animation.AnimationCompleted = OnAnimationCompleted;
                    animation.Animate();
                }
                else
                {
                    OnAnimationCompleted();
                }
            }
            else if (GameManager.Instance.HUD.SelectedItem != HUDController.InventoryItem.None)
            {
                // A wrong item is handed back at the end of the frame, with a dialog saying it
                // doesn't fit.
                m_bReturnItemAtEndOfFrame = true;
                m_bIncorrectItemDialog = true;
            }

            GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
		}

	}

}
