/*
 * Keeps an HOScene's hidden-object mode in step with the TalkedToKamala game flag. LateUpdate
 * checks the flag every frame and Start runs that check once more.
 */
using UnityEngine;

public class AirshipExitEnableHOG : MonoBehaviour
{
    public HOScene scene;
    private bool m_cachedValue = false;
    private bool m_firstCheck = true;
	// Use this for initialization
	void Start ()
	{
	    LateUpdate();
	}
	
	void LateUpdate ()
	{
        bool talkedToKamala;

        talkedToKamala = GameManager.Instance.State.TalkedToKamala;
        // m_firstCheck forces one pass even when the flag starts false, so collectibles are
        // generated at startup.
        if (m_cachedValue != talkedToKamala || m_firstCheck)
        {
            m_firstCheck = false;
            m_cachedValue = talkedToKamala;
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
