/*
 * Plays the statue's rope-cut sequence: clicking with the machete records the cut, disables
 * further clicks and starts Play, which shows the cutting animation and after 0.6 s sets
 * isPlaying. From then on, Update steps the arm and rope frame arrays together at FRAME_RATE and
 * shows the weight at frame 5. Frame state lives in three fields shared by Update and Play.
 */
using System.Collections;
using UnityEngine;

public class CorridorStatueStatueController : MonoBehaviour
{
	/// <summary>
	/// Frames per second for the arm and rope flip-book, giving 0.25 s per frame.
	/// </summary>
	private const float FRAME_RATE = 4.0f;

	public GameObject[] RopeCutFrames;
	public GameObject[] LeftArmFrames;
	public GameObject[] RightArmFrames;
	public GameObject Weight;
	public GameObject CutRope;
	public GameObject Dialogue;

	/// <summary>
	/// Seconds since playback began; it is compared with the absolute time of the next frame, not
	/// reset per frame.
	/// </summary>
	private float elapsedTime;
	private int activeFrame;
	private bool isPlaying;

	// Use this for initialization
	void Start ()
	{
	
	}

	// Update is called once per frame
	void Update ()
	{
		if (isPlaying)
		{
			// LeftArmFrames sets the frame count, so RightArmFrames and RopeCutFrames need at
			// least as many entries.
			int totalFrames = LeftArmFrames.Length;
			int nextFrame = activeFrame + 1;
			// Frame n is due at n × 0.25 s; frame 3, for example, shows once more than 0.75 s has
			// passed. At most one frame advances per Update.
			float frameTime = nextFrame * (1.0f / FRAME_RATE);

			if (totalFrames > nextFrame)
			{
				elapsedTime += Time.deltaTime;

				if (elapsedTime > frameTime)
				{
					LeftArmFrames[activeFrame].SetActive(false);
					RightArmFrames[activeFrame].SetActive(false);
					RopeCutFrames[activeFrame].SetActive(false);
					activeFrame = nextFrame;
					LeftArmFrames[activeFrame].SetActive(true);
					RightArmFrames[activeFrame].SetActive(true);
					RopeCutFrames[activeFrame].SetActive(true);
				}

				// The weight appears at frame 5, so the arrays must hold at least 6 frames for it
				// to show.
				if (activeFrame == 5)
				{
					Weight.SetActive(true);
				}
			}
			else
			{
				// On the last frame the rope frame is hidden and playback stops, while the final
				// arm frames stay visible.
				RopeCutFrames[activeFrame].SetActive(false);
				isPlaying = false;
			}
		}
	}

	/// <summary>
	/// The cut-rope animation plays for 0.6 s before the sound and frame stepping begin, and is
	/// hidden 0.47 s after that.
	/// </summary>
	private IEnumerator Play()
	{
		CutRope.SetActive(true);
		CutRope.GetComponent<tk2dSpriteAnimator>().Play();

		yield return new WaitForSeconds(0.6f);

		GameManager.Instance.HUD.SoundEffects.Play("CorridorStatue_CutRope");

		isPlaying = true;

		yield return new WaitForSeconds(0.47f);

		CutRope.SetActive(false);
	}
	
	private void OnMouseEnter()
	{
		if (GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None)
		{
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Magnifier);
		}
	}

	private void OnMouseExit()
	{
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
	}

	private void OnMouseUpAsButton()
	{
		if (!GameManager.Instance.HUD.IsInputOverGUI)
		{
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
			
			if (GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.Machete)
			{
				GameManager.Instance.State.IsCorridorStatueRopeCut = true;
				collider.enabled = false;
				Dialogue.SetActive(false);

				// The machete is used up only after the garden branch and town center root have
				// also been cut; until then it goes back to the inventory.
				if (GameManager.Instance.State.IsGardenBranchBranchTaken &&
				    GameManager.Instance.State.IsTownCenterRootCut)
				{
					GameManager.Instance.HUD.RemoveItemFromInventory(HUDController.InventoryItem.Machete);
				}
				else
				{
					GameManager.Instance.HUD.ReturnSelectedItem();
				}

				StartCoroutine(Play());
				return;
			}
			else if (GameManager.Instance.HUD.SelectedItem != HUDController.InventoryItem.None)
			{
				GameManager.Instance.HUD.QueueDialog("I don't think I can use this on that.");
				GameManager.Instance.HUD.ReturnSelectedItem();
			}
			else
			{
				GameManager.Instance.HUD.QueueDialog("It looks as if the rope is tying her hand down.");
			}
		}
	}
}
