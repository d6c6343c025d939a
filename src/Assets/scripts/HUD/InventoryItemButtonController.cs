using UnityEngine;

public class InventoryItemButtonController : MonoBehaviour 
{
		

	// Use this for initialization
void Start () 
{
			
}
	
	// Update is called once per frame
void Update () 
{
			
}

/// <summary>
/// Runs every frame while the drag lasts, so the selection is set repeatedly.
/// </summary>
void OnMouseDrag()
	{
	GameManager.Instance.HUD.SetSelectedItemToItem1();
	}
}
