using Holoville.HOTween;
using UnityEngine;

/// <description>
/// Controls the ellys apartment scene.
/// </description>
public class EllysApartmentSceneController : MonoBehaviour
{
	/// <summary>A 2D Object representing the Mug</summary>
	public GameObject Mug;
	
	/// <summary>A 2D Object representing the Fire</summary>
	public GameObject Fire;

	/// <summary>A light that glows softly around the cup.</summary>
	public GameObject Light1;
	
	/// <summary>A light that glows softly around the cup.</summary>
	public GameObject Light2;
	
	/// <summary>A light that glows softly around the cup.</summary>
	public GameObject Light3;
	
	/// <summary>A light that glows softly around the cup.</summary>
	public GameObject Light4;

	/// <summary>A 2D Object representing the Pan</summary>
	public GameObject Pan;

	/// <summary>A 2D Object representing the Fireplace</summary>
	public GameObject Fireplace;

	/// <summary>A 2D Object representing the Mantle</summary>
	public GameObject Mantle;

	/// <summary>A 2D Object representing the End Table</summary>
	public GameObject EndTable;

	/// <summary>The background music.</summary>
	public GameObject BackgroundMusic;

	/**
	 * @see MonoBehaviour#Start()
	 */
	private void Start()
	{
		// Durations of 3, 5, 7 and 9 s with delays of 2 to 5 s keep the lights out of phase. For
		// example, Light1 cycles every 6 s and Light4 every 18 s. These tweens are not stored and
		// loop until killed.
		HOTween.To(Light1.GetComponent<tk2dSprite>(), 3f, new TweenParms().Prop("color", Color.white).Delay(2f).Loops(-1, LoopType.Yoyo));
		HOTween.To(Light2.GetComponent<tk2dSprite>(), 5f, new TweenParms().Prop("color", Color.white).Delay(3f).Loops(-1, LoopType.Yoyo));
		HOTween.To(Light3.GetComponent<tk2dSprite>(), 7f, new TweenParms().Prop("color", Color.white).Delay(4f).Loops(-1, LoopType.Yoyo));
		HOTween.To(Light4.GetComponent<tk2dSprite>(), 9f, new TweenParms().Prop("color", Color.white).Delay(5f).Loops(-1, LoopType.Yoyo));
	}
	
	/**
	 * @see MonoBehaviour#Update()
	 */
	private void Update()
	{
	}

	/**
	 * Begins the complete navigation process.
	 */
	private void Navigate()
	{
		if(this.BackgroundMusic != null)
		{
			GameManager.Instance.HUD.SoundEffects.PlayBackgroundMusic(this.BackgroundMusic.name);
		}

		// Each block below restores the room from saved flags on every visit.
		if(GameManager.Instance.State.IsEllysApartmentFireExtinguished)
		{
			this.Fire.SetActive(false);
		}

		if(GameManager.Instance.State.IsEllysApartmentMugTaken)
		{
			this.Mug.SetActive(false);
		}
		
		// The pan appears here once it has been placed on the end table.
		if(GameManager.Instance.State.IsEllysApartmentEndTableGluePanPlacedOnEndTable)
		{
			this.Pan.SetActive(true);
		}
		
		// The fireplace is hidden only when the knob is taken and the glue has also melted.
		if(GameManager.Instance.State.IsEllysApartmentKnobTaken
		   && GameManager.Instance.State.IsEllysApartmentGlueMelted)
		{
			this.Fireplace.SetActive(false);
		}

		// Uses the same flag as the mug above, so the end table is hidden once the mug is taken.
		if(GameManager.Instance.State.IsEllysApartmentMugTaken)
		{
			this.EndTable.SetActive(false);
		}


		GameManager.Instance.HUD.SoundEffects.Play("EllysApartment_Fireplace", true);
	}
	
	/**
	 * @see ResidentController#ItemAdded(String)
	 */
	private void ItemAdded(HUDController.InventoryItem item)
	{

	}
	
	/** Fired when all hidden objects have been found. */
	private void HiddenObjectsFound()
	{
		// NO CALLBACK NEEDED FOR THIS SCENE.
	}
}
