/*
 * Sets up the statue crystal scene from saved progress on each entry. The holders and crystal are
 * put straight into their end positions once the water is poured and the animation is done; the
 * animation is played once when its sword flag is queued, and the glow is shown while the water is
 * poured. ItemAdded closes the scene when it is embedded and its reward item is added.
 */
using UnityEngine;

public class CircularStatueCrystalSceneController : MonoBehaviour {
	public GameObject Glow;
	public GameObject TopHolder;
	public GameObject BottomHolder;
	public GameObject Crystal;

	void Start () {
	}
	
	void Update () {
	
	}

	private void Navigate () {
		if(GameManager.Instance.State.IsCircularStatueWaterWaterPoured == true &&
		   GameManager.Instance.State.IsCircularStatueCrystalAnimationComplete == true) {
			// This check runs before the queued animation below, so on the entry where the
			// animation plays for the first time the complete flag is still false and these fixed
			// positions are not set first.
			TopHolder.transform.localPosition = new Vector3(5.5f, 1.5f, 0.1f);
			BottomHolder.transform.localPosition = new Vector3(7.5f, -60.5f, 0.2f);
			Crystal.transform.localPosition = new Vector3(-66.5f, -34.5f, 0.4f);
		}

		if(GameManager.Instance.State.IsCircularStatueWaterSwordQueued == true) {
			// The queued flag is cleared first, so the animation plays only on this one entry.
			GameManager.Instance.State.IsCircularStatueWaterSwordQueued = false;
			this.AnimateGlow();
		}
		
		if(GameManager.Instance.State.IsCircularStatueWaterWaterPoured == true) {
			Glow.SetActive(true);
		}
	}

  private void ItemAdded(HUDController.InventoryItem item) {
    // Close the scene if it's embed and all items are found
    if(this.gameObject.transform.parent.gameObject.GetComponent<HOScene>().TypeOfScene == HOScene.SceneType.Embed &&
       item == this.gameObject.transform.parent.gameObject.GetComponent<HOScene>().AllItemsFoundReward) {
      
      this.gameObject.transform.parent.FindChild("EmbedPanel").GetComponent<EmbedScenePanelController>().CloseEmbed();
    }
  }

  private void HiddenObjectsFound() {
  }

	/// <summary>
	/// Moves the top holder up 10 units and the bottom holder and crystal down 10 units, all
	/// relative, over one second.
	/// </summary>
	private void AnimateGlow() {
		Holoville.HOTween.HOTween.To(TopHolder.transform, 1f, new Holoville.HOTween.TweenParms().Prop("localPosition", new Vector3(0f, 10f, 0f), true));
		Holoville.HOTween.HOTween.To(BottomHolder.transform, 1f, new Holoville.HOTween.TweenParms().Prop("localPosition", new Vector3(0f, -10f, 0f), true));
		Holoville.HOTween.HOTween.To(Crystal.transform, 1f, new Holoville.HOTween.TweenParms().Prop("localPosition", new Vector3(0f, -10f, 0f), true));
		
		// Set as soon as the tweens start, not when they end, so the crystal can be taken during
		// the one-second animation.
		GameManager.Instance.State.IsCircularStatueCrystalAnimationComplete = true;
	}
}
