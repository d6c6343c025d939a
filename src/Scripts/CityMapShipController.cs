using Holoville.HOTween;
using UnityEngine;

/// <description>
/// Controls the ship on the city map.
/// </description>
public class CityMapShipController : MonoBehaviour
{
	/**
	 * @see MonoBehaviour#Start()
	 */
	private void Start()
	{
	}
	
	/**
	 * @see MonoBehaviour#Update()
	 */
	private void Update()
	{
	}
	
	/**
	 * @see MonoBehaviour#OnMouseEnter()
	 */
	private void OnMouseEnter()
	{
		// The magnifier marks the ship as inspect-only. Clicking only queues dialog and changes no
		// game state.
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Magnifier);
	}
	
	/**
	 * @see MonoBehaviour#OnMouseExit()
	 */
	private void OnMouseExit()
	{
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
	}

	/**
	 * @see MonoBehaviour#OnClick()
	 */
	private void OnMouseUpAsButton()
	{
		GameManager.Instance.HUD.QueueDialog("Arriving this morning seems like ages ago.");
	}
}
