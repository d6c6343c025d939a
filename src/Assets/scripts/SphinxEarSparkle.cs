/*
 * Fades the attached sprite in and out without end. Starting from transparent, each 7 s cycle
 * waits 5 s, fades to white in 0.75 s, holds for 0.5 s and fades back to clear in 0.75 s.
 */
using UnityEngine;
using Holoville.HOTween;

public class SphinxEarSparkle : MonoBehaviour
{
	private Sequence m_sequence;
	
	void Start()
	{
		GetComponent<tk2dSprite>().color = Color.clear;

		// Loops(-1) repeats forever, restarting from the 5 s interval.
		SequenceParms seqParms = new SequenceParms().Loops(-1, LoopType.Restart);
		m_sequence = new Sequence(seqParms);
		m_sequence.AppendInterval(5);
		{
			m_sequence.Append(HOTween.To(GetComponent<tk2dSprite>(), 0.75f, new TweenParms().Prop("color", Color.white).Ease(EaseType.Linear)));
			m_sequence.AppendInterval(0.5f);
			m_sequence.Append(HOTween.To(GetComponent<tk2dSprite>(), 0.75f, new TweenParms().Prop("color", Color.clear).Ease(EaseType.Linear)));
		}
		m_sequence.Play();
	}
}
