/*
 * Forwards a click on the bucket lid to the StorageCartBucketSceneController on the sibling
 * Background object, which runs the lid-opening frames. Hovering shows the hand cursor, and the
 * cursor is reset after the click.
 */
using Holoville.HOTween;
using UnityEngine;

public class StorageCartBucketLidController : MonoBehaviour {
	// Use this for initialization
	private void Start () {
	
	}
	
	// Update is called once per frame
	private void Update () {
	
	}
	
	
	private void OnMouseEnter() {
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Hand);
	}
	
	private void OnMouseExit() {
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
	}
	
	private void OnMouseUpAsButton() {
		GameObject background = gameObject.transform.parent.FindChild("Background").gameObject;
		background.GetComponent<StorageCartBucketSceneController>().OpenLid();
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
	}
}
