using UnityEngine;

// Plays the button's sprite frames forward (open) and back (close) on its UISprite.
public class UISpriteAnimationEx : MonoBehaviour
{
	public string[] Frames = new string[0];
	public float Framerate = 30.0f;

	private int currentFrame = 0;
	private int direction = 0;
	private float elapsedTime = 0.0f;

	// Update is called once per frame
	void Update ()
	{
		if (direction == 0)
			return;

		elapsedTime += Time.deltaTime;
		while (direction != 0 && elapsedTime >= 1.0f / Framerate)
		{
			elapsedTime -= 1.0f / Framerate;
			int nextFrame = currentFrame + direction;
			if (nextFrame < 0 || nextFrame >= Frames.Length)
			{
				direction = 0;
			}
			else
			{
				currentFrame = nextFrame;
				gameObject.GetComponent<UISprite>().spriteName = Frames[currentFrame];
			}
		}
	}

	public void PlayForward()
	{
		direction = 1;
		elapsedTime = 0.0f;
	}

	public void PlayReverse()
	{
		direction = -1;
		elapsedTime = 0.0f;
	}
}
