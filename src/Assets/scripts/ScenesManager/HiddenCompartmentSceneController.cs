using UnityEngine;
using System.Collections;

public class HiddenCompartmentSceneController : MonoBehaviour {
	private const float FRAME_RATE = 15.0f;
	private float elapsedTime;
	private int activeFrame;
	private bool isPlaying;
	public GameObject[] LidOpeningFrames;
	public GameObject BackgroundMusic;
	public GameObject Wainscoting;
	public GameObject Door;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (isPlaying)
		{
			int frameCount 		= LidOpeningFrames.Length;
			int nextFrameIndex 	= activeFrame + 1;
			// Frame n shows n / 15 s after the animation starts, so frame 2 appears at about 0.13
			// s. Unlike the door, the last lid frame stays visible when done.
			float nextFrameTime = nextFrameIndex * (1.0f / FRAME_RATE);
			
			// transition to next frame in animation
			if (frameCount > nextFrameIndex)
			{
				elapsedTime += Time.deltaTime;
				
				// determine if its time to transition frames
				if (elapsedTime > nextFrameTime)
				{
					LidOpeningFrames[activeFrame].SetActive (false);
					activeFrame = nextFrameIndex;
					LidOpeningFrames[activeFrame].SetActive (true);
				}
			}
			// done
			else
			{
				isPlaying = false;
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
	/// Plays the lid opening animation
	/// </summary>
	IEnumerator Play()
	{
		// The lid starts opening 1 s after the scene is entered.
		yield return new WaitForSeconds(1);
		this.isPlaying = true;
	}

	/// <summary>
	/// Handles navigating to this scene
	/// </summary>
	private void Navigate ()
	{
		// play background music
		if (this.BackgroundMusic != null)
		{		
			GameManager.Instance.HUD.SoundEffects.PlayBackgroundMusic (this.BackgroundMusic.name);
		}

		// play lid opening animation
		if (GameManager.Instance.State.IsHiddenCompartmentSafePuzzleComplete && this.LidOpeningFrames[0].activeSelf)
		{
			// Plays only after the puzzle is solved and while the first lid frame is still active.
			// The first step deactivates that frame, so the lid opens once.
			StartCoroutine(Play());
		}

		// check for piece placed
		if (GameManager.Instance.State.IsHiddenCompartmentWainscotingPiecePlaced)
		{
			// Visual state is reapplied from GameState on every visit.
			Wainscoting.GetComponent<tk2dSprite>().color = Color.white;
		}
		
		// check for door opened
		if (GameManager.Instance.State.IsHiddenCompartmentWainscotingPieceTurned)
		{
			Door.SetActive (false);
		}
	}

	/// <summary>
	/// Handles any functionality that is dependent on an item being added to the inventory
	/// </summary>
	/// <param name="item">The item that was added</param>
	private void ItemAdded (HUDController.InventoryItem item)
	{
		// if the item found is the scene reward and this scene is an embed, close it
		if (this.gameObject.transform.parent.gameObject.GetComponent<HOScene> ().TypeOfScene == HOScene.SceneType.Embed 
			&& item == this.gameObject.transform.parent.gameObject.GetComponent<HOScene> ().AllItemsFoundReward)
		{		
			this.gameObject.transform.parent.FindChild ("EmbedPanel").GetComponent<EmbedScenePanelController> ().CloseEmbed ();
		}
	}
	
	/// <summary>
	/// Handles any functionality that is dependent on finding all of the hidden objects in the scene
	/// </summary>
	private void HiddenObjectsFound ()
	{
	}
}
