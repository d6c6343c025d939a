/*
 * Handles the crank spot on the clock and turning the clock once it is fully assembled. All input
 * is ignored over the GUI or while the glass door is closed. Hovering with no item shows a
 * magnifier until the crank is placed and a hand after that. Clicking with the crank tells the
 * scene controller and consumes it, while other clicks before placement queue a hint or reject the
 * item. Once the minute hand, hour hand, crank and key are all placed, OnMouseOver turns the crank
 * each frame the cursor is over it, forward for the left button and backward for the right.
 */
using Holoville.HOTween;
using UnityEngine;

public class TicketBoothClockCrankController : MonoBehaviour {
	public GameObject GlassDoorOpen;
	public GameObject Crank;

	private TicketBoothClockSceneController sceneController;

	// Use this for initialization
	private void Start () {
		// The scene controller is looked up once on the sibling Background object. Every placement
		// and turn call below goes through it, so that object must exist before the first click.
		sceneController = gameObject.transform.parent.FindChild("Background").gameObject.GetComponent<TicketBoothClockSceneController>();
	}
	
	// Update is called once per frame
	private void Update () {
	
	}

	private void OnMouseEnter() {
        if (!GameManager.Instance.HUD.IsInputOverGUI) {
            if (GlassDoorOpen.activeSelf) {
                if (GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None) {
                    if (GameManager.Instance.State.IsTicketBoothClockCrankPlaced)
                        GameManager.Instance.SetActiveCursor(GameManager.CursorType.Hand);
                    else
                        GameManager.Instance.SetActiveCursor(GameManager.CursorType.Magnifier);
                }
            }
        }
	}

	private void OnMouseExit() {
		if (!GameManager.Instance.HUD.IsInputOverGUI) {
			if (GlassDoorOpen.activeSelf) {
				GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
			}
		}
	}
	
	private void OnMouseUpAsButton() {
		if (!GameManager.Instance.HUD.IsInputOverGUI) {
            if (GlassDoorOpen.activeSelf) {
                //if player places crank
                if (GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.Crank) {
                    sceneController.CrankPlaced();
                    GameManager.Instance.HUD.RemoveItemFromInventory(HUDController.InventoryItem.Crank);
                }
                //crank not placed yet
                else if (!GameManager.Instance.State.IsTicketBoothClockCrankPlaced) {
                    // Clicking with some other item before the crank is placed rejects and returns
                    // it; after placement, such clicks are ignored.
                    if (GameManager.Instance.HUD.SelectedItem != HUDController.InventoryItem.None) {
                        GameManager.Instance.HUD.QueueDialog("I don't think I can use this on that.");
                        GameManager.Instance.HUD.ReturnSelectedItem();
                    }
                    else {
                        GameManager.Instance.HUD.QueueDialog("It looks like something goes here.");
                    }
                }
            }
		}			
	}
	
	private void OnMouseOver() {
        if (!GameManager.Instance.HUD.IsInputOverGUI) {
            if (GlassDoorOpen.activeSelf) {
                if (GameManager.Instance.State.IsTicketBoothClockMinuteHandPlaced
                    && GameManager.Instance.State.IsTicketBoothClockHourHandPlaced
                    && GameManager.Instance.State.IsTicketBoothClockCrankPlaced
                    && GameManager.Instance.State.IsTicketBoothClockClockKeyPlaced
                    ) {
                    bool mouseLeft = Input.GetMouseButton(0);
                    bool mouseRight = Input.GetMouseButton(1);

                    //clockwise
                    if (mouseLeft) {
                        // Passing the frame's delta time makes the turn depend on how long the
                        // button is held: holding for 0.5 seconds sums to about 0.5 at any frame
                        // rate.
                        sceneController.TurnCrank(Time.deltaTime);
                        GameManager.Instance.SetActiveCursor(GameManager.CursorType.Grip);
                        GameManager.Instance.HUD.SoundEffects.Play("TicketBoothClock_CrankUsed", false, true);
                    }
                    //counter clockwise
                    else if (mouseRight) {
                        sceneController.TurnCrank(-Time.deltaTime);
                        GameManager.Instance.SetActiveCursor(GameManager.CursorType.Grip);
                        GameManager.Instance.HUD.SoundEffects.Play("TicketBoothClock_CrankUsed", false, true);
                    }
                    else {
                        GameManager.Instance.SetActiveCursor(GameManager.CursorType.Hand);
                        // Releasing both buttons stops the crank sound and restores the hand
                        // cursor.
                        GameManager.Instance.HUD.SoundEffects.Stop("TicketBoothClock_CrankUsed");
                    }
                }
            }
        }
	}
}
