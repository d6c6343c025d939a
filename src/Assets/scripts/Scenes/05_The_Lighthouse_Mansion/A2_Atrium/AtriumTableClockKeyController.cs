/*
 * Lets the player take the clock key once. Start hides it when IsAtriumTableClockKeyTaken is set.
 * A click sets that flag, shows the ClockKey2 inventory dialog, resets the cursor and deactivates
 * the object, without playing a sound.
 */
using UnityEngine;

public class AtriumTableClockKeyController : MonoBehaviour {


	// Use this for initialization
	void Start () {
        
        if (GameManager.Instance.State.IsAtriumTableClockKeyTaken)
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
        GameManager.Instance.State.IsAtriumTableClockKeyTaken = true;
		GameManager.Instance.HUD.ShowInventoryDialog(HUDController.InventoryItem.ClockKey2);
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
		this.gameObject.SetActive(false);
	}
}
