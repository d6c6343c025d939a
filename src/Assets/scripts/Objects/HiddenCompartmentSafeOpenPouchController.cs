using UnityEngine;

/// <summary>
/// The pouch in the open safe. The first click opens it; after that, the faux cell is swapped for
/// the real one.
/// </summary>
public class HiddenCompartmentSafeOpenPouchController : MonoBehaviour {
	public GameObject PouchOpened;
	public GameObject PouchClosed;
	public GameObject PouchString;
	// Use this for initialization
	void Start () {
	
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

		// the player can't interact after they have taken the cell
		if (!GameManager.Instance.State.IsHiddenCompartmentSafeOpenCellTaken)
		{
			// The first click only opens the pouch. No item is used, and any selected item stays
			// selected.
			if (this.PouchClosed.activeSelf)
			{
				this.PouchClosed.SetActive (false);
				this.PouchString.SetActive (false);
				this.PouchOpened.SetActive (true);

				// if necessary, update task panel
				if (GameManager.Instance.State.TaskData[TaskPanelController.Task.C4FindACell] == GameState.TaskState.Unassigned)
				{
					GameManager.Instance.HUD.ShowTask (TaskPanelController.Task.C4FindACell);
				}
			}
			else if (GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.FauxCell)
			{
				// update the state
				GameManager.Instance.HUD.RemoveItemFromInventory (HUDController.InventoryItem.FauxCell);
				// With this flag set, every later click on the pouch does nothing.
				GameManager.Instance.State.IsHiddenCompartmentSafeOpenCellTaken = true;

				// log and inventory
				GameManager.Instance.State.ActiveScene.GetComponent<HOScene> ().AddContentToJournal ();
				GameManager.Instance.HUD.ShowInventoryDialog (HUDController.InventoryItem.BlueCell, HUDController.InventoryItem.YellowBlueCells, HUDController.InventoryItem.YellowCell);

				// update pouch appearance
				this.PouchOpened.SetActive (false);
				// The pouch is closed again so the swap is not visible.
				this.PouchString.SetActive (true);
				this.PouchClosed.SetActive (true);

				// if necessary, update task panel
				if (GameManager.Instance.State.TaskData[TaskPanelController.Task.C4FindACell] != GameState.TaskState.Complete)
				{
					GameManager.Instance.HUD.TaskPanel.GetComponent<TaskPanelController> ().CompleteTask (TaskPanelController.Task.C4FindACell);
				}
			}
			// the player clicked with nothing selected
			else if (GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None)
			{
				GameManager.Instance.HUD.QueueDialog ("He will notice if I take just take this.");
			}
			// the player had tried to use an item that cannot be used here
			else
			{
				GameManager.Instance.HUD.QueueDialog ("I don't think I can use this on that.");
				GameManager.Instance.HUD.ReturnSelectedItem ();
			}
		}
	}
}
