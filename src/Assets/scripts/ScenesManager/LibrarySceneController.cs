using UnityEngine;

/// <summary>
/// Library scene. Navigate reapplies the crank state on every visit.
/// </summary>
public class LibrarySceneController : MonoBehaviour {
	public GameObject CrankNav;
	public GameObject Crank;
	public GameObject BackgroundMusic;

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Handles navigating to this scene
	/// </summary>
	private void Navigate ()
	{
		if (this.BackgroundMusic != null)
		{		
			GameManager.Instance.HUD.SoundEffects.PlayBackgroundMusic (this.BackgroundMusic.name);
		}

		// if the player has taken the crank, we have to hide active objects
		if (GameManager.Instance.State.IsLibraryBookcaseCrankTaken)
		{
			// Both the crank and its navigation object are hidden, so a taken crank cannot be
			// reached again.
			this.CrankNav.SetActive (false);
			this.Crank.SetActive (false);
		}
		
		// play background audio
		GameManager.Instance.HUD.SoundEffects.Play ("Library_AmbientNoise", true, true);
	}

	/// <summary>
	/// Handles any functionality that is dependent on an item being added to the inventory
	/// </summary>
	/// <param name="item">The item that was added</param>
	private void ItemAdded (HUDController.InventoryItem item)
	{
		// if the item found is the scene reward and this scene is an embed, close it
		if (this.gameObject.transform.parent.gameObject.GetComponent<HOScene> ().TypeOfScene == HOScene.SceneType.Embed 
			&& item == this.gameObject.transform.parent.gameObject.GetComponent<HOScene> ().AllItemsFoundReward)
		{		
			// Closes the embed only when the reward of this embedded scene is the item added.
			this.gameObject.transform.parent.FindChild ("EmbedPanel").GetComponent<EmbedScenePanelController> ().CloseEmbed ();
		}
	}

	/// <summary>
	/// Handles any functionality that is dependent on finding all of the hidden objects in the scene
	/// </summary>
	private void HiddenObjectsFound ()
	{
	}	
}
