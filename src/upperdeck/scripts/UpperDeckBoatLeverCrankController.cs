/*
 * Turns the lifeboat crank once the lever base is secured. A click after the nut is tightened
 * marks the lifeboat lowered, plays the crank sound, spins the crank and disables its collider so
 * it can't be turned twice. The tween's completion plays the lowering sound and closes the embed;
 * before that stage a click only gives a hint.
 */
using  UnityEngine;
using Holoville.HOTween;

public class UpperDeckBoatLeverCrankController : MonoBehaviour 
{
	private void Start()
	{
		
	}
	
	private void Update()
	{
		
	}
	
	private void OnMouseEnter()
	{
		if (GameManager.Instance.HUD.IsInputOverGUI)
			return;

		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Hand);
	}
	
	private void OnMouseExit()
	{
		if (GameManager.Instance.HUD.IsInputOverGUI)
			return;
		
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
	}

	private void OnMouseUpAsButton()
	{
		if (GameManager.Instance.HUD.IsInputOverGUI)
			return;
		
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);

		if (GameManager.Instance.State.IsUpperDeckBoatLeverNutTightened)
		{
			GameManager.Instance.State.IsUpperDeckBoatLeverLifeBoatLowered = true;
			GameManager.Instance.HUD.SoundEffects.Play("UpperDeckBoatLever_UseCrank");
			// The rotation is relative: 4 * -180 is -720 degrees, or two full turns over 3.9
			// seconds.
			HOTween.To(gameObject.transform, 3.9f, new TweenParms().Prop("localRotation", new Vector3(0f, 0f, 4f * -180f), true)
				.Ease(EaseType.Linear)
				.OnComplete(this.BoatLowerCompleted));
			gameObject.collider.enabled = false;
		}
		else
			GameManager.Instance.HUD.QueueDialog("The lever is not securely fastened. I will need to do that somehow, first.");
	}
	
	private void BoatLowerCompleted()
	{
		GameManager.Instance.HUD.SoundEffects.Play("UpperDeckBoatLever_LifeboatDown");
		transform.parent.FindChild("EmbedPanel").GetComponent<EmbedScenePanelController>().CloseEmbed();
	}
}
