/*
 * Sets the camera background to black and offers an asynchronous screen capture. The capture
 * renders a chosen layer mask into a screen-sized texture, which is then exposed through
 * ScreenCapture.
 */
using UnityEngine;
using System.Collections;

public class MainCameraController : MonoBehaviour 
{
	public bool IsCapturing;
	private Texture2D cap;

	// Use this for initialization
	void Start () 
	{
		camera.backgroundColor = Color.black;
	}
	
	// Update is called once per frame
	void Update () 
	{
	}

	public Texture2D ScreenCapture
	{ 
		get { return cap; }
	}

	public void GetScreenCapture()
	{
		// IsCapturing stays true until the coroutine finishes, so repeated requests start only one
		// capture. Until then, ScreenCapture holds the previous texture, or null.
		if (!this.IsCapturing)
		{
			this.IsCapturing = true;
		    StartCoroutine(TakeScreenShot(this.camera));
		}
	}
   
	private IEnumerator TakeScreenShot(Camera cam)
	{
		yield return new WaitForEndOfFrame();
		Texture2D t = new Texture2D(Screen.width, Screen.height);
		int currentMask = cam.cullingMask;
		// Renders only the layers in this mask; the camera's own mask is restored after the
		// readback.
		cam.cullingMask = 2048;
		cam.Render();
		RenderTexture.active = cam.targetTexture;
		t.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
		t.Apply();
		RenderTexture.active = null;
		cam.cullingMask = currentMask;
		cap = t;
		IsCapturing = false;
	}
	
	
}
