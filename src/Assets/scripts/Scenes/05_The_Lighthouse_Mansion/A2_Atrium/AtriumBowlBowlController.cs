/*
 * Unity component for a bowl the player can take: it hides itself if the game state marks it
 * taken, shows a hand cursor on hover, and on click records the take, plays a sound, opens the
 * bowl inventory dialog and hides itself.
 */
using UnityEngine;

public class AtriumBowlBowlController : MonoBehaviour {


	// Use this for initialization
	void Start () {
        // Checked once at start, so a bowl taken earlier stays hidden when the scene loads again.
        if (GameManager.Instance.State.IsAtriumBowlBowlTaken) 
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
        GameManager.Instance.State.IsAtriumBowlBowlTaken = true;
		GameManager.Instance.HUD.SoundEffects.Play("AtriumBowl_TakeBowl");
		GameManager.Instance.HUD.ShowInventoryDialog(HUDController.InventoryItem.Bowl);
		// The cursor is restored before the object is deactivated on the next line, so the hand
		// cursor is not left showing.
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
		this.gameObject.SetActive(false);
	}
}
