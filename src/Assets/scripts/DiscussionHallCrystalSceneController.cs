/*
 * Controller for the crystal close-up embed scene. Navigate snaps both glows and the crystal to
 * full white once the crystal animation flag is set. It does not tween them, so a revisit shows
 * the finished state. ItemAdded closes the embed panel when the added item is the parent HOScene's
 * all-items reward.
 */
using UnityEngine;

public class DiscussionHallCrystalSceneController : MonoBehaviour {
	
	public GameObject Glow1;
	public GameObject Glow2;
	public GameObject Crystal;
	
	void Start () {
		
	}
	
	void Update () {
	
	}
	
	private void Navigate()
	{
		// if animation complete
		if (GameManager.Instance.State.IsDiscussionHallCrystalAnimationComplete)
		{
			Glow1.GetComponent<tk2dSprite>().color = Color.white;
			Glow2.GetComponent<tk2dSprite>().color = Color.white;
			
			Crystal.GetComponent<tk2dSprite>().color = Color.white;
		}
	}
		
	private void ItemAdded(HUDController.InventoryItem item)
	{
		
		// Both conditions read the parent's HOScene, so this object must sit directly under a
		// scene object carrying that component.
		if (this.gameObject.transform.parent.gameObject.GetComponent<HOScene>().TypeOfScene == HOScene.SceneType.Embed &&
			item == this.gameObject.transform.parent.gameObject.GetComponent<HOScene>().AllItemsFoundReward)
		{
			this.gameObject.transform.parent.FindChild("EmbedPanel").GetComponent<EmbedScenePanelController>().CloseEmbed();	
		}
	}
	
	private void HiddenObjectsFound()
	{
	
	}

}
