/*
 * Drives the train platform scene. Update flips the active state of People1 and People2 every
 * three seconds. Navigate starts the scene's music and shows the cane only while it hasn't been
 * taken. It also removes the closed door once the ticket has been given, and plays the platform
 * ambient sound that the conductor's videos duck.
 */
using UnityEngine;

public class TrainConductorSceneController : MonoBehaviour {

    public GameObject People1;
    public GameObject People2;
    public GameObject Cane;

    public GameObject BackgroundMusic;
    public GameObject DoorClosed;

    private float counter = 0.0f;

    // Use this for initialization
    void Start () {
	}
	
	// Update is called once per frame
	void Update () {
       counter += Time.deltaTime;
       // Both objects flip together, so if one starts active and the other not, exactly one shows
       // at a time.
       if (counter >= 3.0f) {
            this.People1.SetActive(!this.People1.activeSelf);
            this.People2.SetActive(!this.People2.activeSelf);
            counter = 0.0f;
       }
    }

    void Navigate()
    {
        if (BackgroundMusic != null)
        {
             GameManager.Instance.HUD.SoundEffects.PlayBackgroundMusic(BackgroundMusic.name);
        }
        
        if (GameManager.Instance.State.IsTrainConductorCaneTaken)
        {
            Cane.SetActive(false);
        }
        else
        {
            Cane.SetActive(true);
        }
        
        if( GameManager.Instance.State.IsTrainTicketGivenToConductor )
        {
            DoorClosed.SetActive(false);
        }

        // The sound name matches the one TrainConductorManController ducks to 0.5 while his videos
        // play.
        GameManager.Instance.HUD.SoundEffects.Play("TrainStationPlatform_AmbientNoise", true);
    }

    void ItemAdded(HUDController.InventoryItem item)
    {
    }

    void HiddenObjectsFound()   
    {
    }
}
