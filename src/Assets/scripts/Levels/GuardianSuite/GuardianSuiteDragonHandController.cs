/*
 * Drives a clickable hand. Hovering shows the hand cursor. A click plays a sound and rotates the
 * object by -35 degrees about Z over one second, then calls LightLighter on the scene controller
 * of the sibling named Background.
 */
using Holoville.HOTween;
using UnityEngine;

public class GuardianSuiteDragonHandController : MonoBehaviour
{	
	public GameObject CardNormal = null; 
	public GameObject CardLit = null;
	public GameObject Fire = null;
	
	void Start()
	{	
	}

    void Update()
    {	
	}

	void OnMouseEnter()
	{
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Hand);
	}
	
	void OnMouseExit()
	{
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
	}
	
	void OnMouseUpAsButton()
	{
		// Turning the collider off blocks repeat clicks while the tween runs; the scene
		// controller's Navigate turns it back on.
		GetComponent<Collider>().enabled = false;
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
		GameManager.Instance.HUD.SoundEffects.Play("GuardianSuiteDragonLighter_LightLighter");
		// The true argument makes the tween relative, so the -35 is added to the current rotation.
		HOTween.To(transform, 1.0f, new TweenParms().Prop("rotation", new Vector3(0, 0, -35.0f), true).OnComplete(PushHandComplete));
	}

	void PushHandComplete()
	{
		transform.parent.FindChild("Background").GetComponent<GuardianSuiteDragonSceneController>().LightLighter();
	}
}
