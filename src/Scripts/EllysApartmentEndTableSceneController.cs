using UnityEngine;

/// <description>
/// Controls the Ellys Apartment end table scene.
/// </description>
public class EllysApartmentEndTableSceneController : MonoBehaviour
{
	/// <summary>A 2D Object representing the Pan</summary>
	public GameObject Pan;
	
	/// <summary>A 2D Object representing the Glue</summary>
	public GameObject MeltedGlue;
	
	/// <summary>A chip that lies on the table.</summary>
	public GameObject ChipOnTable;
	
	/// <summary>A chip that lies on top of the cup.</summary>
	public GameObject ChipOnCup;
	
	/**
	 * @see MonoBehaviour#Start()
	 */
	private void Start()
	{
	}
	
	/**
	 * @see MonoBehaviour#Update()
	 */
	private void Update()
	{
	}
	
	/**
	 * Begins the complete navigation process.
	 */
	private void Navigate()
	{
		// Restores the scene from saved state on each entry.
		if(GameManager.Instance.State.IsEllysApartmentEndTableGluePanPlacedOnEndTable)
		{
			this.Pan.SetActive(true);
			this.MeltedGlue.SetActive(true);
		}

		// Order matters: this block hides the melted glue that the block above may have just
		// shown.
		if(GameManager.Instance.State.IsEllysApartmentEndTableChipPlaced)
		{
			this.MeltedGlue.SetActive(false);
			this.ChipOnTable.SetActive(false);
			// White is where the glue pan's fade-in ends, so a revisit shows the chip fully
			// visible on the cup.
			this.ChipOnCup.GetComponent<tk2dSprite>().color = Color.white;
		}
	}
	
	/**
	 * @see ResidentController#ItemAdded(String)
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
	
	/**
	 * @see MonoBehaviour#OnMouseUpAsButton()
	 */
	private void OnMouseUpAsButton()
	{
		// Melted glue places the pan. Solid glue or any other item is refused and returned. With
		// no item selected, nothing happens.
		if(GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.GlueMelted)
		{
			this.Pan.SetActive(true);
			this.MeltedGlue.SetActive(true);
			GameManager.Instance.State.IsEllysApartmentEndTableGluePanPlacedOnEndTable = true;
			GameManager.Instance.HUD.SoundEffects.Play("EllysApartmentEndTable_PlaceGlueOnTable");
			GameManager.Instance.HUD.RemoveItemFromInventory(HUDController.InventoryItem.GlueMelted);
		}			
		else if(GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.GlueSolid)
		{
			GameManager.Instance.HUD.QueueDialog("I can't use the glue while it is solid.");
			GameManager.Instance.HUD.ReturnSelectedItem();
		}
		else if(GameManager.Instance.HUD.SelectedItem != HUDController.InventoryItem.None)
		{
			GameManager.Instance.HUD.QueueDialog("I don't think I can use this on that.");
			GameManager.Instance.HUD.ReturnSelectedItem();
		}		
	}
	
	/** Fired when all hidden objects have been found. */
	private void HiddenObjectsFound()
	{
		// NO CALLBACK NEEDED FOR THIS SCENE.
	}
}
