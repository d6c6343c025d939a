/*
 * Draggable rock. Horizontal mouse movement slides the sprite and its shadow and spins it
 * according to x. Reaching the left limit of -420.5 marks the drag complete, sets
 * IsDoorwayRockDragComplete, queues a line and disables the collider. Update and OnMouseOver
 * together detect the pointer leaving so the cursor can be reset.
 */
using UnityEngine;

public class DoorwayRockController : MonoBehaviour {
	
	public GameObject Shadow;
	
	private tk2dSprite sprite;
	private bool isRockComplete = false;
	
	// capture cursor over states
	private bool didMouseOverThisFrame = false;
	/// <summary>
	/// isMouseOver is set on enter. didMouseOverThisFrame is set by OnMouseOver and cleared by
	/// Update. If an Update finds it unset, the pointer is treated as gone and the cursor returns
	/// to Default.
	/// </summary>
	private bool isMouseOver = false;
	
	// working data
	private Vector3 oldPos = Vector3.zero;

	void Start () {
		
		sprite = gameObject.GetComponent<tk2dSprite>();
	}
	
	void Update () {
		
		if (!didMouseOverThisFrame)
		{
			if (isMouseOver)
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
			
			isMouseOver = false;
		}
		else
		{
			didMouseOverThisFrame = false;
		}
	}
	
	void OnMouseEnter()
	{		
		if (!GameManager.Instance.HUD.IsInputOverGUI)
		{
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Hand);
			
			isMouseOver = true;
		}
	}
	
	void OnMouseExit()
	{
		if (!GameManager.Instance.HUD.IsInputOverGUI)
		{
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
		}
	}
	
	void OnMouseDown()
	{
		if (!GameManager.Instance.HUD.IsInputOverGUI)
		{
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Grip);
			 
			// Drag deltas are measured from this point and then from each previous drag position.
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
	
	
	void OnMouseDrag()
	{
		if (!GameManager.Instance.HUD.IsInputOverGUI && !isRockComplete)
		{
			// calculate delta
			Vector3 newpos = Input.mousePosition;
			Vector3 delta = newpos - oldPos;
			// Vertical mouse movement is discarded, so the rock only slides along x.
			delta.y = 0;
			
			Vector3 rp = sprite.transform.localPosition + delta;
			
			// The right edge clamps at 380.5 but still plays the move sound. The left edge at
			// -420.5 ends the puzzle, and isRockComplete then stops all further drags.
			if (rp.x > 380.5f)
			{
				rp.x = 380.5f;
				GameManager.Instance.HUD.SoundEffects.Play("Doorway_MoveRock", false, true);
			}
			else if (rp.x <= -420.5f)
			{
				rp.x = -420.5f;
				isRockComplete = true;
			}
			else
			{
				GameManager.Instance.HUD.SoundEffects.Play("Doorway_MoveRock", false, true);
			}
			
			// sprite 2
			Vector3 shadow = new Vector3(rp.x, Shadow.transform.localPosition.y, Shadow.transform.localPosition.z);
			Shadow.transform.localPosition = shadow;
			sprite.transform.localPosition = rp;
			
			// rotation
			float r = (1.0f - ((rp.x + 420.5f)/901.0f)) * 1800.0f + 160.2f;
			sprite.transform.localRotation = Quaternion.Euler(0.0f, 0.0f, r);
			
			oldPos = newpos;
			
			if (isRockComplete)
			{
				// Called after the final position and rotation are applied, so the rock rests
				// exactly at the left limit.
				DragRockComplete();
			}
		}
	}
	
	void OnMouseUp()
	{
		if (!GameManager.Instance.HUD.IsInputOverGUI)
		{
			if(isMouseOver)
				GameManager.Instance.SetActiveCursor(GameManager.CursorType.Hand);
			else
				GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);	
			
			GameManager.Instance.HUD.SoundEffects.Stop("Doorway_MoveRock");
		}
	}
	
	void OnMouseUpAsButton()
	{
		if (!GameManager.Instance.HUD.IsInputOverGUI)
		{
			
		}
	}
	
	private void DragRockComplete()
	{
		GameManager.Instance.State.IsDoorwayRockDragComplete = true;
		// DIALOG 84
		GameManager.Instance.HUD.QueueDialog("I think I can reach that crack, now.");
		GameManager.Instance.HUD.SoundEffects.Stop("Doorway_MoveRock");
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
		// With the collider off, no more mouse events reach the rock.
		this.gameObject.collider.enabled = false;
 	}
}
