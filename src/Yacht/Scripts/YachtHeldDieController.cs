/*
 * A slot showing a held die. When SourceDie is set, clicking asks YachtSceneController.ReturnDie
 * to give the die back. A null SourceDie marks an empty slot that ignores clicks and shows no hand
 * cursor.
 */
using UnityEngine;

public class YachtHeldDieController : MonoBehaviour {
	[HideInInspector]
	public YachtDieController SourceDie;
	
	[HideInInspector]
	public int index;
	
	private YachtSceneController sceneController;
	
	// Use this for initialization
	void Start () {
		sceneController = this.gameObject.transform.parent.FindChild("Background").gameObject.GetComponent<YachtSceneController>();
	} //end Start
	
	void OnMouseEnter() {
		if(SourceDie != null) {
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Hand);
		}
	} //end OnMouseEnter
	
	void OnMouseExit() {
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
	}
	
	void OnMouseUpAsButton() {
		if(SourceDie != null) {
			sceneController.ReturnDie(this);
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
		}
	}
}
