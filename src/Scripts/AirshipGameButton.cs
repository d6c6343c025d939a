/*
 * A clickable direction button for the airship mini-game. Hovering with no item selected shows the
 * grip cursor, and clicking hands this button's Direction to the controller's Move.
 */
using UnityEngine;

public class AirshipGameButton : MonoBehaviour
{

    public AirshipGameController controller;

    /// <summary>
    /// The order matters: the controller casts these to 0..2 to index constellation spots, and
    /// subtracts 1 to get -1, 0 and +1 movement factors.
    /// </summary>
    public enum Direction
    {
        Left,
        Forward,
        Right,
    }

    public Direction direction = Direction.Forward;
	// Use this for initialization
	void Start () {
	
	}
	

	
	// Update is called once per frame
	void Update () {
	
	}

    void OnMouseEnter()
    {
        if (enabled)
        {
            if (GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None)
            {
                GameManager.Instance.SetActiveCursor(GameManager.CursorType.Grip);
            }
        }
    }

    void OnMouseOver()
    {
        // This repeats the enter logic every frame while hovering, so the grip cursor returns once
        // the selected item is cleared.
        OnMouseEnter();
    }


    void OnMouseExit()
    {
        if (enabled)
        {

            if (GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None)
            {
                GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
            }
        }
    }

    void OnMouseUpAsButton()
    {
        controller.Move(direction);
    }
}
