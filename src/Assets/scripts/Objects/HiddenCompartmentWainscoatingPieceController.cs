using UnityEngine;
using Holoville.HOTween;

/// <summary>
/// Wall piece: the dark wainscoting is placed on it, then it is turned, then the door frames play.
/// </summary>
public class HiddenCompartmentWainscoatingPieceController : MonoBehaviour {
	private const float FRAME_RATE = 15.0f;
	private float elapsedTime;
	private int activeFrame;
	private bool isPlaying;
	public GameObject[] DoorOpeningFrames;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (isPlaying)
		{
			int frameCount 		= DoorOpeningFrames.Length;
			int nextFrameIndex 	= activeFrame + 1;
			// Frame n is shown once n / 15 s have passed since Play, so frame 3 appears after 0.2
			// s. At most one frame advances per Update.
			float nextFrameTime = nextFrameIndex * (1.0f / FRAME_RATE);
			
			// transition to next frame in animation
			if (frameCount > nextFrameIndex)
			{
				elapsedTime += Time.deltaTime;
				
				// determine if its time to transition frames
				if (elapsedTime > nextFrameTime)
				{
					DoorOpeningFrames[activeFrame].SetActive (false);
					activeFrame = nextFrameIndex;
					DoorOpeningFrames[activeFrame].SetActive (true);
				}
			}
			// done
			else
			{
				isPlaying = false;
				// The last frame is hidden as well, so nothing of the door remains once the
				// animation ends.
				DoorOpeningFrames[frameCount - 1].SetActive (false);
			}
		}
	}
	
	/// <summary>
	/// Handle idle animation
	/// </summary>
	public void Idle ()
	{
	}

	/// <summary>
	/// Plays the door opening animation
	/// </summary>
	public void Play()
	{
		GameManager.Instance.HUD.SoundEffects.Play ("HiddenCompartment_OpenCabinet");
		this.isPlaying = true;
	}

	/// <summary>
	/// Handle cursor when enter object
	/// </summary>
	private void OnMouseEnter ()
	{
		// No cursor change once the piece has been turned.
		if (!GameManager.Instance.State.IsHiddenCompartmentWainscotingPiecePlaced) {
			GameManager.Instance.SetActiveCursor (GameManager.CursorType.Magnifier);
		} else if (!GameManager.Instance.State.IsHiddenCompartmentWainscotingPieceTurned) {
			GameManager.Instance.SetActiveCursor (GameManager.CursorType.Hand);
		}
	}

	/// <summary>
	/// Handle cursor when exit object
	/// </summary>
	private void OnMouseExit ()
	{
		GameManager.Instance.SetActiveCursor (GameManager.CursorType.Default);
	}

	/// <summary>
	/// Handle clicking on the object
	/// </summary>
	private void OnMouseUpAsButton ()
	{
		GameManager.Instance.SetActiveCursor (GameManager.CursorType.Default);

		// the player has clicked on the object with the dark wainscoting
		if (GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.Wainscoting)
		{
			// The flag is set before the color tween, so the next click can turn the piece while
			// the color is still changing.
			GameManager.Instance.State.IsHiddenCompartmentWainscotingPiecePlaced = true;
			GameManager.Instance.HUD.SoundEffects.Play ("HiddenCompartment_PlacePiece");
			
			// unselect item in the inventory
			GameManager.Instance.HUD.RemoveItemFromInventory (HUDController.InventoryItem.Wainscoting);
			
			// change color
			HOTween.To (this.gameObject.GetComponent<tk2dSprite>(), 1.0f, new TweenParms ().Prop ("color", Color.white));
		}
		// the player is clicking on the object with no item selected
		else if (GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None)
		{
			// the player can't turn the wainscoting until they have placed the dark wainscoting
			if (!GameManager.Instance.State.IsHiddenCompartmentWainscotingPiecePlaced)
			{
				GameManager.Instance.HUD.QueueDialog ("Curious.");
			}
			// the player needs to turn the wainscoting
			else if (!GameManager.Instance.State.IsHiddenCompartmentWainscotingPieceTurned)
			{
				GameManager.Instance.State.IsHiddenCompartmentWainscotingPieceTurned = true;
				GameManager.Instance.HUD.SoundEffects.Play ("HiddenCompartment_TwistPiece");
				// A relative full turn (-360 degrees on z) over 1 s. The door animation and the
				// task start only when the turn completes.
				HOTween.To (this.gameObject.transform, 1.0f, new TweenParms ().Prop ("localRotation", new Vector3 (0, 0, -360), true).OnComplete (TurnWainscotingComplete));
			}
		} 
		// the player had tried to use an item that cannot be used here
		else if (!GameManager.Instance.State.IsHiddenCompartmentWainscotingPieceTurned)
		{
			// Reached only before the piece is turned. Afterwards, a wrong item is left selected
			// with no dialog.
			GameManager.Instance.HUD.ReturnSelectedItem ();
			GameManager.Instance.HUD.QueueDialog ("I don't think I can use this on that.");
		}
	}

	/// <summary>
	/// Handles a successful wainscoting turn
	/// </summary>
	private void TurnWainscotingComplete ()
	{
		this.Play ();

		// update task panel if we need to
		if (GameManager.Instance.State.TaskData[TaskPanelController.Task.C4OpenTheSafe] == GameState.TaskState.Unassigned)
		{
			// Shown only while the task is still unassigned.
			GameManager.Instance.HUD.ShowTask (TaskPanelController.Task.C4OpenTheSafe);
		}
	}
}
