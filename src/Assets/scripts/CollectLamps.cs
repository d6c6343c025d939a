/*
 * Makes a clickable lamp pickup whose collected status lives in the GameState public field named
 * by stateToSet, found by reflection. When it is enabled after the game state exists, it reads
 * that flag; if the lamp was already collected, it disables itself and hides spriteToDisable. A
 * click with an empty hand opens the inventory dialog, sets the flag to true and disables the
 * script, so later clicks are ignored.
 */
using UnityEngine;

[RequireComponent(typeof(Collider))]
public class CollectLamps : MonoBehaviour 
{
	public GameObject spriteToDisable = null;
	private System.Reflection.FieldInfo m_info = null;
	/// <summary>
	/// Must name a public bool field on GameState, because OnEnable casts the field's value to
	/// bool.
	/// </summary>
	public string stateToSet = string.Empty;
	
	// Use this for initialization
	void Start () 
	{
		m_info = typeof(GameState).GetField(stateToSet);
	}
	
	void OnEnable()
	{
		if(GameManager.Instance != null && GameManager.Instance.State != null)
		{
			// OnEnable runs before Start on the first activation, so the field lookup is done here
			// to have m_info set before it is read.
			Start();
			bool bValue = (bool) m_info.GetValue(GameManager.Instance.State);
			if(bValue == true)
			{
				DisableSelf();
			}
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	
	private void OnMouseEnter()
	{
		if((enabled == true) && (GameManager.Instance.HUD.IsInputOverGUI == false))
		{
			if(GameManager.Instance.HUD.SelectedItem== HUDController.InventoryItem.None)
			{
				GameManager.Instance.SetActiveCursor(GameManager.CursorType.Hand);
			}			
		}
	}
	
	private void OnMouseExit()
	{
		if((enabled == true) && (GameManager.Instance.HUD.IsInputOverGUI == false))
		{
			if(GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None)
			{
				GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default) ;
			}			
		}
	}
	
	/// <summary>
	/// Disable this script, and the assigned spriteToDisable if it isnt null
	/// </summary>
	private void DisableSelf()
	{
		enabled = false;
		if(spriteToDisable != null)
		{
			spriteToDisable.SetActive(false);
		}
	}
	
	private void OnMouseUpAsButton()
	{
		if((enabled == true) && (GameManager.Instance.HUD.IsInputOverGUI == false))
		{
			if(GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None)
			{
				// Lamp2 in the inventory is checked before Lamp1, so holding both chooses the
				// first set of dialog arguments.
				if(GameManager.Instance.State.ItemsInInventory.IndexOf(HUDController.InventoryItem.Lamp2) != -1)
				{
					GameManager.Instance.HUD.ShowInventoryDialog(HUDController.InventoryItem.Lamp1,
					                                             HUDController.InventoryItem.Lamp3,
					                                             HUDController.InventoryItem.Lamp2);
				}
				else if(GameManager.Instance.State.ItemsInInventory.IndexOf(HUDController.InventoryItem.Lamp1) != -1)
				{
					GameManager.Instance.HUD.ShowInventoryDialog(HUDController.InventoryItem.Lamp1,
					                                             HUDController.InventoryItem.Lamp2,
					                                             HUDController.InventoryItem.Lamp1);
				}
				else
				{
					GameManager.Instance.HUD.ShowInventoryDialog(HUDController.InventoryItem.Lamp1);
				}
				
				// A name that matches no field leaves m_info null, and the collected flag is then
				// not stored.
				if(m_info != null)
				{
					m_info.SetValue(GameManager.Instance.State, true);
				}
				
				GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
				this.DisableSelf();
			}			
		}
	}		
	
}
