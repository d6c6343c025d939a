/*
 * Plays one configured sound as background music or as an effect, then disables itself, so it
 * plays once per enable.
 */
using UnityEngine;

public class PlaySound : MonoBehaviour
{
    public enum SoundType { BackgroundMusic, SoundEffect };

    [SerializeField]
    private string soundName = string.Empty;
    [SerializeField]
    private SoundType type = SoundType.SoundEffect;
    [SerializeField]
    private bool loop = false;

	// Update is called once per frame
	void Update ()
    {
        if (type == SoundType.BackgroundMusic)
        {
            GameManager.Instance.HUD.SoundEffects.PlayBackgroundMusic(soundName);
            // Disabling stops Update, so the sound isn't restarted every frame.
            this.enabled = false;
        }
        else if (type == SoundType.SoundEffect)
        {
            GameManager.Instance.HUD.SoundEffects.Play(soundName, loop); 
            this.enabled = false;
        }
        else
        {
            Debug.LogError("Unknown sound type \"" + type.ToString() + "\"");
        }
	}
}
