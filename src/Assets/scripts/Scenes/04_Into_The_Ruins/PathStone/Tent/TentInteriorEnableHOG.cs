/*
 * Keeps the tent HOScene's hidden-object mode in step with TalkedToHenryInTent, polling the flag
 * in LateUpdate and reconfiguring the scene only when its value changes.
 */
using UnityEngine;

public class TentInteriorEnableHOG : MonoBehaviour {

    public HOScene scene;

    private bool m_cachedValue;
    /// <summary>
    /// Forces the first check to apply, since m_cachedValue starts false and would otherwise skip
    /// an initial false value.
    /// </summary>
    private bool m_firstCheck = true;

	// Use this for initialization
	void Start () {
        LateUpdate();
	}

	void LateUpdate () {
        bool value = GameManager.Instance.State.TalkedToHenryInTent;
        if (m_cachedValue != value || m_firstCheck)
        {
            m_firstCheck = false;
            m_cachedValue = value;
            if (m_cachedValue)
            {
                scene.HasHiddenObjects = true;
                scene.PopulateFinder();
            }
            else
            {
                scene.GenerateCollectibles();
                scene.HasHiddenObjects = false;
                scene.PopulateFinder();
            }
        }
	}
}
