/*
 * Drives the courtyard lock. Its two halves slide apart in a reusable tween sequence once the
 * pillars puzzle is solved, and the same sequence plays in reverse when the key is taken. Clicking
 * while holding an item returns that item, and clicking before the puzzle is solved gives a hint.
 * Opening sets IsCourtyardKeyLockOpened and disables this collider, so later clicks reach the key.
 * Input is blocked for two seconds in both directions, matching the longest tween.
 */
using Holoville.HOTween;
using Holoville.HOTween.Core;
using System.Collections;
using UnityEngine;

public class CourtyardKeyLockController : MonoBehaviour
{
    public GameObject Left;

    public GameObject Right;

    private Sequence LockOpeningSequence;

    public CourtyardKeyLockController()
    {
    }

    private void Start()
    {
        SequenceParms sequenceParma = new SequenceParms();
        // With AutoKill off, the sequence survives after finishing, so DoCloseLock can play it
        // backwards later.
        sequenceParma.AutoKill(false);
        LockOpeningSequence = new Sequence(sequenceParma);
        // Moves are relative (true): Right shifts by (+100, -100) and Left by (-100, +100).
        // Rotations finish in 1 second while the moves take 2.
        LockOpeningSequence.Append(HOTween.To(Right.transform, 2f, (new TweenParms()).Prop("localPosition", new Vector3(100f, -100f, 0f), true)));
        LockOpeningSequence.Insert(0f, HOTween.To(Right.transform, 1f, (new TweenParms()).Prop("localRotation", new Vector3(0f, 0f, -45f), true)));
        LockOpeningSequence.Insert(0f, HOTween.To(Left.transform, 2f, (new TweenParms()).Prop("localPosition", new Vector3(-100f, 100f, 0f), true)));
        LockOpeningSequence.Insert(0f, HOTween.To(Left.transform, 1f, (new TweenParms()).Prop("localRotation", new Vector3(0f, 0f, -45f), true)));
    }

    private void Update()
    {
    }

    private void OnMouseEnter()
    {
        GameManager.Instance.SetActiveCursor(GameManager.CursorType.Hand);
    }

    private void OnMouseExit()
    {
        GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
    }

    private IEnumerator DoCloseLock()
    {
        GameManager.Instance.HUD.BlockInput();
        // Complete jumps to the fully open pose first, so backward play always starts from there.
        LockOpeningSequence.Complete();
        LockOpeningSequence.PlayBackwards();
        GameManager.Instance.HUD.SoundEffects.Play("CourtyardKey_OpenSun", false, false, 0.5f);
        yield return new WaitForSeconds(2f);
        GameManager.Instance.HUD.AllowInput();
        // The key is recorded as taken only after the two-second close animation, while the key
        // object itself is already hidden.
        GameManager.Instance.State.IsCourtyardKeyKeyTaken = true;
        GameManager.Instance.HUD.ShowInventoryDialog(HUDController.InventoryItem.StarKey);
    }

    public void CloseLock()
    {
        StartCoroutine(DoCloseLock());
    }

    private IEnumerator OpenLock()
    {
        GameManager.Instance.HUD.SoundEffects.Play("CourtyardKey_OpenSun");
        GameManager.Instance.State.IsCourtyardKeyLockOpened = true;
        base.gameObject.GetComponent<Collider>().enabled = false;
        GameManager.Instance.HUD.BlockInput();
        LockOpeningSequence.Play();
        yield return new WaitForSeconds(2f);
        GameManager.Instance.HUD.AllowInput();
    }

    private void OnMouseUpAsButton()
    {
        GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
        if (GameManager.Instance.HUD.SelectedItem != HUDController.InventoryItem.None)
        {
            GameManager.Instance.HUD.QueueDialog("I don't think I can use this on that.");
            GameManager.Instance.HUD.ReturnSelectedItem();
            return;
        }
        if (GameManager.Instance.State.IsCourtyardPillarsPuzzleCompleted)
        {
            StartCoroutine(OpenLock());
            return;
        }
        GameManager.Instance.HUD.QueueDialog("I think I see seams, but it doesn't move.");
    }
}
