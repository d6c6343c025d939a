/*
 * Restores the restaurant scene on arrival. Navigate starts the music and hides each object whose
 * saved flags say it has been used up, then plays the ambient sound.
 */
using UnityEngine;

public class RestaurantSceneController : MonoBehaviour {
	public GameObject Matches;
	public GameObject MiddlePiece, RestaurantPuzzle, RestaurantDrain;
	public GameObject RestaurantTable;
	public GameObject BackgroundMusic;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {		
	}

	private void Navigate() {
		if (BackgroundMusic != null) GameManager.Instance.HUD.SoundEffects.PlayBackgroundMusic(BackgroundMusic.name);
		if (GameManager.Instance.State.IsRestaurantTableMatchesTaken) {
			Matches.SetActive (false);
		}
		// Taking the scrap hides both the middle piece and the drain.
		if (GameManager.Instance.State.IsRestaurantScrapTaken) {
			MiddlePiece.SetActive (false);
			RestaurantDrain.SetActive (false);
		}
		if (GameManager.Instance.State.IsRestaurantPuzzleCompleted) {
			RestaurantPuzzle.SetActive (false);
		}
		// The table is hidden only when both its faucets and its matches have been taken; either
		// one alone leaves it visible.
		if (GameManager.Instance.State.IsRestaurantTableFaucetsTaken && GameManager.Instance.State.IsRestaurantTableMatchesTaken) {
			RestaurantTable.SetActive (false);
		}
		GameManager.Instance.HUD.SoundEffects.Play("Restaurant_AmbientNoise");
	}

	private void ItemAdded(HUDController.InventoryItem item) {
		// Nothing to do
	}

	private void HiddenObjectsFound() {
		// Nothing to do
	}
}
