/*
 * On a click, sets a named bool field of GameState to true, after an optional HOAnimation has
 * finished. The field is looked up once in Awake. Mouse enter and exit swap the cursor when no
 * item is held and the pointer isn't over the GUI.
 */
using UnityEngine;
using System.Reflection;

/// <summary>
/// The OnMouse callbacks below only fire on objects with a collider.
/// </summary>
[RequireComponent(typeof(Collider))]
public class SetGameState : MonoBehaviour
{
    public HOAnimation animation;
    public string stateToSet = string.Empty;
    public bool setCursor = true;
    public GameManager.CursorType cursor = GameManager.CursorType.Hand;

    private FieldInfo m_info;

    private void Awake()
    {
        // Null when GameState has no public field by that name, which is reported only when the
        // flag would be set.
        m_info = typeof(GameState).GetField(stateToSet);
    }

    void OnAnimationCompleted()
    {
        Debug.Log("SetGameState: Animation completed at " + Time.realtimeSinceStartup);
        if(m_info != null)
        {
            m_info.SetValue(GameManager.Instance.State, true);       
        }
        else
        {
            Debug.LogError("Could not set game state'" + stateToSet + "'");
        }
    }

	// Update is called once per frame
	void Update ()
    {
	
	}

    void OnMouseEnter()
    {
        if (setCursor && this.enabled && !GameManager.Instance.HUD.IsInputOverGUI && GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None)
        {
            GameManager.Instance.SetActiveCursor(cursor);
        }
    }

    void OnMouseExit()
    {
        if (setCursor && this.enabled && !GameManager.Instance.HUD.IsInputOverGUI && GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None)
        {
            GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
        }
    }

    void OnMouseUpAsButton()
    {
        // Clicks are ignored while an item is held, the pointer is over the GUI or HUD input is
        // blocked.
        if(this.enabled && !GameManager.Instance.HUD.IsInputOverGUI && GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None
           && GameManager.Instance.HUD.IsInputAllowed())
        {
            if (setCursor)
            {
                GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);                
            }
                
            if(animation != null)
            {
                Debug.Log("SetGameState: Beginning animation at " + Time.realtimeSinceStartup);
                // The callback is attached before Animate so the flag is set once the animation
                // completes; without an animation it is set at once.
                animation.AnimationCompleted = OnAnimationCompleted;
                animation.Animate();
            }
            else
            {
                OnAnimationCompleted();
            }
        }
    }
}
