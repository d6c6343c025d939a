/*
 * Sets up the upper deck hallway each time Navigate runs. It starts the background music named
 * after the BackgroundMusic object, plays the ambient sound, and restores which navigation targets
 * are visible from saved State flags.
 */
using UnityEngine;

public class UpperDeckHallwaySceneController : MonoBehaviour {
	public GameObject BackgroundMusic;
	
	public GameObject Atrium;
	public GameObject Plant;
	public GameObject Library;
	public GameObject PoolRoom;
	public GameObject GuardianSuite;
	public GameObject Thomas;

	// Use this for initialization
	void Start () {}
	
	// Update is called once per frame
	void Update () {}
	
	void Navigate() {
		
		if(BackgroundMusic != null) {
			GameManager.Instance.HUD.SoundEffects.PlayBackgroundMusic(BackgroundMusic.name);
		}
		
		//play ambient sound
		GameManager.Instance.HUD.SoundEffects.Play("UpperDeckHallway_AmbientNoise", true, true);
				
		// Matches what UpperDeckHallwayThomasController does when the cutscene ends, so a revisit
		// shows the same layout without Thomas.
		if(GameManager.Instance.State.IsUpperDeckHallwayThomasCutsceneViewed) {
			Thomas.SetActive(false);
			
			Atrium.SetActive(true);
			Plant.SetActive(true);
			PoolRoom.SetActive(true);
			Library.SetActive(true);
			GuardianSuite.SetActive(true);
		}
		
		// Checked after the block above, so the plant spot stays hidden once the suite key is
		// taken even though the cutscene block turns it on.
		if(GameManager.Instance.State.IsUpperDeckHallwayFlowerPotSuiteKeyTaken) {
			Plant.SetActive(false);
		}
	}
	
	void ItemAdded(HUDController.InventoryItem item) {
		if(gameObject.transform.parent.gameObject.GetComponent<HOScene>().TypeOfScene == HOScene.SceneType.Embed &&
			item == gameObject.transform.parent.gameObject.GetComponent<HOScene>().AllItemsFoundReward) {
			gameObject.transform.parent.FindChild("EmbedPanel").GetComponent<EmbedScenePanelController>().CloseEmbed();
		}
	}
	
	void HiddenObjectsFound() {
	}
}
