/*
 * Keeps an HOScene's hidden-object mode in step with the PulledTarpOffCampsite flag, checked every
 * frame and once from Start.
 */
using UnityEngine;

public class CampsitePullTarp : MonoBehaviour {
    public HOScene scene;
    private bool m_cachedValue = false;
    private bool m_firstCheck = true;
    // Use this for initialization
    void Start() {
        LateUpdate();
    }

    void LateUpdate() {
        bool pulledtarp;
       
        pulledtarp = GameManager.Instance.State.PulledTarpOffCampsite;
       
        // m_firstCheck forces one pass at startup, so collectibles are generated when the tarp
        // flag starts false.
        if(m_cachedValue != pulledtarp || m_firstCheck) {
            m_firstCheck = false;
            m_cachedValue = pulledtarp;
            if (m_cachedValue)
            {
                scene.HasHiddenObjects = true;
                scene.PopulateFinder();
            }
            else
            {
                scene.GenerateCollectibles();
                scene.HasHiddenObjects = false;
            }
        }
    }

}
