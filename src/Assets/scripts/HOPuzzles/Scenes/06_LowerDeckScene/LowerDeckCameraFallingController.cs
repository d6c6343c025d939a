/*
 * Plays the camera's fall by stepping through CameraFallingFrames at 15 frames per second, with
 * one object switched on at a time. Play starts the sound and sets isPlaying. Update then swaps
 * frames until the last one is showing.
 */
using UnityEngine;

public class LowerDeckCameraFallingController : MonoBehaviour {

	private const float FRAME_RATE = 15;

	public GameObject[] CameraFallingFrames;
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
		if(isPlaying)
		{
			int maxFrames = CameraFallingFrames.Length;
			int nextFrame = activeFrame + 1;

			// Frame n shows once elapsedTime passes n/15 s, so frame 3 appears after 0.2 s.
			// elapsedTime and activeFrame are never reset, so a later Play only replays the sound.
			float timeToChangeFrame = (float) nextFrame * (1 / FRAME_RATE);
			
			if(maxFrames > nextFrame)
			{
				elapsedTime += Time.deltaTime;
				
				if(elapsedTime > timeToChangeFrame)
				{
					CameraFallingFrames[activeFrame].SetActive(false);
					activeFrame = nextFrame;
					CameraFallingFrames[activeFrame].SetActive(true);
				}
			}
			else
			{
				isPlaying = false;
			}
		}
	}

	public void Idle()
	{

	}

	public void Play()
	{
		GameManager.Instance.HUD.SoundEffects.Play("LowerDeck_CameraFalling");
		isPlaying = true;
	}
}
