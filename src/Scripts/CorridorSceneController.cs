/*
 * Sets up the corridor: Start loops the light rays and beam tweens, and Navigate hides or shows
 * Thomas, the sword, the statue and the weight according to GameManager.Instance.State. It closes
 * its embed panel when the scene's all-items reward is added.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core.Easing;

public class CorridorSceneController : MonoBehaviour {
	
	public GameObject Thomas;
	public GameObject Sword;
	public GameObject Statue;
	public GameObject CorridorThomas;
	public GameObject BackgroundMusic;
	public GameObject Ray1;
	public GameObject Ray2;
	public GameObject Beam;
	public GameObject StatueMask;
	public GameObject Weight;
	
	// Use this for initialization
	void Start () {

		// The two rays fade to clear and back forever over 6 s and 10 s, so their different
		// periods keep them out of step.
		HOTween.To(Ray1.GetComponent<tk2dSprite>(), 6, new TweenParms().Prop("color", Color.clear).Loops(-1, LoopType.Yoyo));
		HOTween.To(Ray2.GetComponent<tk2dSprite>(), 10, new TweenParms().Prop("color", Color.clear).Loops(-1, LoopType.Yoyo));

		HOTween.To(Beam.transform, 0.25f, new TweenParms().Prop("localScale", new Vector3(-0.1f, 0, 0), true).Loops(-1, LoopType.Yoyo));
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	
	private void Navigate()
	{
		if (BackgroundMusic != null)
		{
			GameManager.Instance.HUD.SoundEffects.PlayBackgroundMusic(BackgroundMusic.name);
		}
		
		// Taking the machete removes both the sword and the Thomas figure that holds it.
		if (GameManager.Instance.State.IsCorridorThomasMacheteTaken)
		{
			Sword.SetActive(false);
			CorridorThomas.SetActive(false);
		}
		if (GameManager.Instance.State.IsCorridorThomasDeparted)
		{
			Thomas.SetActive(false);
		}
		// The weight appears only after the rope is cut, and both it and the statue are hidden
		// once the weight is taken.
		if (GameManager.Instance.State.IsCorridorStatueRopeCut)
		{
			StatueMask.SetActive(true);
			if (GameManager.Instance.State.IsCorridorStatueWeightTaken)
			{
				Statue.SetActive(false);
				Weight.SetActive(false);
			}
			else
			{
				Weight.SetActive(true);
			}
		}
	}
	
	private void ItemAdded(HUDController.InventoryItem item) {
		if (gameObject.transform.parent.gameObject.GetComponent<HOScene>().TypeOfScene == HOScene.SceneType.Embed && item == gameObject.transform.parent.gameObject.GetComponent<HOScene>().AllItemsFoundReward) {
			gameObject.transform.parent.FindChild("EmbedPanel").GetComponent<EmbedScenePanelController>().CloseEmbed();
		}
	}
	
	private void HiddenObjectsFound() {
	}

}
