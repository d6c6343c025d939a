using UnityEngine;
using Holoville.HOTween;

public class HiddenCompartmentSafeOpenSceneController : MonoBehaviour {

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

		// if the player has gotten the second golden mirror and the cell, move on to the next level
		if (GameManager.Instance.State.IsLoungeGoldenMirrorGiven && GameManager.Instance.State.IsHiddenCompartmentSafeOpenCellTaken)
		{
			// The level advances on any item added here once both the mirror is given and the cell
			// is taken. HughSceneController covers the mirror arriving last. Every running HOTween
			// tween is stopped before the level changes.
			HOTween.Kill ();
			GameManager.Instance.State.ActiveLevel = 11;
			// Saved after ActiveLevel is set, so the save already holds the new level.
			GameManager.Instance.SaveGame ();
			GameManager.Instance.LoadLevel (GameManager.Instance.State.ActiveLevel);
		}
	}
	
	/// <summary>
	/// Handles any functionality that is dependent on finding all of the hidden objects in the scene
	/// </summary>
	private void HiddenObjectsFound ()
	{
	}
}
