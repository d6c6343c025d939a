/*
 * Runs a nightstand note interaction in stages. The first click with no item selected fades the
 * three small note sprites out and the three large ones in, and each later click adds one large
 * note to the scene's journal. m_noteShown carries the stage from click to click and also picks
 * the hover cursor. The small collider is turned off on the first click, the large collider is
 * turned on when the fade ends, and it is turned off again after the third note. Input is blocked
 * during the fade and for one second after each journal entry.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Holoville.HOTween;
using Holoville.HOTween.Core;

public class HotelRoomNightstandNotesController : MonoBehaviour
{
    public GameObject SmallNote1;
    public GameObject SmallNote2;
    public GameObject SmallNote3;
    public GameObject LargeNote1;
    public GameObject LargeNote2;
    public GameObject LargeNote3;
    public BoxCollider SmallCollider;
    public BoxCollider LargeCollider;

    /// <summary>
    /// Stage counter: 0 before the fade, then 1, 2 or 3 to say which large note the next click
    /// files. It never goes past 3; the last stage turns off LargeCollider instead.
    /// </summary>
    private int m_noteShown = 0;

	// Use this for initialization
	void Start ()
	{
	    
	}
	
	// Update is called once per frame
	void Update ()
	{
	}

    /// <summary>
    /// Called when the mouse enters the area of the notes.
    /// </summary>
    void OnMouseEnter()
    {
        // Only change the cursor if no item is selected.
        if (enabled && !GameManager.Instance.HUD.IsInputOverGUI && GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None)
        {
            // Hand invites the first click; once the large notes are showing (counter above 0),
            // the checkmark cursor is shown instead.
            GameManager.Instance.SetActiveCursor(m_noteShown == 0 ? GameManager.CursorType.Hand : GameManager.CursorType.Checkmark);
        }
    }
    void OnMouseExit()
    {
        // Only revert to the default cursor if no item is selected.
        if (enabled && !GameManager.Instance.HUD.IsInputOverGUI && GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None)
        {
            GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
        }
    }

    /// <summary>
    /// Plays the take-note sound and holds input for one second. Only the call for the third note
    /// (lastNote true) sets the read flag, and only after the wait.
    /// </summary>
    private IEnumerator DelayInput(bool lastNote)
    {

        GameManager.Instance.HUD.SoundEffects.Play("HotelRoom_Nightstand_TakeNote");
        GameManager.Instance.HUD.BlockInput();
        yield return new WaitForSeconds(1);
        GameManager.Instance.HUD.AllowInput();
        if (lastNote)
        {
            GameManager.Instance.State.IsHotelRoomNightstandNotesRead = true;
        }
    }

    /// <summary>
    /// Called when the mouse is released.
    /// </summary>
    void OnMouseUpAsButton()
    {
        if (enabled && !GameManager.Instance.HUD.IsInputOverGUI)
        {
            // The cursor is reset before branching, so both item and no-item clicks leave the
            // default cursor.
            GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);

            if (GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None)
            {
                if (m_noteShown == 0)
                {
                    SmallCollider.enabled = false;
                    GameManager.Instance.HUD.BlockInput();
                    GameManager.Instance.HUD.QueueDialog("These must be some notes Thomas has written.");
                    // Input and LargeCollider come back only when the whole one-second sequence
                    // completes.
                    var notesSeq = new Sequence(new SequenceParms().OnComplete(() =>
                    {
                        LargeCollider.enabled = true;
                        GameManager.Instance.HUD.AllowInput();
                    }));
                    // All six tweens are inserted at time 0, so they run together: small notes
                    // fade to alpha 0 while large notes go to opaque white.
                    notesSeq.Insert(0, HOTween.To(SmallNote1.GetComponent<tk2dSprite>(), 1, new TweenParms().Prop("color", new Color(1,1,1,0))));
                    notesSeq.Insert(0, HOTween.To(SmallNote2.GetComponent<tk2dSprite>(), 1, new TweenParms().Prop("color", new Color(1, 1, 1, 0))));
                    notesSeq.Insert(0, HOTween.To(SmallNote3.GetComponent<tk2dSprite>(), 1, new TweenParms().Prop("color", new Color(1, 1, 1, 0))));
                    notesSeq.Insert(0, HOTween.To(LargeNote1.GetComponent<tk2dSprite>(), 1, new TweenParms().Prop("color", Color.white)));
                    notesSeq.Insert(0, HOTween.To(LargeNote2.GetComponent<tk2dSprite>(), 1, new TweenParms().Prop("color", Color.white)));
                    notesSeq.Insert(0, HOTween.To(LargeNote3.GetComponent<tk2dSprite>(), 1, new TweenParms().Prop("color", Color.white)));
                    notesSeq.Play();
                    // The counter advances as soon as the sequence starts, not when it ends.
                    m_noteShown = 1;
                }
                else if (m_noteShown == 1)
                {
                    GetComponentInParent<HOScene>().AddContentToJournal(LargeNote1);
                    StartCoroutine(DelayInput(false));
                    m_noteShown = 2;
                }
                else if (m_noteShown == 2)
                {
                    GetComponentInParent<HOScene>().AddContentToJournal(LargeNote2);
                    StartCoroutine(DelayInput(false));
                    m_noteShown = 3;
                }
                else if (m_noteShown == 3)
                {
                    GetComponentInParent<HOScene>().AddContentToJournal(LargeNote3);
                    StartCoroutine(DelayInput(true));
                    LargeCollider.enabled = false;
                }
            }
            else
            {
                // With an item selected, the item goes back to the inventory and the stage does
                // not change.
                GameManager.Instance.HUD.ReturnSelectedItem();
                GameManager.Instance.HUD.QueueDialog("I don't think I can use this on that.");
            }
        }
    }
}
