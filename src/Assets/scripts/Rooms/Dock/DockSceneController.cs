using UnityEngine;

/// <summary>
/// Runs the dock scene. The car passes in a loop, and the large envelope fades in once the hidden
/// objects are found.
/// </summary>
public class DockSceneController : MonoBehaviour
{
	// Public member data
	public GameObject OpenedLetter;
	public GameObject LargeEnvelope;
	public GameObject Car;
    public GameObject Fog1;
    public GameObject Fog2;
	public GameObject BackgroundMusic;

    // Private member data
    private Holoville.HOTween.Tweener CarTween;
	/// <summary>
	/// This holds only the first pass. The passes started in RestartCar are new tweens and are
	/// never stored here, and this field is what OpenedLetterController later kills.
	/// </summary>
	private Holoville.HOTween.Tweener CarFrontTireTween;
	private Holoville.HOTween.Tweener CarRearTireTween;
	private int fogCounter1 = 0;
    private int fogCounter2 = 0;

	// Initialization
	void Start() {}
	
	// Update
	void Update() {}

	// Navigate to scene
	void Navigate()
	{
    	// Start the car animation
    	CarTween = Holoville.HOTween.HOTween.To(Car.transform, 7.0f, new Holoville.HOTween.TweenParms().Prop("localPosition", new Vector3(0.0f, 152.0f, 0.71f)).OnComplete(RestartCar).OnStart(CarStarting).Delay(5.0f));
    	// The wheel rotation is relative, so each one-second loop adds a full turn. Loops(-1)
    	// repeats it indefinitely.
    	CarFrontTireTween = Holoville.HOTween.HOTween.To(Car.transform.FindChild("FrontWheel"), 1.0f, new Holoville.HOTween.TweenParms().Prop("localRotation", new Vector3(0.0f, 0.0f, 360.0f), true).Loops(-1));
    	CarRearTireTween = Holoville.HOTween.HOTween.To(Car.transform.FindChild("RearWheel"), 1.0f, new Holoville.HOTween.TweenParms().Prop("localRotation", new Vector3(0.0f, 0.0f, 360.0f), true).Loops(-1));

        // Play the background audio
        if(BackgroundMusic != null)
        {
            // The music track is looked up by the name of the assigned object.
            GameManager.Instance.HUD.SoundEffects.PlayBackgroundMusic(BackgroundMusic.name);
        }
		
		// Check if all hidden objects are already found
		if(transform.parent.GetComponent<HOScene>().HasHiddenObjects && transform.parent.GetComponent<HOScene>().AreAllObjectsFound)
		{
			// If everything was found before arriving, the envelope is shown at once. ItemAdded
			// ignores its argument, so None is passed.
			ItemAdded(HUDController.InventoryItem.None);
		}
	}
	
	// Playes a sound as the car pulls into the scene
	void CarStarting()
	{
        GameManager.Instance.HUD.SoundEffects.Play("Dock_CarDriving");
	}
	
	// Shows the larger envelope
	void ItemAdded(HUDController.InventoryItem item)
	{
		// Set the load letter controllers car tween
		OpenedLetter.GetComponent<OpenedLetterController>().CarTween = CarTween;
		
		// Show the larger envelope
		LargeEnvelope.SetActive(true);
		
		// Fade the envelope in
		Holoville.HOTween.SequenceParms sequenceParams = new Holoville.HOTween.SequenceParms();
		// A new sequence is built on every call, so AutoKill lets each one be released when it
		// finishes.
		sequenceParams.AutoKill(true);
		// EnvelopeVisible is what enables the collider, so the envelope can't be clicked while it
		// is still fading in.
		sequenceParams.OnComplete(EnvelopeVisible);
		Holoville.HOTween.Sequence envelopeSequence = new Holoville.HOTween.Sequence(sequenceParams);
		
		// Base tween
		envelopeSequence.Append(Holoville.HOTween.HOTween.To(LargeEnvelope.transform.FindChild("Body").GetComponent<tk2dSprite>(), 0.5f, new Holoville.HOTween.TweenParms().Prop("color", Color.white)));
		// Inserting at 0 makes all four parts fade with the body over the same 0.5 s.
		envelopeSequence.Insert(0.0f, Holoville.HOTween.HOTween.To(LargeEnvelope.transform.FindChild("FlapClosed").GetComponent<tk2dSprite>(), 0.5f, new Holoville.HOTween.TweenParms().Prop("color", Color.white)));
		envelopeSequence.Insert(0.0f, Holoville.HOTween.HOTween.To(LargeEnvelope.transform.FindChild("FlapShadow").GetComponent<tk2dSprite>(), 0.5f, new Holoville.HOTween.TweenParms().Prop("color", Color.white)));
		envelopeSequence.Insert(0.0f, Holoville.HOTween.HOTween.To(LargeEnvelope.transform.FindChild("Mask").GetComponent<tk2dSprite>(), 0.5f, new Holoville.HOTween.TweenParms().Prop("color", Color.white)));
		
		// play the sequence
		envelopeSequence.Play();
	}
	
	// Large envelope is visible - make it clickable
	void EnvelopeVisible()
	{
		// Make the envelope click target active
		LargeEnvelope.collider.enabled = true;
		
		// Activate the bracelet and envelope
		LargeEnvelope.transform.FindChild("Bracelet").gameObject.SetActive(true);
		LargeEnvelope.transform.FindChild("Letter").gameObject.SetActive(true);
	}
	
	// Restart the car animation and leave a random amount of time between passes
	void RestartCar()
	{
		// Only gets called if the dock room is still running.
		if(gameObject.transform.parent.gameObject.activeSelf)
		{
			// Reset the cars position to the start
			Car.transform.localPosition = new Vector3(410.0f, 152.0f, 0.71f);
		
			// Tween the car the other way
	    	Holoville.HOTween.HOTween.To(Car.transform, 7.0f, new Holoville.HOTween.TweenParms().Prop("localPosition", new Vector3(0.0f, 152.0f, 0.71f)).OnComplete(RestartCar).OnStart(CarStarting).Delay(Random.Range(3.0f, 30.0f)));
		}
	}
	
	void HiddenObjectsFound()
	{
		GameManager.Instance.HUD.ShowInventoryDialog(HUDController.InventoryItem.Letter);
	}
}
