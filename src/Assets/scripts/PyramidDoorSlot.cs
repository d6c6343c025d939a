/*
 * Handles one clickable slot in the pyramid door. Clicking it with a red, blue or yellow gem
 * selected parents the matching scene gem under the slot, sets that colour's placed flag in
 * GameState and queues the inventory item for removal. Any other selected item is queued to go
 * back to the inventory, and both queued actions run in LateUpdate of the same frame. After
 * SetCorrectColor has chosen this slot's colour, DropGem or ReturnGem animates the inserted gem
 * out of the slot with HOTween, either to a fixed answer position or to exitLocation.
 */
using UnityEngine;
using System.Collections;
using System.Linq;
using Holoville.HOTween;

[RequireComponent(typeof(Collider))]
public class PyramidDoorSlot : MonoBehaviour
{
	/// <summary>
	/// The three scene gems; Start logs an error unless each one is assigned and has the matching
	/// gemColor.
	/// </summary>
	public PyramidDoorGem blueGem;
	public PyramidDoorGem redGem;
	public PyramidDoorGem yellowGem;
	public Transform exitLocation;

	/// <summary>
	/// Answer displays used by DropGem, picked through GetSlotAnswer from m_correctColor.
	/// </summary>
	public PyramidDoorAnswer blueAnswers;
	public PyramidDoorAnswer redAnswers;
	public PyramidDoorAnswer yellowAnswers;

	// Value from HUDController InventoryItem enum
	private HUDController.InventoryItem m_removeItemAtEndOfFrame = HUDController.InventoryItem.None;
	/// <summary>
	/// Starts true, so the first LateUpdate after load returns any item the HUD has selected; after
	/// that, only a click with a non-gem item sets it.
	/// </summary>
	private bool m_bReturnItemAtEndOfFrame = true;

	/// <summary>
	/// Set by SetCorrectColor; m_finalPosition is the world point DropGem lands the gem on, and it
	/// stays unchanged for a colour other than the three handled.
	/// </summary>
	private PyramidDoorGem.Color m_correctColor;
	private Vector3 m_finalPosition;

	public bool HasGem()
	{
		// True when an active PyramidDoorGem is on this object or any descendant.
		return (GetComponentInChildren<PyramidDoorGem>() != null);
	}

	public PyramidDoorGem GetGem()
	{
		return GetComponentInChildren<PyramidDoorGem>();
	}

	private void Start()
	{
		if (blueGem == null || blueGem.gemColor != PyramidDoorGem.Color.Blue)
		{
			Debug.LogError("Incorrect gem reference assigned to door slot");
		}

		if (redGem == null || redGem.gemColor != PyramidDoorGem.Color.Red)
		{
			Debug.LogError("Incorrect gem reference assigned to door slot");
		}

		if (yellowGem == null || yellowGem.gemColor != PyramidDoorGem.Color.Yellow)
		{
			Debug.LogError("Incorrect gem reference assigned to door slot");
		}
	}

	private void LateUpdate()
	{
		// Deferred from OnMouseUpAsButton and cleared after use, so each gem click removes its
		// item once.
		if (m_removeItemAtEndOfFrame != HUDController.InventoryItem.None)
		{
			Debug.Log("PyramidDoorSlot: Removing " + m_removeItemAtEndOfFrame + " from inventory");
			GameManager.Instance.HUD.RemoveItemFromInventory(m_removeItemAtEndOfFrame);
			m_removeItemAtEndOfFrame = HUDController.InventoryItem.None;
		}

		if (m_bReturnItemAtEndOfFrame)
		{
			Debug.Log("PyramidDoorSlot: Returning " + GameManager.Instance.HUD.SelectedItem + " to inventory");
			// ReturnSelectedItem is called only when something is selected; the flag is cleared
			// either way.
			if (GameManager.Instance.HUD.SelectedItem != HUDController.InventoryItem.None)
			{
				GameManager.Instance.HUD.ReturnSelectedItem();
			}
			m_bReturnItemAtEndOfFrame = false;
		}
	}

	public void SetGem(PyramidDoorGem.Color color)
	{
		PyramidDoorGem gem = null;
		if (color == PyramidDoorGem.Color.Red)
		{
			gem = redGem;
		}
		else if (color == PyramidDoorGem.Color.Blue)
		{
			gem = blueGem;
		}
		else if (color == PyramidDoorGem.Color.Yellow)
		{
			gem = yellowGem;
		}
		{
			if (gem == null)
			{
				Debug.LogError("Unknown gem color " + color);
				return;
			}
		}

		gem.transform.parent = transform;
		// Every gem gets x and y of 0 but blueGem's current local z, so all inserted gems share
		// the blue gem's depth.
		gem.transform.localPosition = new Vector3(0, 0, blueGem.transform.localPosition.z);
		gem.SetGemStateInserted();
	}

