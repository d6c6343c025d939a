/*
 * Picks up the puzzle piece. A click assigns the secret-room task if it is unassigned, records the
 * pickup, shows the PuzzlePiece11 inventory dialog and disables the object. Start hides the piece
 * if it was already taken.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Plugins;

/// <summary>
/// Summary description for UndergroundRoomFrontPuzzlePiecePuzzlePieceController
/// </summary>
public class UndergroundRoomFrontPuzzlePiecePuzzlePieceController : MonoBehaviour 
{

	// Use this for initialization
	void Start () 
    {
        if (GameManager.Instance.State.IsUndergroundRoomFrontPuzzlePiecePuzzlePieceTaken) gameObject.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    void OnMouseEnter()
    {
        GameManager.Instance.SetActiveCursor(GameManager.CursorType.Hand);
    }

    void OnMouseExit()
    {
        GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
    }

    void OnMouseUpAsButton()
    {
        // The task is shown only while it is Unassigned, so a pickup after that adds no task.
        if (GameManager.Instance.State.TaskData[TaskPanelController.Task.C7AccessTheSecretRoom] == GameState.TaskState.Unassigned)
            GameManager.Instance.HUD.ShowTask(TaskPanelController.Task.C7AccessTheSecretRoom);

        GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);

        // The flag keeps the piece hidden through Start on later loads.
        GameManager.Instance.State.IsUndergroundRoomFrontPuzzlePiecePuzzlePieceTaken = true;

        GameManager.Instance.HUD.ShowInventoryDialog(HUDController.InventoryItem.PuzzlePiece11);

        gameObject.SetActive(false);
    }
}
