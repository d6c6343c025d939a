/*
 * Lets the player drag the chair sideways until it uncovers the hidden compartment. OnMouseDown
 * records the pointer position, and OnMouseDrag moves the sprite by the horizontal pointer delta
 * within fixed limits. Crossing the right limit calls DragStoolComplete, which saves the state,
 * shows the compartment and disables the collider. Update and OnMouseOver together detect the
 * pointer leaving, so the cursor is reset.
 */
using UnityEngine;

public class GuardianSuiteChairController : MonoBehaviour {
    private tk2dSprite sprite;
    
    public GameObject HiddenCompartment;
    private bool isStoolComplete = false;

    /// <summary>
    /// Set by OnMouseOver and cleared by Update; a frame without it means the pointer has left.
    /// </summary>
    private bool didMouseOverThisFrame;
    private bool isMouseOver;
    /// <summary>
    /// Pointer position from the previous drag step, in screen pixels.
    /// </summary>
    private Vector3 oldPos = Vector3.zero;

	// Use this for initialization
	void Start () {
        sprite = GetComponent<tk2dSprite>();
    }
	
	// Update is called once per frame
	void Update () {
        // No OnMouseOver arrived since the last Update, so the pointer is gone: the cursor is
        // reset if it was hovering.
        if(didMouseOverThisFrame == false)
        {
            if(isMouseOver == true)
            {
                GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
            }
            isMouseOver = false;
        }
        else
            didMouseOverThisFrame = false;
    }
    
    void OnMouseEnter()
    {
        if (GameManager.Instance.HUD.IsInputOverGUI == false)
        {
            GameManager.Instance.SetActiveCursor(GameManager.CursorType.Hand);
            isMouseOver = true;
        }
    }
    
    void OnMouseExit() {
        if (GameManager.Instance.HUD.IsInputOverGUI == false)
        {
            GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
        }
    }

    void OnMouseDown() {
        if (GameManager.Instance.HUD.IsInputOverGUI == false)
        {
            GameManager.Instance.SetActiveCursor(GameManager.CursorType.Grip);
            oldPos = Input.mousePosition;
        }
    }

    void OnMouseOver() {
        if (GameManager.Instance.HUD.IsInputOverGUI == false)
        {
            didMouseOverThisFrame = true;
        }
    }

    void OnMouseDrag() {
        if (GameManager.Instance.HUD.IsInputOverGUI == false)
        {
            if (!isStoolComplete)
            {
                Vector3 newPos = Input.mousePosition;

                // Only the horizontal pixel delta is used, added straight to local x, so the chair
                // follows the pointer one to one along x.
                Vector3 diff = newPos - oldPos;
                diff.y = 0.0f;
                Vector3 localPos = sprite.transform.localPosition + diff;

                // Example: at x -260 a 15 px move gives -245, which is clamped to -250.5 and ends
                // the drag; from -300 a -100 px move is held at the left limit of -352.5.
                if (localPos.x > -250.5f)
                {
                    isStoolComplete = true;
                    localPos.x = -250.5f;

                    GameManager.Instance.HUD.SoundEffects.Play("GuardianSuite_DragChair", false, true);
                }
                else if (localPos.x <= -352.5f)
                {
                    localPos.x = -352.5f;
                }
                else
                {
                    // The drag sound plays only while the chair moves between the limits or on
                    // completion, not while it is pressed against the left end.
                    GameManager.Instance.HUD.SoundEffects.Play("GuardianSuite_DragChair", false, true);
                }

                sprite.transform.localPosition = localPos;

                // Storing the new position makes the next delta relative to this step.
                oldPos = newPos;

                if (isStoolComplete)
                {
                    DragStoolComplete();
                }
            }
        }
    }

    void OnMouseUp() {
        if (GameManager.Instance.HUD.IsInputOverGUI == false)
        {
            // After a release, the hand cursor comes back only if the pointer is still over the
            // chair.
            if (isMouseOver)
            {
                GameManager.Instance.SetActiveCursor(GameManager.CursorType.Hand);
            }
            else
            {
                GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
            }
            GameManager.Instance.HUD.SoundEffects.Stop("GuardianSuite_DragChair");
        }
    }

    void OnMouseUpAsButton()
    {
        if (GameManager.Instance.HUD.IsInputOverGUI == false)
        {
        }
    }
    

    /// <summary>
    /// Runs once, since isStoolComplete blocks further drags and the disabled collider stops mouse
    /// events.
    /// </summary>
    private void DragStoolComplete()
    {
        Debug.Log("GuardianSuiteChairController: Drag complete!");
        GameManager.Instance.State.IsGuardianSuiteChairDragComplete = true;
        HiddenCompartment.SetActive(true);
        GameManager.Instance.HUD.SoundEffects.Stop("GuardianSuite_DragChair");
        sprite.collider.enabled = false;
        GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
    }
}
