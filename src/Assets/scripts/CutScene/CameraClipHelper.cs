using UnityEngine;

[RequireComponent(typeof(Camera))]
public class CameraClipHelper : MonoBehaviour {

	public float verticalOffset = 9f;
    public GameObject embedSceneRoot;

    private float m_defaultOrthographicSize;
    private float m_aspectRatio;
    private Transform m_scene;
    private Vector3 m_sceneScale;
    private Vector3 m_scenePosition;

    void Awake() {
        if(!gameObject.camera.orthographic) {
            Debug.LogError("Camera provided is not orthographic!");
        }
        
        // just think of this number as a magic number, we use it to determine the aspect ratio
        m_defaultOrthographicSize = gameObject.camera.orthographicSize;
        m_aspectRatio = gameObject.camera.aspect;
    }
	
	void Start () {
		AspectUtility.ScreenSizeChanged += OnScreenSizeUpdated;
	}
	
	void OnDestroy() {
		AspectUtility.ScreenSizeChanged -= OnScreenSizeUpdated;
	}
	
	public void ResetCamera() {
		// Clamp viewport vertical offset between 0.2 and 0.212
		float yPos = Mathf.Lerp(0.2f, 0.212f, verticalOffset / 9f);
		
        // Add height buffer to rect size, calculate edge offsets relative to middle of screen
        Rect rect = new Rect(0.1582031f, yPos, 0.6835938f, 0.685f);
        // The rect is given in AspectUtility viewport units. This maps it to full-screen viewport
        // units.
        UpdateRectForAspectRatio(ref rect);
        gameObject.camera.rect = rect;
        gameObject.camera.orthographicSize = 262.5f;
	}
	
	void UpdateRectForAspectRatio(ref Rect rect) {
		Rect screenRect = AspectUtility.Camera.rect;
		// For example, with a screen rect of x 0.125 and width 0.75, x 0.1582 becomes 0.1582 *
		// 0.75 + 0.125 ≈ 0.2437.
		rect.x = rect.x * screenRect.width + screenRect.x;
        rect.y = rect.y * screenRect.height + screenRect.y;
        rect.width *= screenRect.width;
        rect.height *= screenRect.height;
	}
	
    void Update() {
        Transform scene = null;
        for(int i = 0; i < embedSceneRoot.transform.childCount; i++) {
            Transform child = embedSceneRoot.transform.GetChild(i);
            if(child.gameObject.activeSelf) {
                if(scene != null) {
                    Debug.LogError("Multiple embed scenes enabled at the same time!");
                }
                scene = child;
            }
        }
        
        if(scene != null) {
            // The camera is recomputed only when the active scene, its scale or its position
            // changes.
            if(scene != m_scene || scene.localScale != m_sceneScale || scene.position != m_scenePosition) {
                m_scene = scene;
                m_sceneScale = scene.localScale;
                m_scenePosition = scene.position;
                UpdateCamera(scene);
            }
        }
    }
    
    void OnScreenSizeUpdated() {
        Transform scene = null;
        for(int i = 0; i < embedSceneRoot.transform.childCount; i++) {
            Transform child = embedSceneRoot.transform.GetChild(i);
            if(child.gameObject.activeSelf) {
                if(scene != null) {
                    Debug.LogError("Multiple embed scenes enabled at the same time!");
                }
                scene = child;
            }
        }
        
        UpdateCamera(scene);

    }
    
    void UpdateCamera (Transform scene) {
        if(scene == null) return;

        // This checks the cached m_sceneScale from the last Update, not the scene passed in. A
        // unit-scale scene gets the fixed default rect.
        if(m_sceneScale == Vector3.one) {
            ResetCamera();
            return;
        }
        
        // calculate new orthographic size, which is just the magic number mulitplied
        // by the ratio of the new scene's scale and the default scene's scale
        gameObject.camera.orthographicSize = m_defaultOrthographicSize * scene.localScale.y;
        
        // calculate the offset and new size of the viewport relative to the whole world
        Vector2 offset = new Vector2(384 * AspectUtility.Camera.aspect, 384);
        Vector2 newSize = new Vector2(scene.localScale.x * m_defaultOrthographicSize * AspectUtility.Camera.aspect, scene.localScale.y * m_defaultOrthographicSize);

        // calculate the edges of the viewport relative to the whole world
        float left = (scene.position.x - newSize.x + offset.x) / 1024f;
        float right = (scene.position.x + newSize.x + offset.x) / 1024f;
        float bottom = (scene.position.y - newSize.y + offset.y) / 768f;
        // The top edge also includes verticalOffset, matching the camera being raised by
        // verticalOffset below.
        float top = (scene.position.y + verticalOffset + newSize.y + offset.y) / 768f;
        
        // update the position of the camera so that the viewport lines up with the new scene
        Vector3 pos = scene.position;
        pos.y += verticalOffset;
        pos.z = transform.position.z;
        transform.position = pos;

        // update the viewport rect to represent the new world rect 
        Rect rect = new Rect(left, bottom, right - left, top - bottom);
        UpdateRectForAspectRatio(ref rect);
        gameObject.camera.rect = rect;
    }

}
