/*
 * Animates the door opening by switching which DoorOpeningFrames object is active, at 4 frames per
 * second. Play sets isPlaying, and Update advances one frame at a time until the last frame is
 * reached, then stops.
 */
using UnityEngine;

public class LowerDeckDoorController : MonoBehaviour {

	private const float FRAME_RATE = 4;

	public GameObject[] DoorOpeningFrames;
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
			int maxFrames = DoorOpeningFrames.Length;
			int nextFrame = activeFrame + 1;

			// Frame n appears once elapsedTime exceeds n/4 s. For a five-frame array, frame 1
			// shows after 0.25 s and frame 4 after 1 s. At most one frame advances per Update.
			float timeToChangeFrame = (float) nextFrame * (1 / FRAME_RATE);
			
			if(maxFrames > nextFrame)
			{
				elapsedTime += Time.deltaTime;
				
				if(elapsedTime > timeToChangeFrame)
				{
					DoorOpeningFrames[activeFrame].SetActive(false);
					activeFrame = nextFrame;
					DoorOpeningFrames[activeFrame].SetActive(true);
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
		isPlaying = true;
	}
}
