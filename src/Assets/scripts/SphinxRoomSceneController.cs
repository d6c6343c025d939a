/*
 * Shows the sphinx room sword lowered or raised depending on whether the sphinx wall puzzle is
 * solved. It plays a raising animation once if the puzzle gets solved while this controller is
 * alive.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;

public class SphinxRoomSceneController : GenericSceneController
{
	public GameObject Sword;
	public GameObject SwordRaised;

	private bool m_bRaiseSwordOnPuzzleComplete = true;

	public override void Start()
	{
		base.Start();
		// True only when the puzzle was unsolved at Start, so a scene loaded after solving skips
		// the animation.
		m_bRaiseSwordOnPuzzleComplete = !GameManager.Instance.State.SphinxWallPuzzleSolved;
	}

	protected override void Navigate ()
	{
		base.Navigate();

		if (GameManager.Instance.State.SphinxWallPuzzleSolved)
		{
			if (m_bRaiseSwordOnPuzzleComplete)
			{
				m_bRaiseSwordOnPuzzleComplete = false;
				StartCoroutine(RaiseSword());
			}
			else
			{
				// The raised sword is hidden once it has been taken.
				SwordRaised.SetActive(!GameManager.Instance.State.SwordTaken);
				Sword.SetActive(false);
			}
		}
	}

	private IEnumerator RaiseSword()
	{
		// Input stays blocked for 5.5 s: a 2 s pause, a 1.5 s slide to SwordRaised's local
		// position, then 2 s after the swap.
		GameManager.Instance.HUD.ShowMovieFrame(null);
		GameManager.Instance.HUD.BlockInput();

		yield return new WaitForSeconds(2);

		HOTween.To(Sword.transform, 1.5f, new TweenParms().Prop("localPosition", SwordRaised.transform.localPosition).Ease(EaseType.Linear));
		GameManager.Instance.HUD.SoundEffects.Play("Rock Wall");

		yield return new WaitForSeconds(1.5f);

		SwordRaised.SetActive(true);
		Sword.SetActive(false);
		GameManager.Instance.HUD.HideMovieFrame();

		yield return new WaitForSeconds(2);
		GameManager.Instance.HUD.AllowInput();
	}
}
