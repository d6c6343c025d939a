using UnityEngine;

/// <description>
/// Controls the demo version ending scene
/// </description>
public class DemoEndingSceneController : MonoBehaviour {

	/// <summary>The background music.</summary>
	public GameObject BackgroundMusic;

	/**
	 * @see MonoBehaviour#Start()
	 */
	private void Start()
	{

	}
	
	/**
	 * @see MonoBehaviour#Update()
	 */
	private void Update () 
	{
	
	}

	/**
	 * Begins the complete navigation process.
	 */
	private void Navigate()
	{
		// The leading slash makes Find search from the hierarchy root. If "UI Root (2D)" is
		// absent, .gameObject throws NullReferenceException.
		gameObject.transform.Find("/UI Root (2D)").gameObject.SetActive(false);
		audio.Play();
	}
	
	/**
	 * @see HOScene#ItemAdded(String)
	 */
	private void ItemAdded(HUDController.InventoryItem item)
	{
		// The embed panel closes only in an embedded scene, and only when the added item is that
		// scene's reward for finding all items.
		if(this.transform.parent.gameObject.GetComponent<HOScene>().TypeOfScene == HOScene.SceneType.Embed
		   && item == this.transform.parent.gameObject.GetComponent<HOScene>().AllItemsFoundReward)
		{
			this.transform.parent.FindChild("EmbedPanel").GetComponent<EmbedScenePanelController>().CloseEmbed();
		}
	}
	
	/** Fired when all hidden objects have been found. */
	private void HiddenObjectsFound()
	{
		// NO CALLBACK NEEDED FOR THIS SCENE.
	}
}
