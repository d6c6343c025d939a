/*
 * Holds a wall piece's home slot number and the slot numbers where it counts as correctly placed.
 */
using UnityEngine;
using System.Collections.Generic;

public class SphinxWallPiece : MonoBehaviour
{
	public int startingSlot;
	public List<int> correctSlots = new List<int>();

	/// <summary>
	/// Linear search; an empty correctSlots list makes every slot wrong.
	/// </summary>
	public bool IsCorrectSlot(int slot)
	{
		for (int i = 0; i < correctSlots.Count; i++)
		{
			if (correctSlots[i] == slot)
			{
				return true;
			}
		}
		return false;
	}
}
