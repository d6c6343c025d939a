/*
 * Lets the player take the retrieved paper. A click marks it taken, adds this object's content to
 * the parent HOScene's journal, and closes the sibling EmbedPanel.
 */
using UnityEngine;

public class PoolRoomWaterPaperController : MonoBehaviour 
{
	private void Start()
	{

	}
	
	private void Update()
	{
		
	}
	
	private void OnMouseEnter()
	{
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Hand);
	}
	
	private void OnMouseExit()
	{
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
	}
	
	private void OnMouseUpAsButton()
	{
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
		// Once this flag is set, PoolRoomWaterSceneController.Navigate hides both paper objects
		// and PoolRoomSceneController hides the pool.
		GameManager.Instance.State.IsPoolRoomWaterFloatingPaperTaken = true;
		this.gameObject.GetComponentInParent<HOScene>().AddContentToJournal(this.gameObject);
		this.transform.parent.FindChild("EmbedPanel").GetComponent<EmbedScenePanelController>().CloseEmbed();
	}
}
