/*
 * Handles clicks on the cliff rock scene background, which only queue a hint or refuse a held
 * item. It closes its embed panel when the scene's all-items reward is added.
 */
using UnityEngine;

public class CliffRockSceneController : MonoBehaviour
{
	
	public CliffRockSceneController ()
	{
	}
	
	void Start ()
	{
	}
	
	void Update ()
	{
	}

	void OnMouseEnter ()
	{
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Magnifier);
	}
	
	void OnMouseExit ()
	{
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
	}
	
	void OnMouseUpAsButton ()
	{
		
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
		
		// With nothing selected the player gets a hint to find something for the descent; any held
		// item is returned before the refusal line.
		if (GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None)
		{
			GameManager.Instance.HUD.QueueDialog("That's a long way down. I'd better find something to help me down.");
		}
		else
		{
			GameManager.Instance.HUD.ReturnSelectedItem();
			GameManager.Instance.HUD.QueueDialog("I don't think I can use this on that.");
		}
	}

	private void Navigate()
	{

	}
	
	private void ItemAdded(HUDController.InventoryItem item) {
		// This only acts when the parent scene is an embed and the item is its all-items reward.
		// The panel is looked up by the child name "EmbedPanel".
		if (gameObject.transform.parent.gameObject.GetComponent<HOScene>().TypeOfScene == HOScene.SceneType.Embed && item == gameObject.transform.parent.gameObject.GetComponent<HOScene>().AllItemsFoundReward) {
			gameObject.transform.parent.FindChild("EmbedPanel").GetComponent<EmbedScenePanelController>().CloseEmbed();
		}
	}
	
	private void HiddenObjectsFound() {
	}
}
