/*
 * Camera test helpers: a tween that moves and scales the attached camera, and a coroutine that
 * saves two PNG captures one folder above the data folder.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using Holoville.HOTween;

public class TestScreenShot : MonoBehaviour {
	
	// Use this for initialization
	void Start () {

	
	}
	
	// Update is called once per frame
	void Update () {

	
	}
	
	public void Test()
	{
		BounceCamera();
	}

	public void BounceCamera()
	{
		TweenParms parms = new TweenParms ();
		parms.Prop ("position", new Vector3 (0f, 0.5f, 5f));
		parms.Prop ("localScale", new Vector3 (1.3f, 1.3f, 1f));

		HOTween.To (this.camera.transform, 3f, parms);
	}

	public IEnumerator TakeScreenShot(Camera cam){
		// Waiting for the end of the frame lets ReadPixels copy the finished screen image rather
		// than a partly drawn one.
		yield return new WaitForEndOfFrame();
		
		Texture2D mainCameraImage = new Texture2D(Screen.width, Screen.height);
		mainCameraImage.ReadPixels( new Rect(0,0, Screen.width, Screen.height), 0, 0);
		mainCameraImage.Apply();
		byte[] bytes = mainCameraImage.EncodeToPNG();
		File.WriteAllBytes(Application.dataPath + "/../screenshot.png", bytes);
		
		Texture2D t = new Texture2D(Screen.width, Screen.height);
	    cam.Render ();
	    // The second capture renders the given camera and reads from its target texture, then
	    // clears the active render texture.
	    RenderTexture.active = cam.targetTexture;
	    t.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
	    t.Apply();
	    RenderTexture.active = null;
		bytes = t.EncodeToPNG();
		File.WriteAllBytes(Application.dataPath + "/../screenshot2.png", bytes);
		
	}
}
