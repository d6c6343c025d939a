/*
 * Engraving hotspot. Each click marks the engraving as read, adds the parent scene's content to
 * the journal and queues a riddle line. Repeated clicks repeat all three steps.
 */
using UnityEngine;

public class CaveRiddleController : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnMouseEnter() {
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Magnifier);
	}
					
	void OnMouseExit() {
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);		
	}
	
    void OnMouseUpAsButton() {
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
		
		GameManager.Instance.State.IsCaveEngravingRead = true;
		this.gameObject.transform.parent.GetComponent<HOScene>().AddContentToJournal();
		
		GameManager.Instance.HUD.QueueDialog("It appears to be some sort of riddle.");
    }	
}
