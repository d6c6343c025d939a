/*
 * Lets the player set one crystal into its slot. Clicking with Crystal2 selected records the
 * placement in the game state, takes the crystal from the inventory and notifies the scene
 * controller on the sibling Background. The sprite then fades in.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Plugins;

/// <summary>
/// Summary description for ProjectionRoomCrystalInsertsCrystal2Controller
/// </summary>
public class ProjectionRoomCrystalInsertsCrystal2Controller : MonoBehaviour
{
    
	// Use this for initialization
	void Start ()
    {
        // Restores the placed look when the scene loads after this crystal was already inserted.
        if (GameManager.Instance.State.IsProjectionRoomCrystalInsertsCrystal2Placed) gameObject.GetComponent<tk2dSprite>().color = Color.white;
    }
	
	// Update is called once per frame
	void Update ()
    {
	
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
        GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);

        // Any other selection, including none, falls through and nothing happens.
        if (GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.Crystal2)
        {            
            GameManager.Instance.State.IsProjectionRoomCrystalInsertsCrystal2Placed = true;

            GameManager.Instance.HUD.RemoveItemFromInventory(HUDController.InventoryItem.Crystal2);

            // CrystalInserted reads IsProjectionRoomAllCrystalsPlaced, so this crystal's flag is
            // written before the call.
            gameObject.transform.parent.FindChild("Background").gameObject.GetComponent<ProjectionRoomCrystalInsertsSceneController>().CrystalInserted(true);

            // With the collider off, the placed crystal takes no further clicks or hover cursor
            // changes.
            gameObject.collider.enabled = false;

            HOTween.To(gameObject.GetComponent<tk2dSprite>(), 0.5f, new TweenParms().Prop("color", new Color(1f, 1f, 1f, 1f)));
        }
    }
}
