/*
 * Animates the train conductor and plays his talking videos. Update switches between the Forward,
 * Down and Away poses after random delays, and the cane controller reads the Away pose to decide
 * whether the cane can be taken. Clicks on him and on the cane start one of four AlphaVideoObject
 * clips. Each clip's start callback hides all poses, pauses the switching and lowers the platform
 * ambient sound, and its end callback restores them. Handing over the ticket plays the welcome
 * clip, whose end reveals Suite and removes DoorClosed.
 */
using UnityEngine;

public class TrainConductorManController : MonoBehaviour
{
    public GameObject DestinationScene;
    public GameObject Forward;
    public GameObject Down;
    public GameObject Away;

    public GameObject TrainConductorCantAllowIt;
    public GameObject TrainConductorCantLend;
    public GameObject TrainConductorNeedTicket;
    public GameObject TrainConductorWelcomeAboard;

    public GameObject Suite;
    public GameObject DoorClosed;

    private float elapsedTime = 0f;
    /// <summary>
    /// Seconds to wait before the next pose change, between 1 and 4, taken from GetRandomSwapTime.
    /// </summary>
    private float positionSwapTime;

    private TransitionCameraController TransitionCamera;

    /// <summary>
    /// Set by each video's start callback and cleared by its end callback; while it is true Update
    /// changes no poses, so no pose shows over a video.
    /// </summary>
    private bool isVideoPlaying = false;

    // Use this for initialization
    void Start ()
    {
        // The leading slash makes Find look for a root-level object named TransitionCamera rather
        // than a child of this one.
        TransitionCamera = transform.Find("/TransitionCamera").GetComponent<TransitionCameraController>();
        positionSwapTime = this.GetRandomSwapTime();
        this.LookForward();

        // Callbacks are wired before each video object is deactivated; each stays inactive until a
        // handler activates it and calls Play.
        TrainConductorCantAllowIt.GetComponent<AlphaVideoObject>().VideoStarted = TrainConductorCantAllowItVideoStarted;
        TrainConductorCantAllowIt.GetComponent<AlphaVideoObject>().VideoEnded = TrainConductorCantAllowItVideoEnded;
        TrainConductorCantAllowIt.SetActive(false);

        TrainConductorCantLend.GetComponent<AlphaVideoObject>().VideoStarted = TrainConductorCantLendVideoStarted;
        TrainConductorCantLend.GetComponent<AlphaVideoObject>().VideoEnded = TrainConductorCantLendVideoEnded;
        TrainConductorCantLend.SetActive(false);

        TrainConductorNeedTicket.GetComponent<AlphaVideoObject>().VideoStarted = TrainConductorNeedTicketVideoStarted;
        TrainConductorNeedTicket.GetComponent<AlphaVideoObject>().VideoEnded = TrainConductorNeedTicketVideoEnded;
        TrainConductorNeedTicket.SetActive(false);
        
        TrainConductorWelcomeAboard.GetComponent<AlphaVideoObject>().VideoStarted = TrainConductorWelcomeAboardVideoStarted;
        TrainConductorWelcomeAboard.GetComponent<AlphaVideoObject>().VideoEnded = TrainConductorWelcomeAboardVideoEnded;
        TrainConductorWelcomeAboard.SetActive(false);

        // On a visit after the ticket was given, his collider is off and Suite shows at once,
        // because the welcome clip that would reveal it is not played again.
        if( GameManager.Instance.State.IsTrainTicketGivenToConductor )
        {
            this.gameObject.collider.enabled = false;
            Suite.SetActive(true);
        }
    }

    // Update is called once per frame
    void Update ()
    {
        elapsedTime += Time.deltaTime;
        
        if( isVideoPlaying == false && elapsedTime > positionSwapTime )
        {
            // Below 0.2 he looks away (20 percent), above 0.7 he looks down (30 percent), and
            // otherwise he looks forward (50 percent). Example: 0.85 gives Down.
            float randPosition = UnityEngine.Random.value;

            if( randPosition < 0.2f )
            {
                this.LookAway();
            }
            else if( randPosition > 0.7f )
            {
                this.LookDown();
            }
            else
            {
                this.LookForward();
            }

            elapsedTime = 0f;
            positionSwapTime = this.GetRandomSwapTime();
        }
    }

    /// <summary>
    /// Each Look method shows one pose and hides the other two, so exactly one is active
    /// afterwards.
    /// </summary>
    private void LookAway()
    {
        Away.SetActive( true );
        Down.SetActive( false );
        Forward.SetActive( false );
    }

    private void LookForward()
    {
        Forward.SetActive( true );
        Down.SetActive( false );
        Away.SetActive( false );
    }
    
    private void LookDown()
    {
        Down.SetActive( true );
        Forward.SetActive( false );
        Away.SetActive( false );
    }

    private float GetRandomSwapTime()
    {
        // Random.value in 0 to 1 maps to 1 to 4 seconds; for example, 0.5 gives 2.5.
        return UnityEngine.Random.value * 3f + 1f;
    }

