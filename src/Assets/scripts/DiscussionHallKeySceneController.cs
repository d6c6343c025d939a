/*
 * Key-slot embed scene. Start builds one HOTween unlock sequence. Clicking with StarKey selected
 * plays two sounds and sets the key-placed and stairs-animation-queued flags. It then removes the
 * key from inventory and plays the sequence. When the sequence completes, it closes the embed
 * panel. With no item selected, a click gives a hint line; any other item is returned with a
 * refusal line.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;

public class DiscussionHallKeySceneController : MonoBehaviour {
	
	public GameObject Key;
	public GameObject RotateLeft;
	public GameObject RotateRight;
	public GameObject InnerPiece;
	
	/// <summary>
	/// Built in Start and played from OnMouseUpAsButton, so Start must have run before the first
	/// click.
	/// </summary>
	private Sequence UnlockSequence;
	
	void Start () 
	{		
		// animation
		SequenceParms seqParams = new SequenceParms();
		// AutoKill disposes the sequence once it finishes, so it is meant to run one time.
		seqParams.AutoKill(true);
		seqParams.OnComplete(new TweenDelegate.TweenCallback(UnlockAnimationComplete));
		// Timeline: the key fades to white from 0 to 0.5 s and then turns -90 degrees relative
		// from 0.5 to 1.5 s. The inner piece (-90), left ring (+360) and right ring (-360) are
		// inserted at 0.5 s for 1 s, so all rotations run together and end at 1.5 s.
		UnlockSequence = new Sequence(seqParams);
		
		// glow
		UnlockSequence.Append(HOTween.To(Key.GetComponent<tk2dSprite>(), 0.5f,
			new TweenParms().Prop("color", Color.white)));
		
		// rotate key
		UnlockSequence.Append(HOTween.To(Key.transform, 1.0f,
			new TweenParms().Prop("localRotation", new Vector3(0, 0, -90), true)));
		// rotate inner piece
		UnlockSequence.Insert(0.5f, HOTween.To(InnerPiece.transform, 1.0f,
			new TweenParms().Prop("localRotation", new Vector3(0, 0, -90), true)));
		
		// rotate inner ring left
		UnlockSequence.Insert(0.5f, HOTween.To(RotateLeft.transform, 1.0f,
			new TweenParms().Prop("localRotation", new Vector3(0, 0, 360), true)));
		
		// rotate inner ring right
		UnlockSequence.Insert(0.5f, HOTween.To(RotateRight.transform, 1.0f,
			new TweenParms().Prop("localRotation", new Vector3(0, 0, -360), true)));
	
	}
	
	void Update () {
	
	}
	
		
	private void Navigate()
	{
		
	}
	
		
	private void ItemAdded(HUDController.InventoryItem item)
	{
		
		// Closes this embed when the added item is the parent scene's all-items reward, looking up
		// the child named EmbedPanel under the parent.
		if (this.gameObject.transform.parent.gameObject.GetComponent<HOScene>().TypeOfScene == HOScene.SceneType.Embed &&
			item == this.gameObject.transform.parent.gameObject.GetComponent<HOScene>().AllItemsFoundReward)
		{
			this.gameObject.transform.parent.FindChild("EmbedPanel").GetComponent<EmbedScenePanelController>().CloseEmbed();	
		}
	}
	
	private void HiddenObjectsFound()
	{
	
	}
	
	
	void OnMouseEnter()
	{
		// The hand cursor signals that only StarKey can be used here; every other selection,
		// including none, shows the magnifier.
		if (GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.StarKey)
		{
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Hand);
		}
		else
		{
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Magnifier);
		}
	}
	
	void OnMouseExit()
	{
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
	}
	
	void OnMouseUpAsButton()
	{
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
		
		// if selected item
		if (GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.StarKey)
		{
			// play animation
			GameManager.Instance.HUD.SoundEffects.Play("DiscussionHallKey_PlaceKey");
			GameManager.Instance.HUD.SoundEffects.Play("DiscussionHallKey_UseKey", false, false, 0.5f);
			
			GameManager.Instance.State.IsDiscussionHallKeyKeyPlaced = true;
			// This queued flag is consumed by DiscussionHallSceneController.Navigate, which clears
			// it and starts the stairs frame animation on the next visit to the hall.
			GameManager.Instance.State.IsDiscussionHallStairsAnimationQueued = true;
			
			GameManager.Instance.HUD.RemoveItemFromInventory(HUDController.InventoryItem.StarKey);
			
			UnlockSequence.Play();
		}
		// if no item selected
		else if (GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None)
		{	
			GameManager.Instance.HUD.QueueDialog("How oddly shaped...something strange must belong here.");	
		}
		// other Items
		else
		{
			GameManager.Instance.HUD.QueueDialog("I don't think I can use this on that.");
			// return item to sender
			GameManager.Instance.HUD.ReturnSelectedItem();
		}		
	}
	
	private void UnlockAnimationComplete()
	{
		// Runs from the sequence's OnComplete, so the embed closes only after all tweens finish,
		// 1.5 s after Play.
		this.gameObject.transform.parent.FindChild("EmbedPanel").GetComponent<EmbedScenePanelController>().CloseEmbed();	
	}

}
