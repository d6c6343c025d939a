/*
 * Handles mouse input on one joint of the right desk puzzle and forwards hovers and clicks to the
 * scene controller on the sibling Background object. Hovers and clicks react only while the puzzle
 * is active or the bracelet is selected, and input over the GUI is ignored. Clicking with the
 * bracelet starts the puzzle and counts as its first click on this joint.
 */
using UnityEngine;

public class HenrysOfficeDeskPuzzleRightJointController : MonoBehaviour
{
	private HenrysOfficeDeskPuzzleRightSceneController SceneController;
	public int JointID;
	private tk2dSprite sprite;
	/// <summary>
	/// Whether this joint is part of the drawn path; this decides its colour when the pointer
	/// leaves.
	/// </summary>
	private bool isSet;

	// Use this for initialization
	void Start ()
	{
		SceneController = this.gameObject.transform.parent.FindChild("Background").GetComponent<HenrysOfficeDeskPuzzleRightSceneController>();
		sprite = this.gameObject.GetComponent<tk2dSprite>();
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	
	public bool IsSet
	{
		get
		{
			return isSet;
		}
		set
		{
			isSet = value;
		}
	}
	
	void OnMouseEnter()
	{
		if (!GameManager.Instance.HUD.IsInputOverGUI)
		{
			if(GameManager.Instance.State.IsHenrysOfficeDeskPuzzleRightActive || GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.Bracelet)
			{
				SceneController.JointMouseOver(this.gameObject);
			}
		}
	}
	
	void OnMouseExit()
	{
		if (!GameManager.Instance.HUD.IsInputOverGUI)
		{
			if(GameManager.Instance.State.IsHenrysOfficeDeskPuzzleRightActive || GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.Bracelet)
			{
				if(!isSet)
				{
					sprite.color = Color.clear;
				}
				else
				{
					sprite.color = Color.white;
				}
			}
		}
	}
	
	/// <summary>
	/// A plain click continues an active puzzle. A bracelet click starts the puzzle: it shows and
	/// resets the bracelet preview, takes the bracelet out of the inventory and passes this joint
	/// to the controller as the first click. In both cases the joint turns white only when the
	/// controller accepts the click.
	/// </summary>
	void OnMouseUpAsButton()
	{
		if (!GameManager.Instance.HUD.IsInputOverGUI)
		{
			// Clicked normal
			if(GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None)
			{
				if(GameManager.Instance.State.IsHenrysOfficeDeskPuzzleRightActive)
				{
					isSet = SceneController.JointClicked(this.gameObject);
					if(isSet)
					{
						sprite.color = Color.white;
					}
				}
			}
			// Clicked with bracelet
			else if(GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.Bracelet)
			{
				GameManager.Instance.State.IsHenrysOfficeDeskPuzzleRightActive = true;
				GameManager.Instance.HUD.IsSkipFillPaused = false;
				
				GameObject bracelet = this.gameObject.transform.parent.FindChild ("UnusedBracelet").gameObject;
				bracelet.SetActive(true);
				bracelet.GetComponent<HenrysOfficeDeskPuzzleRightUnusedBraceletController>().Reset();
				
				GameManager.Instance.HUD.RemoveItemFromInventory(HUDController.InventoryItem.Bracelet);
				isSet = SceneController.JointClicked(this.gameObject);
				if(isSet)
				{
					sprite.color = Color.white;
				}
			}
		}
	}
}
