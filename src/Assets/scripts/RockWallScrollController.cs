/*
 * Runs a two-click pickup of the rock-wall scroll. The first click cross-fades the small scroll
 * sprite out and the large one in while input is blocked. The second adds the large scroll to the
 * journal and starts DelayInput, which plays a sound, blocks input for one second and then sets
 * State.ScrollTaken. The enabled collider decides which step a click runs.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;

public class RockWallScrollController : MonoBehaviour
{
	public GameObject SmallScroll;
	public GameObject LargeScroll;

	public BoxCollider SmallCollider;
	public BoxCollider LargeCollider;

	void Start()
	{

	}

	void Update()
	{

	}

	void OnMouseEnter()
	{
		if (enabled && !GameManager.Instance.HUD.IsInputOverGUI && GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None)
		{
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Hand);
		}
	}

	void OnMouseExit()
	{
		if (enabled && !GameManager.Instance.HUD.IsInputOverGUI && GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None)
		{
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
		}
	}

	private IEnumerator DelayInput()
	{
		GameManager.Instance.HUD.SoundEffects.Play("Scroll Open");
		GameManager.Instance.HUD.BlockInput();
		// ScrollTaken is set only after this second, so code polling it sees the change one second
		// after the click.
		yield return new WaitForSeconds(1);
		GameManager.Instance.HUD.AllowInput();
		GameManager.Instance.State.ScrollTaken = true;
	}
	
	void OnMouseUpAsButton()
	{
		if (enabled && !GameManager.Instance.HUD.IsInputOverGUI)
		{
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
			if (GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None)
			{
				if (SmallCollider.enabled)
				{
					SmallCollider.enabled = false;
					GameManager.Instance.HUD.BlockInput();

					Sequence sequence = new Sequence(new SequenceParms().OnComplete(() =>
					                                                                {
						// Enabled only when both 1 s fades complete, so the second step cannot
						// start mid-fade.
						LargeCollider.enabled = true;
						GameManager.Instance.HUD.AllowInput();
					}));

					sequence.Insert(0, HOTween.To(SmallScroll.GetComponent<tk2dSprite>(), 1.0f, new TweenParms().Prop("color", new Color(1, 1, 1, 0))));
					sequence.Insert(0, HOTween.To(LargeScroll.GetComponent<tk2dSprite>(), 1.0f, new TweenParms().Prop("color", Color.white)));

					sequence.Play();
				}
				else if (LargeCollider.enabled)
				{
					GetComponentInParent<HOScene>().AddContentToJournal(LargeScroll);
					StartCoroutine(DelayInput());

					// This leaves both colliders off, so further empty-hand clicks only reset the
					// cursor.
					LargeCollider.enabled = false;
				}
			}
			else
			{
				// Any selected item is handed back with a refusal line.
				GameManager.Instance.HUD.ReturnSelectedItem();
				GameManager.Instance.HUD.QueueDialog("I don't think I can use this on that.");
			}
		}
	}
}
