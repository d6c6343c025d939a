/*
 * Drives one clickable tile of the underground room's secret door puzzle, working with the
 * UndergroundRoomFrontSecretDoorSceneController on the sibling Background object. Three reusable
 * tween sequences animate selecting, removing and unselecting the tile. Each one starts after
 * scene.TileAnimate() and, when done, reports scene.TileAnimateComplete() followed by
 * TileSelected, TileRemoveComplete or TileUnselected. Clicks toggle selection, while Remove,
 * Unselect and UnselectWithDelay are called from outside. Start must have run before any of these,
 * because it sets scene and builds the sequences.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;

public class UndergroundRoomFrontSecretDoorTileController : MonoBehaviour
{
	private const float SELECT_ANIMATION_TIMING = .2f;
	private const float REMOVE_ANIMATION_TIMING = .2f;
	private const float UNSELECT_ANIMATION_TIMING = .2f;

	private UndergroundRoomFrontSecretDoorSceneController scene;
	private Sequence SelectAnimation;
	private Sequence RemoveAnimation;
	private Sequence UnselectAnimation;

	void Start()
	{
		// Needs a sibling named Background that carries the scene controller, since every state
		// change is reported to it.
		scene = this.gameObject.transform.parent.FindChild("Background").gameObject.GetComponent<UndergroundRoomFrontSecretDoorSceneController>();

		//SETUP ANIMATIONS
		SequenceParms selectParms = new SequenceParms();
		// AutoKill false keeps each sequence alive, so it can be restarted on every use instead of
		// being rebuilt.
		selectParms.AutoKill(false);
		selectParms.OnComplete(SelectAnimationComplete);
		SelectAnimation = new Sequence(selectParms);
		SelectAnimation.Append(HOTween.To(this.gameObject.GetComponent<tk2dSprite>(), SELECT_ANIMATION_TIMING, new TweenParms().Prop("scale", new Vector3(.9f, .9f, 1))));
		// Insert at 0 runs the fade alongside the scale, so selecting takes 0.2s in all, shrinking
		// to 90% size and 90% alpha.
		SelectAnimation.Insert(0, HOTween.To(this.gameObject.GetComponent<tk2dSprite>(), SELECT_ANIMATION_TIMING, new TweenParms().Prop("color", new Color(1.0f, 1.0f, 1.0f, .9f))));

		SequenceParms removeParms = new SequenceParms();
		removeParms.AutoKill(false);
		removeParms.OnComplete(RemoveAnimationComplete);
		RemoveAnimation = new Sequence(removeParms);
		RemoveAnimation.Append(HOTween.To(this.gameObject.GetComponent<tk2dSprite>(), REMOVE_ANIMATION_TIMING, new TweenParms().Prop("scale", new Vector3(.6f, .6f, 1))));
		// Removal shrinks the tile to 60% size while fading it fully out, over 0.2s.
		RemoveAnimation.Insert(0, HOTween.To(this.gameObject.GetComponent<tk2dSprite>(), REMOVE_ANIMATION_TIMING, new TweenParms().Prop("color", new Color(1.0f, 1.0f, 1.0f, 0.0f))));

		SequenceParms unselectParms = new SequenceParms();
		unselectParms.AutoKill(false);
		unselectParms.OnComplete(UnselectAnimationComplete);
		UnselectAnimation = new Sequence(unselectParms);
		UnselectAnimation.Append(HOTween.To(this.gameObject.GetComponent<tk2dSprite>(), UNSELECT_ANIMATION_TIMING, new TweenParms().Prop("scale", new Vector3(1, 1, 1))));
		// Unselecting restores full scale and full opacity.
		UnselectAnimation.Insert(0, HOTween.To(this.gameObject.GetComponent<tk2dSprite>(), UNSELECT_ANIMATION_TIMING, new TweenParms().Prop("color", new Color(1.0f, 1.0f, 1.0f, 1.0f))));
	}

	void Update()
	{

	}

	void OnMouseEnter()
	{
		//Swap to our new cursor
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Hand);
	}

	void OnMouseExit()
	{
		//Reset back to default cursor
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
	}

	void OnMouseUpAsButton()
	{
		// Clicks are ignored while the scene is committing. Otherwise an unselected tile plays the
		// select animation and a selected tile unselects.
		if(!scene.IsCommittingAnimation)
		{
			if(!scene.IsTileSelected(this.gameObject))
			{
				// Marks an animation as running before the sequence starts;
				// SelectAnimationComplete clears the mark.
				scene.TileAnimate();
				SelectAnimation.Restart();
			}
			else
			{
				Unselect();
			}
		}
	}

	public void Reset()
	{
		// Reactivates a tile that RemoveAnimationComplete hid.
		this.gameObject.SetActive(true);
	}

	private void SelectAnimationComplete()
	{
		scene.TileAnimateComplete();
		// The scene learns of the selection only after the animation has finished.
		scene.TileSelected(this.gameObject);
	}

	public void Remove()
	{
		scene.TileAnimate();
		RemoveAnimation.Restart();
	}

	private void RemoveAnimationComplete()
	{
		scene.TileAnimateComplete();
		Vector3 result = scene.TileRemoveComplete(this.gameObject);

		// A non-zero result moves the tile to that x and y, keeping its z, and plays the unselect
		// animation to restore it. Vector3.zero hides the tile instead, so zero can never serve as
		// a move target.
		if(result != Vector3.zero)
		{
			this.gameObject.transform.localPosition = new Vector3(result.x, result.y, this.gameObject.transform.localPosition.z);
			Unselect();
		}
		else
		{
			this.gameObject.SetActive(false);
		}
	}

	public void Unselect()
	{
		scene.TileAnimate();
		UnselectAnimation.Restart();
	}

	public void UnselectWithDelay()
	{
		// The tween to zero rotation takes 0.2s and then calls Unselect; on an unrotated tile this
		// only delays the unselect.
		HOTween.To(this.gameObject.transform, SELECT_ANIMATION_TIMING, new TweenParms().Prop("localRotation", new Vector3(0, 0, 0))
		       .OnComplete(Unselect));
	}

	private void UnselectAnimationComplete()
	{
		scene.TileAnimateComplete();
		scene.TileUnselected(this.gameObject);
	}
}
