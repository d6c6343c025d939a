using UnityEngine;

public class HughSceneController : MonoBehaviour {
	public GameObject Hugh;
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
		// play background music
		if (this.BackgroundMusic != null)
		{		
			GameManager.Instance.HUD.SoundEffects.PlayBackgroundMusic (this.BackgroundMusic.name);
		}

		// check if the player needs to see the try again cutscene
		if (!GameManager.Instance.State.IsYachtGameBeaten && GameManager.Instance.State.IsHughDieGiven && GameManager.Instance.State.IsHughMet)
		{
			// The die is given and Hugh met, but the game is not yet won. IsHughMet is cleared
			// when that cutscene ends, so it fires once.
			this.Hugh.GetComponent<HughHughController> ().TryAgain ();
		}
		// the player should get the mirror cutscene
		else if (GameManager.Instance.State.IsYachtGameBeaten && !GameManager.Instance.State.IsLoungeGoldenMirrorGiven)
		{
			// Covers entering the scene after winning but before the mirror has been handed over.
			this.Hugh.GetComponent<HughHughController> ().GiveMirror ();
		}
	}

	/// <summary>
	/// Handles any functionality that is dependent on an item being added to the inventory
	/// </summary>
	/// <param name="item">The item that was added</param>
	private void ItemAdded (HUDController.InventoryItem item)
	{
		// if the player has gotten mirror 2 and the cell, move on to the next level
		if (item == HUDController.InventoryItem.TwoGoldenMirrors && GameManager.Instance.State.IsYachtGameBeaten && GameManager.Instance.State.IsHiddenCompartmentSafeOpenCellTaken)
		{
			// Here the mirror is the item that arrives last.
			// HiddenCompartmentSafeOpenSceneController handles the cell arriving last.
			GameManager.Instance.State.ActiveLevel = 11;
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
