/*
 * Once State.PyramidRoomProjectionDone becomes true, waits 1.5 s, sets
 * LookedAtPyramidRoomProjection, then queues a dialog line one second later.
 */
using UnityEngine;
using System.Collections;

public class PyramidRoomProjectionController : MonoBehaviour
{
	private bool m_bBeganJournalFlyin;

	void Start()
	{
		// Seeded from the saved flag, so a save in which the sequence already ran does not start
		// it again.
		m_bBeganJournalFlyin = GameManager.Instance.State.LookedAtPyramidRoomProjection;
	}

	private IEnumerator PerformFlyin()
	{
		yield return new WaitForSeconds(1.5f);

		GameManager.Instance.State.LookedAtPyramidRoomProjection = true;

		yield return new WaitForSeconds(1);

		GameManager.Instance.HUD.QueueDialog("A lion, a crab, and a fish...hmmm.");
	}

	void Update()
	{
		if (!m_bBeganJournalFlyin && GameManager.Instance.State.PyramidRoomProjectionDone)
		{
			m_bBeganJournalFlyin = true;
			StartCoroutine(PerformFlyin());
		}
	}
}
