/*
 * Lets the player pick up the hour hand lying on the ground at the station front. A click that is
 * not over the HUD records the pickup, shows the inventory dialog and hides this object.
 */
using UnityEngine;

public class TrainStationFrontHourHandController : MonoBehaviour
{
	void Start () 
	{
	
	}
	
	void Update () 
	{
	
	}
	
	private void OnMouseEnter()
	{
		if (!GameManager.Instance.HUD.IsInputOverGUI)
		{
            GameManager.Instance.SetActiveCursor(GameManager.CursorType.Hand);
		}
	}
	
    private void OnMouseExit()
	{
		if (!GameManager.Instance.HUD.IsInputOverGUI)
		{
            GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
		}
	}

    private void OnMouseUpAsButton()
    {
        if (!GameManager.Instance.HUD.IsInputOverGUI)
        {
            // TrainStationFrontSceneController reads this flag to keep the ground hand hidden.
            GameManager.Instance.State.IsTrainStationFrontHourHandTaken = true;
            GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
            GameManager.Instance.HUD.ShowInventoryDialog(HUDController.InventoryItem.HourHand);
            gameObject.SetActive(false);
        }
	}
}
