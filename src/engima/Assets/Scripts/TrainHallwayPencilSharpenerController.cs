/*
 * Lets the player pick up the hallway pencil sharpener. A click records that it was taken, shows
 * the inventory dialog for the item and hides this object.
 */
using UnityEngine;

public class TrainHallwayPencilSharpenerController : MonoBehaviour {
	
	void Start ()
	{
		
	}
	
	void Update ()
	{
	
	}
	
	private void OnMouseEnter()
	{
        GameManager.Instance.SetActiveCursor(GameManager.CursorType.Hand);
	}
	
	private void OnMouseExit()
	{
        GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
	}

	private void OnMouseUpAsButton()
	{
        GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
        // TrainHallwaySceneController reads this flag to keep the sharpener hidden on later
        // visits.
        GameManager.Instance.State.IsTrainHallwayPencilSharpenerTaken = true;
        GameManager.Instance.HUD.ShowInventoryDialog(HUDController.InventoryItem.PencilSharpener);
        gameObject.SetActive(false);
    }
}
