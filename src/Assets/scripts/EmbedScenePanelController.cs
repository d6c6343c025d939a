/*
 * Closes an embedded scene by navigating to the ParentScene of the HOScene on this object's
 * grandparent, but only while no navigation is in progress.
 */
using UnityEngine;

public class EmbedScenePanelController : MonoBehaviour 
{	
	void Start () 
	{

	}
	
	void Update () {
		
	}
		
	public void SetBlurredBackground(Texture2D t)
	{
		Debug.Log ("EmbedScenePanelController: SetBlurredBackground: THIS SHOULD NOT BE CALLED");
	}
	
	public void CloseEmbed()
	{
		if (GameManager.Instance.HUD.IsNavigationComplete)
		{
			//stop the timer
			GameManager.Instance.HUD.DeactivateSkipButton();
			
			HOScene targetScene = gameObject.transform.parent.gameObject.GetComponent<HOScene>().ParentScene.GetComponent<HOScene>();

			NavigationContext context = new NavigationContext();
			context.DestinationScene = targetScene;
			// Cleared before navigation begins, so a second close request is turned away by the
			// check above.
			GameManager.Instance.HUD.IsNavigationComplete = false;
			GameManager.Instance.BeginNavigation(context);



		}

    }

	public void ShowHelp()
	{
	}
}
