/*
 * Plays a one-time "added to journal" effect. On its first enabled frame it blocks HUD input,
 * opens the journal button and plays a writing sound, then shrinks an optional object into the
 * button over 1.5 seconds. Afterwards it restores input and sets a named GameState bool, so the
 * effect is skipped on later runs.
 */
using System.Reflection;
using System.Collections;
using UnityEngine;
using Holoville.HOTween;

public class JournalFlyIn : MonoBehaviour 
{
	[SerializeField]
	private GameObject objectToAddToJournal;
	[SerializeField]
	private string stateToSet = string.Empty;


	/// <summary>
	/// Makes Update start the effect only once.
	/// </summary>
	private bool m_bBeganFlyIn = false;

	private bool bFlyInComplete = false;
	public bool FlyInComplete 
	{
		get { return bFlyInComplete; }
		private set { this.bFlyInComplete = value; }
	}

	// Update is called once per frame
	void Update ()
	{
		if (enabled && !m_bBeganFlyIn)
		{
			m_bBeganFlyIn = true;
			FieldInfo fi = typeof(GameState).GetField(stateToSet);
			// A name that matches no GameState field never counts as done, so the effect still
			// plays but sets no flag.
			if (fi != null && (bool)fi.GetValue(GameManager.Instance.State))
			{
				enabled = false;
			}
			else
			{
				GameManager.Instance.HUD.BlockInput();
				//then do it
				Transform journalButton = GameManager.Instance.HUD.BottomPanel.transform.FindChild("JournalButton");
				journalButton.GetComponent<UISpriteAnimationEx>().PlayForward();
				GameManager.Instance.HUD.SoundEffects.Play("JournalWriting",false);
				if (objectToAddToJournal!=null)
				{
					TweenParms parms = new TweenParms();
					parms.Prop("localPosition",journalButton.localPosition);
					parms.Prop("localScale",Vector3.zero);
					parms.OnComplete(OnFlyInComplete);
					objectToAddToJournal.SetActive(true);
					HOTween.To(objectToAddToJournal.transform,1.5f,parms);
				}
				else
				{
					StartCoroutine(FlyInCompleteCoroutine());
				}
			}
		}
	}

	private IEnumerator FlyInCompleteCoroutine()
	{
		yield return new WaitForSeconds(1.5f);
		OnFlyInComplete();
	}

	private void OnFlyInComplete()
	{
		GameManager.Instance.HUD.BottomPanel.transform.FindChild("JournalButton").GetComponent<UISpriteAnimationEx>().PlayReverse();
		// Pairs with BlockInput in Update; both the tween path and the coroutine path end here and
		// restore input.
		GameManager.Instance.HUD.AllowInput();
		if (objectToAddToJournal!=null)
		{
			objectToAddToJournal.SetActive(false);
		}
		FieldInfo fi = typeof(GameState).GetField(stateToSet);
		if (fi!=null)
		{
			fi.SetValue(GameManager.Instance.State,true);
		}
		FlyInComplete = true;
		enabled = false;
	}
}
