/*
 * Redirects this camera into a screen-sized RenderTexture and copies it into a new Texture2D on
 * request.
 */
using UnityEngine;

public class ScreenCaptureController : MonoBehaviour
{
    public RenderTexture activeScreenShot;

    // Use this for initialization
    void Start ()
    {
        activeScreenShot = new RenderTexture(Screen.width, Screen.height, 0);
        gameObject.camera.targetTexture = activeScreenShot;
    }
	
	// Update is called once per frame
	void Update ()
    {
    
	}

    public Texture2D GetCapture()
    {
        Texture2D t = new Texture2D(Screen.width, Screen.height);
        // ReadPixels reads from RenderTexture.active, so the capture texture is made active for
        // the copy and cleared afterwards.
        RenderTexture.active = activeScreenShot;

        t.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
        t.Apply();

        RenderTexture.active = null;

        return t;
    }
}
