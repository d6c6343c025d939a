/*
 * Restores and animates the sword view on Navigate. A completed animation puts the sword glow at
 * full colour and the sword at its resting position. A queued animation, set by the water pour, is
 * cleared and played. A poured-water flag shows the glow.
 */
using UnityEngine;
using Holoville.HOTween;

public class ArenaSwordSceneController : MonoBehaviour {
	
	public GameObject Glow;
	public GameObject SwordGlow;
	public GameObject Sword;

	// Use this for initialization
    void Start() {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    
    void Navigate() {
		if (GameManager.Instance.State.IsArenaSwordAnimationComplete == true) {
			SwordGlow.GetComponent<tk2dSprite>().color = Color.white;
			Sword.transform.localPosition = new Vector3(-10.5f, 0.0f, 0.4f);
		}
		if (GameManager.Instance.State.IsArenaWaterSwordAnimationQueued == true) {
			// Cleared before animating so that later visits restore the pose instead of replaying
			// the animation.
			GameManager.Instance.State.IsArenaWaterSwordAnimationQueued = false;
			AnimateSwordDown();
		}
		if (GameManager.Instance.State.IsArenaWaterWaterPoured == true) {
			Glow.SetActive(true);
		}
    }
	
    void ItemAdded(HUDController.InventoryItem item) {
		if (this.gameObject.transform.parent.gameObject.GetComponent<HOScene>().TypeOfScene == HOScene.SceneType.Embed) {
			if (item == this.gameObject.transform.parent.gameObject.GetComponent<HOScene>().AllItemsFoundReward) {
				this.gameObject.transform.parent.FindChild("EmbedPanel").GetComponent<EmbedScenePanelController>().CloseEmbed();
			}
		}
    }
	
    void HiddenObjectsFound() {

    }
	
	void AnimateSwordDown() {
		// The completion flag is set as the tweens start, not when they finish, so the crystal
		// becomes takeable right away.
		GameManager.Instance.State.IsArenaSwordAnimationComplete = true;
		
		HOTween.To(SwordGlow.GetComponent<tk2dSprite>(), 0.5f, new TweenParms().Prop("color", Color.white));
		// The true argument makes the target relative, moving the sword 127.5 units down from its
		// current position over 2 s.
		HOTween.To(Sword.transform, 2.0f, new TweenParms().Prop("localPosition", new Vector3(0, -127.5f, 0), true));
	}
}
