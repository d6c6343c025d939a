/*
 * Lets the player take the film cell from the fallen camera once. A click hides CellInside, shows
 * CellFree, clears this sprite, disables its collider and tweens CellFree by (100, 50, 0) over one
 * second. When the tween ends, CellFreeComplete sets the saved flag, shows the FauxCell inventory
 * dialog and deactivates this object.
 */
using UnityEngine;
using Holoville.HOTween;

public class LowerDeckFallenCameraCellController : MonoBehaviour {

	public GameObject CellInside;
	public GameObject CellFree;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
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
		Debug.Log ("LowerDeckFallenCameraCellController: Click");

		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);

		if(!GameManager.Instance.State.IsLowerDeckFallenCameraCellTaken)
		{
			GameManager.Instance.HUD.SoundEffects.Play("LowerDeckFallenCamera_TakeFilm");
			CellInside.SetActive(false);
			CellFree.SetActive(true);
			this.gameObject.GetComponent<tk2dSprite>().color = Color.clear;
			// The taken flag is only set when the tween completes. Disabling the collider now is
			// what stops a second click from starting another tween.
			this.gameObject.collider.enabled = false;
			HOTween.To(CellFree.transform, 1, new TweenParms().Prop("localPosition", new Vector3(100f, 50f, 0f), true).OnComplete(CellFreeComplete));
		}
	}

	private void CellFreeComplete()
	{
		GameManager.Instance.State.IsLowerDeckFallenCameraCellTaken = true;
		CellFree.SetActive(false);
		GameManager.Instance.HUD.ShowInventoryDialog(HUDController.InventoryItem.FauxCell);
		this.gameObject.SetActive(false);
	}
}
