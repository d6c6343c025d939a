/*
 * Doorway scene controller. Navigate runs on each visit and brings scene objects in line with
 * saved flags. It starts music, hides taken items and the pillar, and opens the door once the
 * puzzle is solved. It also restores the rock to its finished spot and shows the keys placed on
 * the door. It sets the Thomas-departed flag once Thomas has been spoken to.
 */
using UnityEngine;

public class DoorwaySceneController : MonoBehaviour {
	
	public GameObject TreeKey;
	public GameObject JupiterWeight;
	public GameObject Puzzle;
	public GameObject DiscussionHall;
	
	public GameObject CloudOnDoor;
	public GameObject MoonOnDoor;
	public GameObject TreeOnDoor;
	
	public GameObject DoorOpen;
	
	public GameObject BackgroundMusic;
	
	public GameObject MoonNotPickedUp;
	
	public GameObject Rock;
	public GameObject RockShadow;
	
	public GameObject Pillar;
	

	void Start () {
	
	}
	
	void Update () {
	
	}
	
		
	private void Navigate()
	{
		
		// music
		if (BackgroundMusic != null)
		{
			GameManager.Instance.HUD.SoundEffects.PlayBackgroundMusic(BackgroundMusic.name);
		}
		// if key taken
		if (GameManager.Instance.State.IsDoorwayPillarTreeKeyTaken)
		{
			// The tree key and the Pillar object are both hidden by the same
			// IsDoorwayPillarTreeKeyTaken flag.
			TreeKey.SetActive(false);
		}
		
		// if weight taken
		if (GameManager.Instance.State.IsDoorwayEngravingJupiterTaken)
		{
			JupiterWeight.SetActive(false);
		}

		// if puzzle solved
		if (GameManager.Instance.State.IsDoorwayPuzzleSolved)
		{
			Puzzle.SetActive(false);
			
			DiscussionHall.SetActive(true);
			
			DoorOpen.SetActive(true);
		}

		// if rock drag complete
		if (GameManager.Instance.State.IsDoorwayRockDragComplete)
		{
			// These values match DoorwayRockController's left limit of -420.5 and angle 160.2,
			// which equals the 1960.2 its drag sets. The collider is disabled, as in
			// DragRockComplete.
			Rock.transform.localPosition = new Vector3(-420.5f, -175.5f, 0.5f);
			Rock.transform.localRotation = Quaternion.Euler(0.0f, 0.0f, 160.2f);
			Rock.collider.enabled = false;
			
			RockShadow.transform.localPosition = new Vector3(-420.5f, -212.5f, 0.6f);
		}
		
		// if Thomas has been talked to
		if (GameManager.Instance.State.IsCorridorThomasSpokenTo && 
			!GameManager.Instance.State.IsCorridorThomasDeparted)
		{
			// Set on the first visit after Thomas is spoken to; later visits skip it because the
			// flag is already set.
			GameManager.Instance.State.IsCorridorThomasDeparted = true;
		}
		
		// key not picked up yet
		if (GameManager.Instance.State.IsDoorwayEngravingMoonKeyTaken)
		{
			// MoonNotPickedUp is hidden once IsDoorwayEngravingMoonKeyTaken is set.
			MoonNotPickedUp.SetActive(false);	
		}
		
		// puzzle keys placed
		if (GameManager.Instance.State.IsDoorwayPuzzleCloudKeyPlaced)
		{
			// Each placed key is shown independently, so any mix of the three can appear on the
			// door.
			CloudOnDoor.SetActive(true);
		}
		
		if (GameManager.Instance.State.IsDoorwayPuzzleMoonKeyPlaced)
		{
			MoonOnDoor.SetActive(true);	
		}
		
		if (GameManager.Instance.State.IsDoorwayPuzzleTreeKeyPlaced)
		{
			TreeOnDoor.SetActive(true);
		}
		
		// pillar key taken
		if (GameManager.Instance.State.IsDoorwayPillarTreeKeyTaken)
		{
			Pillar.SetActive(false);
		}
		
	}
	
	private void ItemAdded(HUDController.InventoryItem item)
	{
		
		// Closes this scene's embed when the added item is the parent HOScene's all-items reward.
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
