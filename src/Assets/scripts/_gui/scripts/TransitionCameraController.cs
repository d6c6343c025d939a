/*
 * Runs animated scene changes for a camera that renders only depths 440 to 700 and then overwrites
 * its viewport's alpha. TransitionScene moves the given scene to x 1024, shows the transition
 * plane, blocks input and builds a HOTween Sequence per transition type that animates the plane
 * and the public Alpha field. OnPostRender writes Alpha into the alpha channel every frame. When
 * the sequence ends, TransitionComplete(TweenEvent) deactivates that scene, resets the plane and
 * backdrop and allows input. None and FadeFromBlack finish at once through the parameterless
 * overload, and calls made during a running transition are ignored.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;

[RequireComponent(typeof(Camera))]
public class TransitionCameraController : MonoBehaviour {
	public GameObject TransitionPlane;
	public GameObject Backdrop;	
	public float Alpha = 1.0f;
	private Material mat;
	
	private bool isTransitioning = false;
	private Sequence TransitionSequence;
	private GameObject TransitioningScene;
	
	private bool preRenderIsSceneActive;
	
	// So sequence can interpolate its value
	public float timer = 0;
				
	void Start () {
		// The shader writes only the alpha channel, as a constant (0,0,0,_Alpha), with depth
		// testing, depth writes and culling off. It therefore sets the alpha of every covered
		// pixel without changing colour.
		mat = new Material("Shader \"Hidden/Clear Alpha\" {" +
			"Properties { _Alpha(\"Alpha\", Float)=1.0 } " +
			"SubShader {    Pass {" +
			"        ZTest Always Cull Off ZWrite Off" +
			"        ColorMask A" +
			"        SetTexture [_Dummy] {" +
			"            constantColor(0,0,0,[_Alpha]) combine constant }" +
			"    }}}");
		
		camera.nearClipPlane = 440;
		camera.farClipPlane = 700; 
	}	
	
	void Update () {
	}
	
	void OnPostRender () {
		GL.PushMatrix ();
		// LoadOrtho maps 0..1 onto the screen, so the normalized camera.rect can be used directly
		// as quad corners; a full-screen rect of 0,0 to 1,1 covers the whole view.
		GL.LoadOrtho ();

		mat.SetFloat("_Alpha", Alpha);
		mat.SetPass (0);	

		GL.Begin(GL.QUADS);
		GL.Vertex3(camera.rect.xMin, camera.rect.yMin, 0.1f);
		GL.Vertex3(camera.rect.xMax, camera.rect.yMin, 0.1f);
		GL.Vertex3(camera.rect.xMax, camera.rect.yMax, 0.1f);
		GL.Vertex3(camera.rect.xMin, camera.rect.yMax, 0.1f);
		GL.End();
		
		GL.PopMatrix ();
	}
	
	public bool IsTransitioning {
		get { return isTransitioning; }
	}
	
	public void TransitionScene(GameObject scene, NavigationContext.NavigationTransition transitionType) {

		
		Debug.Log("TransitionController: TransitionScene: " + scene.name + " TransitionType: " + transitionType);
		
		if(!isTransitioning) {
			GameManager.Instance.HUD.BlockInput();
			isTransitioning = true;
			TransitioningScene = scene;
			Debug.Log("TransitionController: TransitionScene: Transitioning");
			
			// Move the new scene off-screen
			scene.transform.localPosition = new Vector3(1024,0,500);
			TransitionPlane.SetActive(true);

			// Move the backdrop behind the new scene, so it doesn't intersect the transition
			Backdrop.transform.localPosition = new Vector3(0,0,39);
			
			SequenceParms sp = new SequenceParms();
			// Passing the scene as a parameter lets TransitionComplete(TweenEvent) read it back
			// from e.parms[0] and deactivate it.
			sp.OnComplete(TransitionComplete, scene);
			
			TransitionSequence = new Sequence(sp);
			
			switch(transitionType) {
			case NavigationContext.NavigationTransition.Fade:
					Alpha = 1f;
					TransitionSequence.Append(HOTween.To(TransitionPlane.transform, 2, new TweenParms().Prop("localScale", new Vector3(1,1,1))));
					// Insert at time 0 runs the alpha fade in parallel with the scale tween, so
					// both span the same 2 seconds.
					TransitionSequence.Insert(0,HOTween.To(this, 2, new TweenParms().Prop("Alpha", 0f)));
					TransitionSequence.Play();
					break;
			
			case NavigationContext.NavigationTransition.Bounce:
					Alpha = 1.0f;
					TransitionSequence.Append(HOTween.To(this, 3, new TweenParms().Prop("Alpha", 0f)));
					TransitionSequence.Insert(0, HOTween.To(TransitionPlane.transform, 3, new TweenParms().Prop("localScale", new Vector3(1.3f,1.3f,1))));
					// The offset is relative, so the plane rises 30 units and falls back; six
					// 0.4-second yoyo loops take 2.4 seconds, inside the 3-second fade.
					TransitionSequence.Insert(0, HOTween.To(TransitionPlane.transform, 0.4f, new TweenParms().Prop("localPosition", new Vector3(0, 30,0), true).Loops(6, LoopType.Yoyo)));
			
					TransitionSequence.Play();
					break;
			
			case NavigationContext.NavigationTransition.None:
					Alpha = 1.0f;
					TransitionPlane.SetActive(false);					
					scene.SetActive(false);
					scene.transform.localPosition = new Vector3(0,0,0);
					TransitionComplete();
					break;
					
			case NavigationContext.NavigationTransition.FadeToBlack:
					Alpha = 1f;
					timer = 0;		
					// Tweening timer only gives the sequence a one-second length, matching the HUD
					// fade, so TransitionComplete fires after it.
					TransitionSequence.Append(HOTween.To(this, 1.0f, new TweenParms().Prop("timer", 1f)));
					GameManager.Instance.HUD.FadeToBlack(1f);
					TransitionSequence.Play();
					break;
					
			case NavigationContext.NavigationTransition.FadeFromBlack:				
					Debug.Log("Fading in from black");
					Alpha = 1f;
					TransitionPlane.SetActive(false);					
					scene.SetActive(false);
					scene.transform.localPosition = new Vector3(0,0,0);
					GameManager.Instance.HUD.FadeFromBlack(1f, 0f);
					TransitionComplete();
					break;
			}			
		}
	}
	
	private void TransitionComplete() {
		TransitionPlane.transform.localScale = new Vector3(1,1,1);
		// This resets the same state as the TweenEvent overload, but no scene is deactivated here
		// because callers have already done that.
		Alpha = 1;
		TransitionPlane.SetActive(false);
		
		// Put the backdrop back in its original position off of the x;z plane
		Backdrop.transform.localPosition = new Vector3(0,0,60);
		
		isTransitioning = false;
		GameManager.Instance.HUD.AllowInput();
	}
	
	private void TransitionComplete(TweenEvent e) {		
		
		// e.parms is null when the sequence was not given a parameter, so only the plane, backdrop
		// and input are reset.
		if(e.parms != null) {
			GameObject prevScene = (GameObject)e.parms[0];
			prevScene.SetActive(false);
			prevScene.transform.localPosition = new Vector3(0,0,0);
		}		
		
		TransitionPlane.transform.localScale = new Vector3(1,1,1);
		Alpha = 1;
		TransitionPlane.SetActive(false);
		
		// Put the backdrop back in its original position off of the x;z plane
		Backdrop.transform.localPosition = new Vector3(0,0,60);
		
		TransitioningScene = null;
		isTransitioning = false;
		GameManager.Instance.HUD.AllowInput();
	}
}
