/*
 * Shows a magnifier cursor over the crystal; a click restores the default cursor and queues a
 * remark about the crystal and its beams.
 */
using UnityEngine;

public class CenterIslandCrystalController : MonoBehaviour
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
	GameManager.Instance.HUD.QueueDialog("(Noting that the crystal and beams are becoming more unstable.)");
}
}
