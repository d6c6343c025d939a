/*
 * Plays a flip-book by enabling one object of Frames at a time, picked from elapsed time and
 * Framerate. It raises PlayComplete once when the time runs past the last frame.
 */
using UnityEngine;

public class FrameAnimatedObject : MonoBehaviour {

	public GameObject[] Frames;
	public float Framerate = 30.0f;

	public delegate void PlayCompleteHandler(GameObject senderGameObject);
	public event PlayCompleteHandler PlayComplete;

	private float elapsedTime = 0.0f;
	private bool isPlaying = false;

	private int currentFrame = 0;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		if (isPlaying)
			elapsedTime += Time.deltaTime;

		// Framerate 30 with 0.1 seconds elapsed gives index 3. Until Play is called the time does
		// not advance, so the frame does not change.
		int currentFrameIndex = (Mathf.FloorToInt(elapsedTime * (Framerate)));

		if (currentFrameIndex >= Frames.Length)
		{
			if (isPlaying)
			{
				Stop();
				OnPlayComplete();
			}
			return;
		}

		if  (currentFrameIndex != currentFrame)
		{	
			Frames[currentFrame].SetActive(false);
			Frames[currentFrameIndex].SetActive(true);
			currentFrame = currentFrameIndex;
		}

	}

	protected virtual void OnPlayComplete()
	{
		if (PlayComplete != null)
			PlayComplete(gameObject);
	}

	public void Play()
	{
		isPlaying = true;
	}

	public void Stop()
	{
		isPlaying = false;
	}
}