	private void OnMouseUpAsButton()
	{
		// Ignores clicks once all gems are placed, while the pointer is over the GUI, or when this
		// slot already holds a gem, so a slot takes one gem at a time.
		if (!GameManager.Instance.State.AllGemsPlacedInDoor && !GameManager.Instance.HUD.IsInputOverGUI && !HasGem())
		{
			if (GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.RedGem ||
				GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.BlueGem ||
				GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.YellowGem)
			{
				// The inventory removal waits for LateUpdate, but SetGem and the colour's
				// GameState flag take effect immediately.
				m_removeItemAtEndOfFrame = GameManager.Instance.HUD.SelectedItem;
				if (m_removeItemAtEndOfFrame == HUDController.InventoryItem.RedGem)
				{
					SetGem(PyramidDoorGem.Color.Red);
					GameManager.Instance.State.RedGemPlacedInDoor = true;
				}
				else if (m_removeItemAtEndOfFrame == HUDController.InventoryItem.BlueGem)
				{
					SetGem(PyramidDoorGem.Color.Blue);
					GameManager.Instance.State.BlueGemPlacedInDoor = true;
				}
				else if (m_removeItemAtEndOfFrame == HUDController.InventoryItem.YellowGem)
				{
					SetGem(PyramidDoorGem.Color.Yellow);
					GameManager.Instance.State.YellowGemPlacedInDoor = true;
				}
				GameManager.Instance.HUD.SoundEffects.Play("Place Gems", false);
			}
			else if (GameManager.Instance.HUD.SelectedItem != HUDController.InventoryItem.None)
			{
				m_bReturnItemAtEndOfFrame = true;
			}

			// The cursor is reset for every accepted click, including one with nothing selected.
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
		}
	}
	
	public void SetCorrectColor(PyramidDoorGem.Color color)
	{
		m_correctColor = color;
		// For example, Color.Red makes DropGem land the gem at world (-129, -39, 50).
		if (m_correctColor == PyramidDoorGem.Color.Blue)
		{
			m_finalPosition = new Vector3(7, -49, 50);
		}
		else if (m_correctColor == PyramidDoorGem.Color.Red)
		{
			m_finalPosition = new Vector3(-129, -39, 50);
		}
		else if (m_correctColor == PyramidDoorGem.Color.Yellow)
		{
			m_finalPosition = new Vector3(150, -34, 50);
		}
	}

	private PyramidDoorAnswer GetSlotAnswer()
	{
		if (m_correctColor == PyramidDoorGem.Color.Blue)
		{
			return blueAnswers;
		}
		else if (m_correctColor == PyramidDoorGem.Color.Red)
		{
			return redAnswers;
		}
		else if (m_correctColor == PyramidDoorGem.Color.Yellow)
		{
			return yellowAnswers;
		}
		// Reached for any colour other than the three handled.
		return null;
	}

	/// <summary>
	/// Coroutine; SetCorrectColor must have run first so that GetSlotAnswer and m_finalPosition are
	/// set. Does nothing when the slot is empty.
	/// </summary>
	public IEnumerator DropGem(float delay)
	{
		if (HasGem())
		{
			PyramidDoorGem gem = GetGem();
			TweenParms pieceParms = new TweenParms();
			// The third Prop argument true makes the move relative: the gem falls 130 units below
			// its current local position over 0.5 s, easing in, after the given delay.
			pieceParms.Prop("localPosition", new Vector3(0, -130, 0), true).Delay(delay).Ease(EaseType.EaseInQuad);
			HOTween.To(gem.transform, 0.5f, pieceParms);

			// This wait starts at once, so with a delay of 0 the drop ends at 0.5 s and the next
			// step follows half a second later.
			yield return new WaitForSeconds(1);

			GetSlotAnswer().SetSpriteForColor(gem.gemColor, gem.GetAnswerSprite());
			gem.SetGemStateAnswer();

			pieceParms = new TweenParms();
			// The gem is snapped 100 units above m_finalPosition and tweened down onto it over 0.5
			// s.
			gem.transform.position = m_finalPosition + Vector3.up * 100;
			pieceParms.Prop("position", m_finalPosition);
			HOTween.To(gem.transform, 0.5f, pieceParms);
		}
	}

	/// <summary>
	/// Coroutine for a gem that is sent away: the same 130-unit relative drop, then the gem is
	/// handed to SetGemStateWrong with the exit point.
	/// </summary>
	public IEnumerator ReturnGem()
	{
		if (HasGem())
		{
			PyramidDoorGem gem = GetGem();
			Vector3 pos = gem.transform.position;
			TweenParms pieceParms = new TweenParms();
			pieceParms.Prop("localPosition", new Vector3(0, -130, 0), true).Ease(EaseType.EaseInQuad);
			HOTween.To(gem.transform, 0.5f, pieceParms);

			// Matches the 0.5 s length of the drop tween.
			yield return new WaitForSeconds(0.5f);

			gem.SetGemStateWrong(exitLocation.position);

			pieceParms = new TweenParms();
			// Starts 50 units above exitLocation and tweens down onto it over 0.5 s.
			gem.transform.position = exitLocation.position + Vector3.up * 50;
			pieceParms.Prop("position", exitLocation.position);
			HOTween.To(gem.transform, 0.5f, pieceParms);
		}
	}
}
