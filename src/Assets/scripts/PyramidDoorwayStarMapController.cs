/*
 * Runs a two-click pickup of the star map, available only after State.TalkedToKamalaChapter5. The
 * first click cross-fades the small map sprite out and the large one in. The second fades the
 * large one out, records it in the journal, sets StarMapTaken and shows the StarMap inventory
 * dialog. Which of the two colliders is enabled decides which step a click runs.
 */
using UnityEngine;
using Holoville.HOTween;

public class PyramidDoorwayStarMapController : MonoBehaviour
{
	public GameObject StarMapSmall;
	public GameObject StarMapLarge;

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
		// Hand cursor only with an empty hand; the exit handler resets the cursor without checking
		// the conversation flag.
		if (enabled && !GameManager.Instance.HUD.IsInputOverGUI && GameManager.Instance.State.TalkedToKamalaChapter5 && GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None)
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
	
	void OnMouseUpAsButton()
	{
		if (enabled && !GameManager.Instance.HUD.IsInputOverGUI && GameManager.Instance.State.TalkedToKamalaChapter5)
		{
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
			if (GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None)
			{
				if (SmallCollider.enabled)
				{
					SmallCollider.enabled = false;
					// Input stays blocked for the 1 s fade, and the large collider is enabled only
					// in OnComplete, so the second step cannot start mid-fade.
					GameManager.Instance.HUD.BlockInput();

					Sequence sequence = new Sequence(new SequenceParms().OnComplete(() =>
																					{
																						LargeCollider.enabled = true;
																						GameManager.Instance.HUD.AllowInput();
																					}));

					sequence.Insert(0, HOTween.To(StarMapSmall.GetComponent<tk2dSprite>(), 1.0f, new TweenParms().Prop("color", new Color(1, 1, 1, 0))));
					sequence.Insert(0, HOTween.To(StarMapLarge.GetComponent<tk2dSprite>(), 1.0f, new TweenParms().Prop("color", Color.white)));

					sequence.Play();
				}
				else if (LargeCollider.enabled)
				{
					HOTween.To(StarMapLarge.GetComponent<tk2dSprite>(), 1.0f, new TweenParms().Prop("color", new Color(1, 1, 1, 0)));

					GetComponentInParent<HOScene>().AddContentToJournal();
					GameManager.Instance.State.StarMapTaken = true;
					GameManager.Instance.HUD.ShowInventoryDialog(HUDController.InventoryItem.StarMap);

					// With both colliders disabled, later empty-hand clicks only reset the cursor.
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
