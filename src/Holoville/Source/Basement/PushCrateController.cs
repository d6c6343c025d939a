using UnityEngine;

/// <summary>
/// The crate can only be dragged left or right. Reaching x 160.5 marks the push as done, and that
/// happens only once.
/// </summary>
public class PushCrateController : MonoBehaviour
{
	// Variables..
	private tk2dSprite sprite;
	/// <summary>
	/// Last mouse position in screen pixels; each drag step moves the crate by the pixel
	/// difference.
	/// </summary>
	private Vector3 oldPos = Vector3.zero;
	private bool isCrateComplete;
	/// <summary>
	/// OnMouseOver sets this and Update clears it. If a frame passes without OnMouseOver, Update
	/// treats the pointer as gone.
	/// </summary>
	private bool didMouseOverThisFrame;
	private bool isMouseOver;

	// Initialization..
	void Start()
	{
		// Store components..
		sprite = GetComponent<tk2dSprite>();
	}

	// Update is called once per frame..
	void Update()
	{
		// Is the mouse still over this object? If not, then...
		if (didMouseOverThisFrame == false)
		{
			// Check to see if the cursor should reset..
			if (isMouseOver == true)
			{
				// The cursor is reset only when this crate had set the hover cursor, so it does
				// not override another object's cursor.
				GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
			}
		
			isMouseOver = false;
		}
		else
		{
			didMouseOverThisFrame = false;
		}
	}

	// Unity3D methods triggered by user input..
	void OnMouseEnter()
	{
		// First, check to see if the user is over the inventory bar..
		if (GameManager.Instance.HUD.IsInputOverGUI == false)
		{
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Hand);
			isMouseOver = true;
		}
	}

	void OnMouseExit()
	{
		if (GameManager.Instance.HUD.IsInputOverGUI == false)
		{
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
		}
	}

	/// <summary>
	/// Pressing records the starting mouse position, so the first drag step measures from the press
	/// point.
	/// </summary>
	void OnMouseDown()
	{
		// First, check to see if the user is over the inventory bar..
		if (GameManager.Instance.HUD.IsInputOverGUI == false)
		{
			// Update cursor..
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Grip);
		
			// Reset values..
			oldPos = Input.mousePosition;
		}
	}
	
	void OnMouseOver()
	{
		// First, check to see if the user is over the inventory bar..
		if (GameManager.Instance.HUD.IsInputOverGUI == false)
		{
			// Set flag..
			didMouseOverThisFrame = true;
		}
	}

	void OnMouseDrag()
	{
		// First, check to see if the user is over the inventory bar..
		if (GameManager.Instance.HUD.IsInputOverGUI == false)
		{
			// First, check to see if the crate is already complete..
			if (isCrateComplete == false)
			{
				// Store the new position..
				Vector3 pos = Input.mousePosition;

				// Determine how far the user wants to move the object..
				Vector3 delta = (pos - oldPos);
				// Vertical mouse motion is dropped, so the crate slides only along x.
				delta.y = 0;

				// Move a crate..
				Vector3 newPos = sprite.transform.localPosition + delta;
				// Left stop is at -240.5. For example, x -238 with a delta of -5 gives -243, which
				// is clamped to -240.5.
				if (newPos.x < -240.5f)
				{
					// Clamp data..
					newPos.x = -240.5f;
				
					// Play sound..
					GameManager.Instance.HUD.SoundEffects.Play("Basement_DragCrate", false, true);
				}
				else if (newPos.x >= 160.5f)
				{
					// Clamp data..
					newPos.x = 160.5f;
					// Once set, this flag blocks every later drag, so PushCrateComplete runs a
					// single time.
					isCrateComplete = true;
				}
				else
				{
					// Play sound..
					GameManager.Instance.HUD.SoundEffects.Play("Basement_DragCrate", false, true);
				}

				// Update the value..
				sprite.transform.localPosition = newPos;

				// Save position and reset mouse state..
				oldPos = pos;
				
				// Is the crate complete?
				if (isCrateComplete == true)
				{
					// Call method..
					PushCrateComplete();
				}
			}
		}
	}

	/// <summary>
	/// On release the cursor shows Hand if the pointer is still over the crate, otherwise Default,
	/// and the drag sound stops.
	/// </summary>
	void OnMouseUp()
	{
		// First, check to see if the user is over the inventory bar..
		if (GameManager.Instance.HUD.IsInputOverGUI == false)
		{
			// Check for a collision..
			if (isMouseOver == true)
			{
				GameManager.Instance.SetActiveCursor(GameManager.CursorType.Hand);				
			}
			else
			{
				GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);				
			}

			// Stop crate sound..
			GameManager.Instance.HUD.SoundEffects.Stop("Basement_DragCrate");
		}
	}

	void OnMouseUpAsButton()
	{
		// First, check to see if the user is over the inventory bar..
		if (GameManager.Instance.HUD.IsInputOverGUI == false)
		{
		}
	}

	// Private core methods..
	void PushCrateComplete()
	{
		// Update state..
		GameManager.Instance.State.IsIntroductionBasementPushCrateComplete = true;

		// Show dialog..
		GameManager.Instance.HUD.QueueDialog("I think I can reach that window, now.");
		
		// Stop crate sound..
		GameManager.Instance.HUD.SoundEffects.Stop("Basement_DragCrate");
		
		// Disable the crate's collider..
		sprite.collider.enabled = false;
		
		// Reset cursor..
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
	}
}
