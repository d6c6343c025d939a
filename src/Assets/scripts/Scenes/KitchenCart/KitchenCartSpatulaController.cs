/*
 * Lets the player take the spatula: a click shows its inventory dialog, sets the taken flag and
 * hides the object; on later visits the kitchen scene controller's Navigate hides it.
 */
using UnityEngine;

public class KitchenCartSpatulaController : MonoBehaviour
{
    public GameObject SpatulaCollect;
    
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	void OnMouseEnter ()
	{
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Hand);		
	}
	
	private void OnMouseExit ()
	{
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
	}
	
	private void OnMouseUpAsButton()
	{
        GameManager.Instance.HUD.ShowInventoryDialog(HUDController.InventoryItem.Spatula);
        
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
		GameManager.Instance.State.IsKitchenCartSpatulaTaken = true;
        this.gameObject.SetActive(false);
	}
}
