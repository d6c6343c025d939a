/*
 * Lets the player take the nail file once. Start hides it when IsAtriumTableNailFileTaken is set.
 * A click sets that flag, shows the NailFile inventory dialog, resets the cursor and deactivates
 * the object, without playing a sound.
 */
using UnityEngine;

public class AtriumTableNailFileController : MonoBehaviour {


	// Use this for initialization
	void Start () {
        
		if (GameManager.Instance.State.IsAtriumTableNailFileTaken)
        {
            this.gameObject.SetActive(false);
        }
        
    }
	
	// Update is called once per frame
	void Update () {
        
    }

	void OnMouseEnter ()
	{
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Hand);
	}

	void OnMouseExit ()
	{
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
	}

	void OnMouseUpAsButton ()
	{
        GameManager.Instance.State.IsAtriumTableNailFileTaken = true;
		GameManager.Instance.HUD.ShowInventoryDialog(HUDController.InventoryItem.NailFile);
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
		this.gameObject.SetActive(false);
	}
}
