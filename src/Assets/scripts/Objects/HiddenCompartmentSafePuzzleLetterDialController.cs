using UnityEngine;

/// <summary>
/// One dial of the safe. Letters[0] is the turning frame; the selectable letters are Letters[1] to
/// Letters[Length - 1].
/// </summary>
public class HiddenCompartmentSafePuzzleLetterDialController : MonoBehaviour {
	private const float LETTER_CHANGE_SPEED = 0.25f;
	private int selectedLetter;
	private float elapsedTime;
	private bool isAnimating;
	private HiddenCompartmentSafePuzzleSceneController sceneController;
	public GameObject[] Letters;
	public int Dial;
	public int InitialLetter;
	private bool bLeftClick = false;
	private bool bRightClick = false;
	
	// Use this for initialization
	void Start () {
		// determine scene controller
		this.sceneController = this.gameObject.transform.parent.FindChild ("Background").gameObject.GetComponent<HiddenCompartmentSafePuzzleSceneController> ();
		
		// initialize state
		this.Letters[this.InitialLetter].SetActive (true);
		// The scene controller is not told this value. It learns a dial's value only after that
		// dial is turned.
		this.selectedLetter = this.InitialLetter;
	}
	
	// Update is called once per frame
	void Update () {		
		if (this.isAnimating)
		{
			this.elapsedTime += Time.deltaTime;
			// The new letter appears and is reported 0.25 s after the turn starts.
			if (this.elapsedTime > LETTER_CHANGE_SPEED)
			{
				this.isAnimating = false;
				this.Letters[0].SetActive (false);
				this.Letters[this.selectedLetter].SetActive (true);
				this.LetterChanged (this.selectedLetter);
			}
		}
	}
	
	/// <summary>
	/// Handle cursor when enter object
	/// </summary>
	private void OnMouseEnter ()
	{
		GameManager.Instance.SetActiveCursor (GameManager.CursorType.Hand);
	}
	
	/// <summary>
	/// Handle cursor when exit object
	/// </summary>
	private void OnMouseExit ()
	{
		GameManager.Instance.SetActiveCursor (GameManager.CursorType.Default);
	}
	
	/// <summary>
	/// Handle cursor when the mouse is over the object
	/// </summary>
	private void OnMouseOver ()
	{
		// if the dial is active, allow the player to change the letters
		if (GameManager.Instance.State.IsPoolRoomWaterFloatingPaperTaken)
		{
			// check if the player is clicking or right clicking
			bool isLeft = Input.GetMouseButton (0);
			// A letter changes when a button is released while the pointer is over the dial: left
			// steps forward, right steps back. Button state is only sampled while the pointer is
			// over the dial.
			bool isRight = Input.GetMouseButton (1);
			
			// left mouse
			if (bLeftClick && !isLeft)
			{
				this.ChangeLetter (1);
			} 
			// right mouse
			else if (bRightClick && !isRight)
			{
				this.ChangeLetter (-1);
			}
			
			bLeftClick = isLeft;
			bRightClick = isRight;
		}
	}

	/// <summary>
	/// Changes the value of the letter dial by the specified value
	/// </summary>
	/// <param name="increment">Value to change the dial value by</param>
	private void ChangeLetter (int increment)
	{
		// Turns are ignored while the turning frame is showing.
		if (!this.isAnimating)
		{
			this.elapsedTime = 0.0f;
			
			// set back to default state
			this.Letters[this.selectedLetter].SetActive (false);
			
			// update selected letter
			this.selectedLetter += increment;
			
			// check if we wrapped
			if (this.selectedLetter == this.Letters.Length)
			{
				// Index 0 is skipped because it is the turning frame. With 6 entries, stepping
				// forward from 5 gives 6 and wraps to 1; stepping back from 1 gives 0 and wraps to
				// 5.
				this.selectedLetter = 1;
			}
			
			// check if we wrapped
			if (this.selectedLetter == 0)
			{
				this.selectedLetter = this.Letters.Length - 1;
			}
			
			// show the turning frame
			this.Letters[0].SetActive (true);
			
			// flag as animating
			this.isAnimating = true;
			
			// play audio
			GameManager.Instance.HUD.SoundEffects.Play ("HiddenCompartmentSafePuzzle_TurnDial");
		}
	}
	
	/// <summary>
	/// Handle clicking on the object
	/// </summary>
	private void OnMouseUpAsButton ()
	{
		// determine if the item is active
		if (GameManager.Instance.State.IsPoolRoomWaterFloatingPaperTaken)
		{	
		}
		// dial is not active
		else
		{
			GameManager.Instance.HUD.QueueDialog ("There must be an infinite amount of possibilities. I should look for something that may help.");
		}
	}

	/// <summary>
	/// Updates the selected letter
	/// </summary>
	/// <param name="letterValue">The value of the letter</param>
	private void LetterChanged (int letterValue)
	{	
		// Reports the dial's selected index, which equals letterValue here.
		this.sceneController.UpdateSolution (this.Dial, this.selectedLetter);
	}
}
