/*
 * The hot fireplace knob can be taken only with the forceps selected. That click uses up the
 * forceps, blocks HUD input and plays a grabbing animation on a separate object, and a coroutine
 * hides the knob itself after 1.7 seconds. When the animation completes, its callback restores
 * input, marks the knob as taken, shows the hot knob inventory dialog and hides the animation
 * object. Any other click only queues a warning line.
 */
using UnityEngine;
using System.Collections;

public class FireplaceKnobController : MonoBehaviour {
    public GameObject GrabbingKnob;

	// Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
	    
	}


    /// <summary>
    /// Handle the mouse enter events for cursor management.
    /// </summary>
    void OnMouseEnter()
    {
        if (GameManager.Instance.HUD.IsInputOverGUI == false)
        {
            GameManager.Instance.SetActiveCursor(GameManager.CursorType.Hand);
        }
    }

    void OnMouseExit()
    {
        if (GameManager.Instance.HUD.IsInputOverGUI == false)
        {
            GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
        }
    }

    void CompleteGrabAnimation(tk2dSpriteAnimator caller, tk2dSpriteAnimationClip currentClip)
    {
        GameManager.Instance.HUD.AllowInput();

        GameManager.Instance.State.IsEllysApartmentKnobTaken = true;

        GameManager.Instance.HUD.ShowInventoryDialog(HUDController.InventoryItem.HotKnob);

        GrabbingKnob.SetActive(false);
    }

    IEnumerator DelayHideKnob()
    {
        yield return new WaitForSeconds(1.7f);
        gameObject.SetActive(false);
    }

    void OnMouseUpAsButton()
    {
        if (GameManager.Instance.HUD.IsInputOverGUI == false)
        {
            if (GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.Forceps)
            {
                GameManager.Instance.HUD.RemoveItemFromInventory(HUDController.InventoryItem.Forceps);
                // Input stays blocked until CompleteGrabAnimation calls AllowInput, so the player
                // cannot act during the grab.
                GameManager.Instance.HUD.BlockInput();
                GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
                GrabbingKnob.SetActive(true);

                tk2dSpriteAnimator anim = GrabbingKnob.GetComponent<tk2dSpriteAnimator>();

                anim.AnimationCompleted += CompleteGrabAnimation;
                anim.Play();

                // This timer runs apart from the animation, so the static knob vanishes after 1.7
                // s rather than when the clip ends.
                StartCoroutine(DelayHideKnob());
            }
            else
            {
                GameManager.Instance.HUD.QueueDialog("Ouch! That is hot! I had better find something to grab it with.");
            }
        }
    }
}
