/*
 * Lets the player examine the cave entrance markings, with a magnifier cursor on hover. A click
 * records the engraving as read in game state, has the parent HOScene add its journal content, and
 * queues a remark; every click repeats all three steps.
 */
using UnityEngine;

public class CaveEntranceMarkingsMarkingsController : MonoBehaviour
{
private void Start()
{
}

private void Update()
{
}

private void OnMouseEnter()
{
	GameManager.Instance.SetActiveCursor(GameManager.CursorType.Magnifier);
}

private void OnMouseExit()
{
	GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
}

private void OnMouseUpAsButton()
{
	GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
	GameManager.Instance.State.IsCaveEntranceMarkingsEngravingRead = true;
	base.gameObject.transform.parent.GetComponent<HOScene>().AddContentToJournal();
	GameManager.Instance.HUD.QueueDialog("These markings seem interesting... I've taken note.");
}
}