    /// <summary>
    /// All four start callbacks do the same thing: hide the poses, pause the switching and duck the
    /// ambient sound to 0.5.
    /// </summary>
    private void TrainConductorCantAllowItVideoStarted(AlphaVideoObject video)
    {
        Away.SetActive(false);
        Down.SetActive(false);
        Forward.SetActive(false);
        isVideoPlaying = true;
        GameManager.Instance.HUD.SoundEffects.DuckAudio("TrainStationPlatform_AmbientNoise", 0.5f);
    }

    /// <summary>
    /// Resetting elapsedTime gives him a full random delay facing forward before the next pose
    /// change; the ambient sound goes back to 1.
    /// </summary>
    private void TrainConductorCantAllowItVideoEnded(AlphaVideoObject video)
    {
        elapsedTime = 0f;
        isVideoPlaying = false;
        this.LookForward();
        GameManager.Instance.HUD.SoundEffects.DuckAudio("TrainStationPlatform_AmbientNoise", 1f);
    }

    private void TrainConductorCantLendVideoStarted(AlphaVideoObject video)
    {
        Away.SetActive(false);
        Down.SetActive(false);
        Forward.SetActive(false);
        isVideoPlaying = true;
        GameManager.Instance.HUD.SoundEffects.DuckAudio("TrainStationPlatform_AmbientNoise", 0.5f);
    }

    private void TrainConductorCantLendVideoEnded(AlphaVideoObject video)
    {
        elapsedTime = 0f;
        isVideoPlaying = false;
        this.LookForward();
        GameManager.Instance.HUD.SoundEffects.DuckAudio("TrainStationPlatform_AmbientNoise", 1f);
    }

    private void TrainConductorNeedTicketVideoStarted(AlphaVideoObject video)
    {
        Away.SetActive(false);
        Down.SetActive(false);
        Forward.SetActive(false);
        isVideoPlaying = true;
        GameManager.Instance.HUD.SoundEffects.DuckAudio("TrainStationPlatform_AmbientNoise", 0.5f);
    }

    private void TrainConductorNeedTicketVideoEnded(AlphaVideoObject video)
    {
        elapsedTime = 0f;
        isVideoPlaying = false;
        this.LookForward();
        GameManager.Instance.HUD.SoundEffects.DuckAudio("TrainStationPlatform_AmbientNoise", 1f);
    }

    private void TrainConductorWelcomeAboardVideoStarted(AlphaVideoObject video)
    {
        Away.SetActive(false);
        Down.SetActive(false);
        Forward.SetActive(false);
        isVideoPlaying = true;
        GameManager.Instance.HUD.SoundEffects.DuckAudio("TrainStationPlatform_AmbientNoise", 0.5f);
    }
    
    /// <summary>
    /// Besides the shared reset, the welcome clip's end reveals Suite and hides DoorClosed. This
    /// matches what Start and the scene controller's Navigate show once the ticket has been given.
    /// </summary>
    private void TrainConductorWelcomeAboardVideoEnded(AlphaVideoObject video)
    {
        elapsedTime = 0f;
        isVideoPlaying = false;
        this.LookForward();
        Suite.SetActive(true);
        DoorClosed.SetActive(false);
        GameManager.Instance.HUD.SoundEffects.DuckAudio("TrainStationPlatform_AmbientNoise", 1f);
    }
    
    void OnMouseEnter()
    {
        GameManager.Instance.SetActiveCursor(GameManager.CursorType.Speech);
    }

    void OnMouseExit()
    {
        GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
    }

    void OnMouseUpAsButton()
    {
        GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
        // With no item selected, he is turned forward and his delay restarted before the
        // ticket-request video plays.
        if( GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None )
        {
            // Reset position - he wasn't ready to engage
            elapsedTime = 0f;
            positionSwapTime = this.GetRandomSwapTime();
            this.LookForward();
            
            GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
            TrainConductorNeedTicket.SetActive(true);
            TrainConductorNeedTicket.GetComponent<AlphaVideoObject>().Play();
        }
        else if(GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.TrainTicket)
        {
            // While the transition camera is moving, the ticket click does nothing and the ticket
            // stays selected.
            if(!TransitionCamera.IsTransitioning)
            {
                GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
                GameManager.Instance.HUD.RemoveItemFromInventory(HUDController.InventoryItem.TrainTicket);
                TrainConductorWelcomeAboard.SetActive(true);
                TrainConductorWelcomeAboard.GetComponent<AlphaVideoObject>().Play();
                // With the collider off, clicks and hover cursors on him stop once the ticket has
                // been handed over.
                this.gameObject.collider.enabled = false;
                
                GameManager.Instance.State.IsTrainTicketGivenToConductor = true;
            }
        }
        else
        {
            GameManager.Instance.HUD.QueueDialog("I don't think he wants this.");
            GameManager.Instance.HUD.ReturnSelectedItem();
        }        
    }

    /// <summary>
    /// Called by the cane controller on the first failed grab; CaneBlock handles the later ones.
    /// </summary>
    public void CaneWarning()
    {
        TrainConductorCantLend.SetActive(true);
        TrainConductorCantLend.GetComponent<AlphaVideoObject>().Play();
    }

    public void CaneBlock()
    {
        TrainConductorCantAllowIt.SetActive(true);
        TrainConductorCantAllowIt.GetComponent<AlphaVideoObject>().Play();
    }
}
