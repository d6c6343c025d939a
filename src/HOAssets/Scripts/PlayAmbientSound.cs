/*
 * Keeps a named looping sound playing in the scene, restarting it whenever it stops, except while
 * the transition camera is mid-transition.
 */
using UnityEngine;

public class PlayAmbientSound : MonoBehaviour
{
    [SerializeField]
    private string soundName = string.Empty;

    private TransitionCameraController m_transitionCamera;

    // Use this for initialization
	void Start ()
    {
        m_transitionCamera = gameObject.transform.Find("/TransitionCamera").gameObject.GetComponent<TransitionCameraController>();
	}
	
	// Update is called once per frame
	void Update ()
    {
        // Checked every frame, so the loop restarts on the first frame after a transition ends.
        if (this.enabled && !m_transitionCamera.IsTransitioning && !GameManager.Instance.HUD.SoundEffects.IsPlaying(soundName))
        {
            GameManager.Instance.HUD.SoundEffects.Play(soundName, true);
        }
	}
}
