/*
 * Starts the balcony's music and ambient sound on Navigate, and marks the balcony completed when
 * the parent HOScene's all-items reward is added.
 */
using UnityEngine;

public class BalconySceneController : MonoBehaviour {

    public GameObject BackgroundMusic;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void Navigate()
    {
        if (BackgroundMusic != null)
        {
            GameManager.Instance.HUD.SoundEffects.PlayBackgroundMusic(BackgroundMusic.name);
        }

        GameManager.Instance.HUD.SoundEffects.Play("Balcony_AmbientNoise", true, true);
    }

    void ItemAdded(HUDController.InventoryItem item)
    {
        // Unlike the embed scene controllers, this does not check the scene type; any matching
        // reward sets the flag.
        if (item == gameObject.transform.parent.gameObject.GetComponent<HOScene>().AllItemsFoundReward)
        {
            GameManager.Instance.State.IsBalconyCompleted = true;
        }
    }

    void HiddenObjectsFound()
    {

    }
}
