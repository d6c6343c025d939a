/*
 * Prepares the bedroom each time Navigate runs. It starts the scene music, shows the placed knob
 * and hides the pan and candles once taken. It hides the nightstand once all five of its items
 * have been taken. While the lucky-necklace cutscene flag is set, it also goes straight on to the
 * nightstand close-up, whose controller clears the flag.
 */
using UnityEngine;

public class EllysBedroomSceneController : MonoBehaviour 
{
    public GameObject NightstandScene;
    public GameObject Knob;
    public GameObject Pan;
    public GameObject BackgroundMusic;
    public GameObject Nightstand;
    public GameObject Candles;

	// Use this for initialization
	void Start () 
    {
	}
	
	// Update is called once per frame
	void Update () 
    {
	    
	}

    private void Navigate()
    {
        //set scene music
        if (BackgroundMusic != null)
        {
            // BackgroundMusic is used only for its name, which is passed to SoundEffects.
            GameManager.Instance.HUD.SoundEffects.PlayBackgroundMusic(BackgroundMusic.name);
        }

        if (GameManager.Instance.State.IsEllysBedroomNightstandKnobPlaced == true)
            Knob.SetActive(true);
        if (GameManager.Instance.State.IsEllysBedroomNightstandGluePanTaken == true)
            Pan.SetActive(false);
        if (GameManager.Instance.State.IsEllysBedroomLuckyNecklaceCutsceneTransitionActive == true)
        {
            GameManager.Instance.HUD.NavTooltipPanel.GetComponent<NavTooltipPanelController>().Cancel();
            
            //move forward
            HOScene destination = NightstandScene.GetComponent<HOScene>();

            //packaging the data for navigation
            NavigationContext context = new NavigationContext();
            context.DestinationScene = destination;
            context.TransitionType = NavigationContext.NavigationTransition.FadeFromBlack;
            // A transition time of 0.001 s makes the fade effectively instant, so the bedroom is
            // not seen before the nightstand.
            context.TransitionTime = 0.001f;

            //Begin the navigation process
            GameManager.Instance.BeginNavigation(context);
            GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
        }
        if (GameManager.Instance.State.IsEllysBedroomCandlesTaken == true)
            Candles.SetActive(false);
        // The nightstand is hidden only when all five flags are true: bracelet, forceps, glue
        // brush, glue pan and necklace. If any one is false, it stays shown.
        if (GameManager.Instance.State.IsEllysBedroomNightstandBraceletTaken == true && GameManager.Instance.State.IsEllysBedroomNightstandForcepsTaken == true &&
            GameManager.Instance.State.IsEllysBedroomNightstandGlueBrushTaken == true && GameManager.Instance.State.IsEllysBedroomNightstandGluePanTaken == true &&
            GameManager.Instance.State.IsEllysBedroomNightstandNecklaceTaken == true)
            Nightstand.SetActive(false);
        
    }

    private void ItemAdded(HUDController.InventoryItem item)
    {

    }

    private void HiddenObjectsFound()
    { }
}
