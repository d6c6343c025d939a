/*
 * Builds a one-shot fade sequence when the scene starts and plays it when the player clicks the
 * boulder with the tree branch selected; the embed panel closes when the sequence finishes. The
 * click handler records the moved boulder in the shared GameManager state, removes the branch from
 * the inventory and plays the sequence. The sequence's completion callback then closes the sibling
 * EmbedPanel. Any other selected item is handed back with a refusal line, and clicking with no
 * item gives a hint line instead.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;

public class ArenaBoulderSceneController : MonoBehaviour {
	
	public GameObject Boulder1;
	public GameObject Boulder2;
	public GameObject Branch1;
	public GameObject Branch2;
	
	/// <summary>
	/// Built once in Start and played only from the branch click. AutoKill lets HOTween dispose of
	/// it once it completes.
	/// </summary>
	private Sequence BoulderSequence;

	void Start() {
		SequenceParms BoulderSequenceParms = new SequenceParms();
		BoulderSequenceParms.AutoKill(true);
		BoulderSequenceParms.OnComplete(new TweenDelegate.TweenCallback(BoulderAnimationComplete));
		BoulderSequence = new Sequence(BoulderSequenceParms);
		
		// Append places a tween after the current end of the sequence, and Insert places it at an
		// absolute time. Branch1 fades in over 0 to 0.5 s, then fades out over 0.5 to 1.0 s while
		// Branch2 fades in. Boulder1 then fades out over 1.0 to 1.5 s while Boulder2 fades in,
		// giving 1.5 s in total.
		BoulderSequence.Append(HOTween.To(Branch1.GetComponent<tk2dSprite>(), 0.5f, new TweenParms().Prop("color", Color.white)));
		BoulderSequence.Append(HOTween.To(Branch1.GetComponent<tk2dSprite>(), 0.5f, new TweenParms().Prop("color", Color.clear)));
		BoulderSequence.Insert(0.5f, HOTween.To(Branch2.GetComponent<tk2dSprite>(), 0.5f, new TweenParms().Prop("color", Color.white)));
		BoulderSequence.Append(HOTween.To(Boulder1.GetComponent<tk2dSprite>(), 0.5f, new TweenParms().Prop("color", Color.clear)));
		BoulderSequence.Insert(1.0f, HOTween.To(Boulder2.GetComponent<tk2dSprite>(), 0.5f, new TweenParms().Prop("color", Color.white)));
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
	
    void OnMouseUpAsButton() {
        GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
        if (GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.TreeBranch) {
            GameManager.Instance.HUD.SoundEffects.Play("ArenaBoulder_LeverBoulder", false, false, 0.75f);
            // ArenaSceneController.Navigate reads the queued flag and plays the boulder rolling
            // animation the next time the arena view is shown.
            GameManager.Instance.State.IsArenaBoulderBoulderMoved = true;
            GameManager.Instance.State.IsArenaBoulderAnimationQueued = true;
            GameManager.Instance.HUD.RemoveItemFromInventory(HUDController.InventoryItem.TreeBranch);
            BoulderSequence.Play();
        } else if (GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None) {
            GameManager.Instance.HUD.QueueDialog("That boulder is just too heavy for me to move out of the way.");
        } else {
            GameManager.Instance.HUD.QueueDialog("I don't think I can use this on that.");
            GameManager.Instance.HUD.ReturnSelectedItem();
        }
    }
    
    void Navigate() {
		
    }
	
    /// <summary>
    /// Only acts when the parent scene is an embed: receiving that scene's all-items-found reward
    /// closes the embed panel, and any other item is ignored.
    /// </summary>
    void ItemAdded(HUDController.InventoryItem item) {
       if (this.gameObject.transform.parent.gameObject.GetComponent<HOScene>().TypeOfScene == HOScene.SceneType.Embed) {
			if (item == this.gameObject.transform.parent.gameObject.GetComponent<HOScene>().AllItemsFoundReward) {
				this.gameObject.transform.parent.FindChild("EmbedPanel").GetComponent<EmbedScenePanelController>().CloseEmbed();
			}
       }
    }
	
    void HiddenObjectsFound() {
		
    }
	
	/// <summary>
	/// Completion callback of BoulderSequence, so the embed closes only after the full 1.5 s
	/// animation.
	/// </summary>
	void BoulderAnimationComplete() {
		this.gameObject.transform.parent.FindChild("EmbedPanel").GetComponent<EmbedScenePanelController>().CloseEmbed();
	}
}
