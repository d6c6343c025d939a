using UnityEngine;

public class LowerDeckManController : MonoBehaviour {

	private const float FRAME_RATE = 4;

	public GameObject[] ManWalkingFrames;

	public GameObject CameraFalling;
	public GameObject Door;


    private float elapsedTime;
	/// <summary>
	/// Starts at index 1, so the first change is due after 0.5 s (2 × 0.25).
	/// </summary>
	private int activeFrame = 1;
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
			int maxFrames = ManWalkingFrames.Length;
			int nextFrame = activeFrame + 1;

			float timeToChangeFrame = (float) nextFrame * (1 / FRAME_RATE);
			
			if(maxFrames > nextFrame)
			{
				elapsedTime += Time.deltaTime;

				if(elapsedTime > timeToChangeFrame)
				{
					ManWalkingFrames[activeFrame].SetActive(false);
					activeFrame = nextFrame;
					ManWalkingFrames[activeFrame].SetActive(true);
				}

				// Frame 3, camera starts falling
				if(activeFrame == 3)
				{
					CameraFalling.GetComponent<LowerDeckCameraFallingController>().Play();
				}

				// Frame 18, gate opens
				if(activeFrame == 18)
				{
					Door.GetComponent<LowerDeckDoorController>().Play();
				}
			}
			else
			{
				// The last frame is hidden so the man disappears.
				ManWalkingFrames[activeFrame].SetActive(false);
				isPlaying = false;
                // Allow player to interact with the Hidden Objects now that the man is gone
                GameManager.Instance.HUD.AllowInput();
            }
		}
	}

	public void Idle()
	{

	}

	public void Play()
	{
        // Player cannot interact with the Hidden Objects while the man is departing
        GameManager.Instance.HUD.BlockInput();
        isPlaying = true;
	}
}
