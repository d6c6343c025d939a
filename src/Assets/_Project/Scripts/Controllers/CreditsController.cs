/*
 * Plays a credits roll every time the object is enabled, and hands close requests on to an
 * OpenCreditsController.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Plugins;

public class CreditsController : MonoBehaviour
{
	public GameObject Credits;
	public OpenCreditsController CreditsOpenObject;
	private Sequence CreditSequence;
	void Start()
	{
	
	}


	void Update()
	{
	
	}

	void OnEnable()
	{
		Debug.Log("Credits enabled!");
		// The sequence is built on the first enable and kept alive (AutoKill false), so each later
		// enable just restarts the same timeline.
		if(CreditSequence == null)
		{
			SequenceParms seqParms = new SequenceParms();
			seqParms.AutoKill(false);
			CreditSequence = new Sequence(seqParms);
			CreditSequence.AppendInterval(1f);
			CreditSequence.Append(HOTween.To(Credits.GetComponent<UIPanel>(), 3f, new TweenParms().Prop("alpha", 1f)));
			CreditSequence.AppendInterval(2f);
			// The timeline runs 1s wait, 3s panel fade-in, 2s wait, then a 120s scroll up to y
			// 3000, about 126s in all.
			CreditSequence.Append(HOTween.To(Credits.transform, 120f, new TweenParms().Prop("localPosition", new PlugVector3Y(3000f))));
		}
			
		CreditSequence.Restart();
	}

	public void CloseCredits()
	{
		CreditsOpenObject.CloseCredits();
	}
}
