using UnityEngine;

/// <summary>
/// Fire hotspot. Solid glue starts the melt, and anything else shows FlavorText.
/// </summary>
public class EllysApartmentFireplaceFireController : MonoBehaviour {

	/// <summary>The flavor text to display.</summary>
	public string FlavorText;

	/// <summary>The type of cursor to use when hovering this object.</summary>
	public GameManager.CursorType TypeOfCursor = GameManager.CursorType.Magnifier;

	public GameObject PanAndGlue;

	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	/**
	 * @see MonoBehaviour#OnMouseEnter()
	 */
	void OnMouseEnter()
	{
		GameManager.Instance.SetActiveCursor(this.TypeOfCursor);
	}
	
	/**
	 * @see MonoBehaviour#OnMouseExit()
	 */
	void OnMouseExit()
	{
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
	}
	
	/**
	 * @see MonoBehaviour#OnClick()
	 */
	void OnMouseUpAsButton()
	{
		if(GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.GlueSolid)
		{
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
			GameManager.Instance.State.IsEllysApartmentFireplaceGluePanPlacedInFire = true;
			this.PanAndGlue.SetActive(true);
			GameManager.Instance.HUD.RemoveItemFromInventory(HUDController.InventoryItem.GlueSolid);
			// PanAndGlue is activated first. It must contain a child named "Pan" that carries
			// EllysApartmentFireplacePanAndGlueController.
			this.PanAndGlue.transform.FindChild("Pan").GetComponent<EllysApartmentFireplacePanAndGlueController>().MeltGlue();
		}
		else
		{
			GameManager.Instance.HUD.QueueDialog(this.FlavorText);
		}
	}
}
