using UnityEngine;

public class LibraryBookcaseCrankController : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// check if we need to disable the crank
		if (GameManager.Instance.State.IsLibraryBookcaseCrankTaken)
		{
			// Once taken, the crank stays hidden whenever the scene loads.
			this.gameObject.SetActive (false);
		}
	}

	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Handle cursor when enter object
	/// </summary>
	private void OnMouseEnter ()
	{
		GameManager.Instance.SetActiveCursor (GameManager.CursorType.Hand);
	}

	/// <summary>
	/// Handle cursor when exit object
	/// </summary>
	private void OnMouseExit ()
	{
		GameManager.Instance.SetActiveCursor (GameManager.CursorType.Default);
	}

	/// <summary>
	/// Handle clicking on the object
	/// </summary>
	private void OnMouseUpAsButton ()
	{
		GameManager.Instance.SetActiveCursor (GameManager.CursorType.Default);
		
		// update the state
		GameManager.Instance.State.IsLibraryBookcaseCrankTaken = true;
		
		// update inventory panel
		GameManager.Instance.HUD.ShowInventoryDialog (HUDController.InventoryItem.LifeboatCrank);
		
		// update scene
		this.gameObject.SetActive (false);
	}
}
