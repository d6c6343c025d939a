/*
 * Lets the player slide down the tied rope. An empty-handed click marks the rope slid in shared
 * state, plays its sprite animation, moves it 9 units down over one second and disables its
 * collider so it cannot be clicked again. Clicking while holding an item rejects the item and
 * returns it.
 */
using UnityEngine;
using Holoville.HOTween;

public class TrainWindowsRopeController : MonoBehaviour 
{
	// Use this for initialization
	void Start ()
    {	
	}

	void OnMouseEnter() 
	{
		if (!GameManager.Instance.HUD.IsInputOverGUI && GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None)
		{
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Hand);
		}
	}
	
	void OnMouseExit() 
	{
		if (!GameManager.Instance.HUD.IsInputOverGUI)
		{
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
		}
	}
	
	void OnMouseUpAsButton()
	{
		if (!GameManager.Instance.HUD.IsInputOverGUI)
		{
			if (GameManager.Instance.HUD.SelectedItem != HUDController.InventoryItem.None)
			{
				GameManager.Instance.HUD.QueueDialog("I don't think I can use this on that.");
				GameManager.Instance.HUD.ReturnSelectedItem();
			}
			else
			{
				GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);

				GameManager.Instance.State.IsTrainWindowsRopeSlid = true;

				gameObject.GetComponent<tk2dSpriteAnimator>().Play();
				// The true flag makes the target relative, so the rope moves by (0, -9, 0) from
				// its current position instead of to that point.
				HOTween.To(transform,
		            1f,
		            new TweenParms().Prop("localPosition", new Vector3(0f, -9f, 0f), true)
					.Ease(EaseType.Linear));

				collider2D.enabled = false;
			}			
		}
	}
}
