/*
 * On start, hides the shadow versions of the trophy and both necklaces, then shows each earned
 * item according to its saved flag.
 */
using UnityEngine;

public class TitleScreenExtrasRoomRightWallController : MonoBehaviour
{
	 public GameObject NecklaceEcp;
	 public GameObject NecklaceEcs;
	 public GameObject NecklaceHdp;
	 public GameObject NecklaceHds;
	 public GameObject TrophyP;
	 public GameObject TrophyS;
	/// <summary>
	/// This is false here, so Start always hides the three S objects before showing the earned
	/// ones.
	/// </summary>
	private bool isShadowsEnabled = false;
	
	void Start ()
	{
	if(!isShadowsEnabled)
 		{
 			NecklaceEcs.SetActive(false);
 			NecklaceHds.SetActive(false);
 			TrophyS.SetActive(false);
 		}
 		// These checks run only in Start, so this component does not pick up flags that are set
 		// later.
 		if(GameManager.Instance.State.ExtrasIsGameComplete)
		{
			TrophyP.SetActive(true);
 			TrophyS.SetActive(false);
		}
 		if(GameManager.Instance.State.IsEllysBedroomNightstandNecklaceTaken)
		{
			NecklaceEcp.SetActive(true);
 			NecklaceEcs.SetActive(false);
		}
 		if(GameManager.Instance.State.ExtrasIsThomasSaved)
		{
			NecklaceHdp.SetActive(true);
 			NecklaceHds.SetActive(false);
		}
	}

	void Update ()
	{
	
	}
}
