/*
 * Inspectable statue. Hovering shows the magnifier, and a click queues the inspector-set GodName
 * text as dialog. The first click also records the view in game state and adds the parent
 * HOScene's content to the journal.
 */
using UnityEngine;

public class DiscussionHallGodStatueController : MonoBehaviour {
	
	public string GodName;
	
	void Start () {
	
	}
	
	void Update () {
	
	}
	
	void OnMouseEnter () {
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Magnifier);
	}
	
	void OnMouseExit () {
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
	}
	
	void OnMouseUpAsButton () {
		
		if (!GameManager.Instance.State.IsDiscussionHallGodViewed)
		{
			// The flag is set before the journal call, so the journal entry is added at most once
			// for a given game state.
			GameManager.Instance.State.IsDiscussionHallGodViewed = true;
			this.gameObject.transform.parent.GetComponent<HOScene>().AddContentToJournal();	
		}
		
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);	
		GameManager.Instance.HUD.QueueDialog(GodName);
			
	}
}
