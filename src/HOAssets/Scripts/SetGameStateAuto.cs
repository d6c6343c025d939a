/*
 * Sets a named bool field of GameState to true without a click, on the first Update, after an
 * optional HOAnimation finishes.
 */
using UnityEngine;
using System.Reflection;

public class SetGameStateAuto : MonoBehaviour
{
    public HOAnimation animation;
    public string stateToSet = string.Empty;

    private FieldInfo m_info;
    bool m_bAnimationStarted = false;

    private void Awake()
    {
        m_info = typeof(GameState).GetField(stateToSet);
    }

    void OnAnimationCompleted()
    {
        Debug.Log("SetGameState: Animation completed at " + Time.realtimeSinceStartup);
        if (m_info != null)
        {
            m_info.SetValue(GameManager.Instance.State, true);
        }
        else
        {
            Debug.LogError("Could not set game state'" + stateToSet + "'");
        }

        // Disabling stops Update once the flag is set.
        this.enabled = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (this.enabled && !m_bAnimationStarted)
        {
            if (animation != null)
            {
                Debug.Log("SetGameState: Beginning animation at " + Time.realtimeSinceStartup);
                animation.AnimationCompleted = OnAnimationCompleted;
                animation.Animate();
            }
            else
            {
                OnAnimationCompleted();
            }

            // Prevents Animate from being started again on later frames while the animation is
            // still running.
            m_bAnimationStarted = true;
        }
    }
}
