/*
 * Lets the player drag the stool sideways. OnMouseDown stores the mouse position, and each
 * OnMouseDrag moves the sprite by the horizontal mouse delta, held to the range -60.5 to 20.5.
 * Reaching -60.5 finishes the drag, saves the flag and disables the collider. Update and
 * OnMouseOver track hover by hand, because exit events aren't received during a drag, so the
 * cursor can be reset once the pointer has left.
 */
using UnityEngine;

public class KitchenCartStoolController : MonoBehaviour
{
	private tk2dSprite sprite;
    private bool isStoolComplete;
	
    /// <summary>
    /// Set by OnMouseOver and cleared by Update; when Update finds it false, the pointer was not
    /// over the stool.
    /// </summary>
    private bool didMouseOverThisFrame;
    private bool isMouseOver;

	/// <summary>
	/// Mouse position from the previous drag step; deltas are measured from it, so it is refreshed
	/// after every move.
	/// </summary>
	private Vector3 oldPos = Vector3.zero;
	
	// Use this for initialization
	void Start ()
	{
        sprite = (tk2dSprite)GetComponent(typeof(tk2dSprite));
	}
	
	// Update is called once per frame
	void Update ()
	{
        if (!didMouseOverThisFrame)
        {
            // If didn't get a mouse over event this frame
            // Because we can't catch MouseExit during drag, have to check manually
            if (isMouseOver)
            {
                GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
            }
            isMouseOver = false;
        }
        else
        {
            // reset flag
            didMouseOverThisFrame = false;
        }
	}
    
	void OnMouseEnter ()
	{
        if (!GameManager.Instance.HUD.IsInputOverGUI)
        {	
		    GameManager.Instance.SetActiveCursor(GameManager.CursorType.Hand);
            isMouseOver = true;
        }
	}
	
	private void OnMouseExit ()
	{
        if (!GameManager.Instance.HUD.IsInputOverGUI)
        {
            GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
        }
	}
	
	private void OnMouseDown ()
	{
        if (!GameManager.Instance.HUD.IsInputOverGUI)
        {
            GameManager.Instance.SetActiveCursor(GameManager.CursorType.Grip);
	        oldPos = Input.mousePosition;
        }
	}
	
    void OnMouseOver()
    {
        if (!GameManager.Instance.HUD.IsInputOverGUI)
        {
            didMouseOverThisFrame = true;
        }
    }
    
	private void OnMouseDrag ()
	{
        if (!GameManager.Instance.HUD.IsInputOverGUI && !isStoolComplete)
        {
            Vector3 newPos = Input.mousePosition;
            
            Vector3 delta = newPos - oldPos;
            delta.y = 0.0f;
            
            
            // The delta is in screen pixels and added straight to local position, so one pixel of
            // mouse movement moves the stool one local unit.
            Vector3 pos = sprite.transform.localPosition + delta;
    
            
            // Example: at x = -50, a 15-pixel drag left gives -65, clamped to -60.5, which
            // completes the drag; past 20.5 the stool is held at the right end.
            if(pos.x > 20.5f)
            {
                pos.x = 20.5f;
                GameManager.Instance.HUD.SoundEffects.Play("KitchenCart_DragStool", false, true);
            }
            else if(pos.x <= -60.5f)
            {
                pos.x = -60.5f;
                isStoolComplete = true;
            }
            else
            {
                GameManager.Instance.HUD.SoundEffects.Play("KitchenCart_DragStool", false, true);
            }
            
            sprite.transform.localPosition = pos;

            oldPos = newPos;
            
            if(isStoolComplete)
            {
                DragStoolComplete();
            }
        }
	}
    
	private void OnMouseUp ()
	{
        if (!GameManager.Instance.HUD.IsInputOverGUI)
        {
		    if(isMouseOver)
            {
                GameManager.Instance.SetActiveCursor(GameManager.CursorType.Hand);
            }
            else
            {
                GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
            }
			GameManager.Instance.HUD.SoundEffects.Stop("KitchenCart_DragStool");
        }
	}
	
	private void OnMouseUpAsButton ()
	{
        if (!GameManager.Instance.HUD.IsInputOverGUI)
        {
        }
	}
	
	private void DragStoolComplete()
    {
        Debug.Log("KitchenCartStoolController: Drag complete!");
		GameManager.Instance.State.IsKitchenCartStoolDragComplete = true;
		GameManager.Instance.HUD.QueueDialog("I think I can reach that vent, now.");
		GameManager.Instance.HUD.SoundEffects.Stop("KitchenCart_DragStool");
		
		// With the collider off, the stool gets no more mouse events.
		sprite.collider.enabled = false;
		
        GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
    }
}
