/*
 * Letterboxes or pillarboxes one camera to a target aspect ratio and exposes the resulting
 * viewport to other code through static members. Awake uses this object's camera, or the main
 * camera if there is none, copies the settings into statics, applies SetCamera and starts a
 * coroutine that checks the screen size every half second. When the size changes, the coroutine
 * applies SetCamera again and raises ScreenSizeChanged. Because this state is static, the last
 * instance to run Awake decides which camera every helper reads.
 */
using UnityEngine;
using System.Collections;

/*
 	Create a background camera and provides methods to be used by the GUI
 */
 
public class AspectUtility : MonoBehaviour {

	public float _wantedAspectRatio = 1.333333f;
	public bool landscapeModeOnly = false;
	
	private float width;
	private float height;
	
	/// <summary>
	/// Static copy of landscapeModeOnly so that the static SetCamera can read it.
	/// </summary>
	public static bool _landscapeModeOnly;
	
	private static float wantedAspectRatio;
	private static Camera cam;
	private static Camera backgroundCam;
	
	/*
	 	Init some stuff
	 */
	public static System.Action ScreenSizeChanged = null;
	
	void Awake() {
		_landscapeModeOnly = landscapeModeOnly;
		cam = camera;
		
		if (!cam) {
			cam = Camera.main;
			
			
			Debug.Log("Setting the main camera " + cam.name);
		} else
			Debug.Log("Setting the main camera " + cam.name);
		
		if (!cam) {
			Debug.LogError("No camera available");
			return;
		}
		
		wantedAspectRatio = _wantedAspectRatio;
		width = Screen.width;
		height = Screen.height;
		SetCamera();
		StartCoroutine(CheckScreenSize());
	}
	
	IEnumerator CheckScreenSize(){
		while(true){
			yield return new WaitForSeconds(0.5f);
			if(width != Screen.width || height != Screen.height){
				width = Screen.width;
				height = Screen.height;
				SetCamera();
				if(ScreenSizeChanged != null)
					ScreenSizeChanged();
			}
		}
	}
	
	void OnDestroy(){
		StopCoroutine("CheckScreenSize");
	}
	
	public static void SetCamera() {
		float currentAspectRatio = 0;
		
		if (Screen.orientation == ScreenOrientation.LandscapeLeft || Screen.orientation == ScreenOrientation.LandscapeRight) {
			Debug.Log("Landscape detected...");
			currentAspectRatio = (float)Screen.width / (float)Screen.height;
		} else {
			Debug.Log("Portrait detected...?");
			if(Screen.height > Screen.width && _landscapeModeOnly) { // hack to fix aspect issue off-1334x750 devices when in portrait (by treating as if in landscape)
				currentAspectRatio = (float)Screen.height / (float)Screen.width;
			} else {
				currentAspectRatio = (float)Screen.width / (float)Screen.height;				
			}
		}
		
		Debug.Log("currentAspectRatio = " + currentAspectRatio + ", wantedAspectRatio = " + wantedAspectRatio);
		
		// Both ratios are truncated to two decimals before comparing; e.g. 1.3333 and 1.3399 both
		// become 1.33, so the full-screen viewport is used and any background camera is destroyed.
		if ((int)(currentAspectRatio * 100) / 100f == (int)(wantedAspectRatio * 100) / 100f) {
			cam.rect = new Rect(0, 0, 1, 1);
			if(backgroundCam) Destroy(backgroundCam.gameObject);
			return;
		}
		
		if (currentAspectRatio > wantedAspectRatio) {
			// A wider screen gets side bars: with a 16:9 screen (about 1.778) and a 1.333 target,
			// inset is 1 - 0.75 = 0.25, so the viewport starts at x 0.125 and is 0.75 wide.
			float inset = 1 - wantedAspectRatio/currentAspectRatio;
			cam.rect = new Rect(inset/2, 0, 1 - inset, 1);
		} else {
			// A taller screen gets bars above and below, computed the same way on the vertical
			// axis.
			float inset = 1 - currentAspectRatio/wantedAspectRatio;
			cam.rect = new Rect(0, inset/2, 1, 1 - inset);
		}
		
		// A camera at the lowest depth that culls everything and clears to black fills the bars
		// around the viewport.
		if (!backgroundCam) {
			backgroundCam = new GameObject("BackgroundCam",typeof(Camera)).camera;
			backgroundCam.depth = int.MinValue;
			backgroundCam.clearFlags = CameraClearFlags.SolidColor;
			backgroundCam.backgroundColor = Color.black;
			backgroundCam.cullingMask = 0;
		}
	}
	
	/*
	 	Helpers
	 */
	public static Camera Camera{
		get{
			return cam;
		}
	}
	
	public static int screenHeight {
		get {
			return (int)(Screen.height * cam.rect.height);
		}
	}
	
	public static int screenWidth {
		get {
			return (int)(Screen.width * cam.rect.width);
		}
	}
	
	public static int xOffset {
		get {
			return (int)(Screen.width * cam.rect.x);
		}
	}
	
	public static int yOffset {
		get {
			return (int)(Screen.height * cam.rect.y);
		}
	}
	
	public static Rect screenRect {
		get{
			return new Rect(cam.rect.x * Screen.width, cam.rect.y * Screen.height, cam.rect.width * Screen.width, cam.rect.height * Screen.height);
		}
	}
	
	public static Vector3 mousePosition {
		get{
			Vector3 pos = Input.mousePosition;
			// Moves the mouse into viewport-relative pixels by subtracting the bar offsets.
			pos.y -= (int)(cam.rect.y * Screen.height);
			pos.x -= (int)(cam.rect.x * Screen.width);
			return pos;
		}
	}
	
	public static Vector2 guiMousePosition {
		get{
			Vector2 pos = Event.current.mousePosition;
			// Clamps the GUI mouse position to the viewport's pixel bounds instead of shifting it.
			pos.y = Mathf.Clamp(pos.y, cam.rect.y * Screen.height, cam.rect.y * Screen.height + cam.rect.height * Screen.height);
			pos.x = Mathf.Clamp(pos.x, cam.rect.x * Screen.width, cam.rect.x * Screen.width + cam.rect.width * Screen.width);
			return pos;
		}
	}
}
