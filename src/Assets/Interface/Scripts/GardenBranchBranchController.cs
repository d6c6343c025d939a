/*
 * Lets the player cut the garden branch with the machete. A click with the machete hides the
 * branch and its twigs and leaf, starts the cut animation along with a timed series of cutting
 * sounds, and records the branch as taken. It also queues the waterfall animation. Once the cut
 * animation completes, the branch item is granted and both branch objects are hidden. Any other
 * selected item only produces a line of dialog.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Holoville.HOTween;
using Holoville.HOTween.Core;

public class GardenBranchBranchController : MonoBehaviour {
    /// <summary>
    /// Twig1, Twig2 and Leaf are decorations removed as soon as the cut starts. CutBranch holds the
    /// animator that plays the cutting.
    /// </summary>
    public GameObject Twig1;
    public GameObject Twig2;
    public GameObject Leaf;
    public GameObject CutBranch;

    // Use this for initialization
	void Start () {
        // Assigning rather than adding makes CutBranchComplete the only completion handler on that
        // animator.
        CutBranch.GetComponent<tk2dSpriteAnimator>().AnimationCompleted = CutBranchComplete;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnMouseEnter() {
        GameManager.Instance.SetActiveCursor(GameManager.CursorType.Hand);
    }
    void OnMouseExit() {
        GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
    }
    /// <summary>
    /// Plays the cutting sound five times, at about 0.5, 0.95, 1.75, 2.25 and 2.75 seconds after
    /// the click, to line up with the cut animation.
    /// </summary>
    IEnumerator PlaySfx() {
        yield return new WaitForSeconds(.5f);
        GameManager.Instance.HUD.SoundEffects.Play("GardenBranch_CutBranch");
        yield return new WaitForSeconds(.45f);
        GameManager.Instance.HUD.SoundEffects.Play("GardenBranch_CutBranch");
        yield return new WaitForSeconds(.8f);
        GameManager.Instance.HUD.SoundEffects.Play("GardenBranch_CutBranch");
        yield return new WaitForSeconds(.5f);
        GameManager.Instance.HUD.SoundEffects.Play("GardenBranch_CutBranch");
        yield return new WaitForSeconds(.5f);
        GameManager.Instance.HUD.SoundEffects.Play("GardenBranch_CutBranch");
    }

    void OnMouseUpAsButton() {
        GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
        if (GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.Machete) {
            // Disabling the collider at once stops repeated clicks while the animation and the
            // sounds run.
            this.collider.enabled = false;
            this.StartCoroutine(PlaySfx());
            GameManager.Instance.State.IsGardenBranchBranchTaken = true;
            // This flag tells the garden scene to play the waterfall start animation the next time
            // it is entered.
            GameManager.Instance.State.IsGardenWaterfallAnimationQueued = true;
            Twig1.SetActive(false);
            Twig2.SetActive(false);
            Leaf.SetActive(false);
            // A clear tint hides the uncut branch sprite while the object stays active, so the
            // coroutine and the completion handler can still run on it.
            this.gameObject.GetComponent<tk2dSprite>().color = Color.clear;
            CutBranch.GetComponent<tk2dSpriteAnimator>().Play();
            // The machete is consumed only when the corridor rope and the town-centre root have
            // also been cut. Otherwise it goes back to the inventory for those other uses.
            if (GameManager.Instance.State.IsCorridorStatueRopeCut && GameManager.Instance.State.IsTownCenterRootCut) {
                GameManager.Instance.HUD.RemoveItemFromInventory(HUDController.InventoryItem.Machete);
            } else {
                GameManager.Instance.HUD.ReturnSelectedItem();
            }
        }  else if (GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None) {
            GameManager.Instance.HUD.QueueDialog("The branch is strong; I'll need to use something to remove it.");
        } else {
            GameManager.Instance.HUD.QueueDialog("I don't think I can use this on that.");
            GameManager.Instance.HUD.ReturnSelectedItem();

        }
    }
    /// <summary>
    /// The TreeBranch dialog appears only after the animation ends, and hiding this object
    /// afterwards keeps the branch gone.
    /// </summary>
    private void CutBranchComplete(tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip) {
        GameManager.Instance.HUD.ShowInventoryDialog(HUDController.InventoryItem.TreeBranch);
        this.gameObject.SetActive(false);
        CutBranch.SetActive(false);
    }
}
