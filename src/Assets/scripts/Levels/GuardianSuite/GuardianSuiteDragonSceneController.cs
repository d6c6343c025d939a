/*
 * Keeps the dragon lighter scene's flags and visuals in step. PlaceCard sets the card-placed flag.
 * LightLighter plays the Light animation, whose completion callback sets the lit flag and starts
 * the Burn animation. While both flags are set and no journal entry exists, Update flickers the
 * lit card's alpha in a one-second loop. AddJournalEntry ends the flicker and shows the lit card
 * fully. Navigate, and a later OnDisable, clear the lit state so the lighter must be lit again.
 */
using UnityEngine;

public class GuardianSuiteDragonSceneController : MonoBehaviour
{
	/// <summary>
	/// Seconds into the current flicker cycle; set back to 0 once it reaches 1.0.
	/// </summary>
	private float elapsedTime;
	private tk2dSprite CardLitSprite;
	private bool isAddedToJournal;
	/// <summary>
	/// Set by Navigate; OnDisable resets the lit state and visuals only when it is true.
	/// </summary>
	private bool hasNavigated;
		
	public GameObject Light = null;
	public GameObject Burn = null;
	public GameObject CardNormal = null;
	public GameObject CardLit = null;
	public GameObject Hand = null;
	
	void Start()
	{	
		CardLitSprite = CardLit.GetComponent<tk2dSprite>();       
	}
	
	void OnDisable()
	{
		if(hasNavigated)
		{
			GameManager.Instance.State.IsGuardianSuiteDragonLighterLighterLit = false;
			Light.SetActive(false);
			Burn.SetActive(false);			
			CardLitSprite.color = new Color(1, 1, 1, 0);
		}
	}
	
	void Update()
	{		
		// The flicker runs only while both flags are set, and stops for good once AddJournalEntry
		// sets isAddedToJournal.
		if(!isAddedToJournal && 
			GameManager.Instance.State.IsGuardianSuiteDragonLighterCardPlaced &&
			GameManager.Instance.State.IsGuardianSuiteDragonLighterLighterLit)
		{
			elapsedTime += Time.deltaTime;
		
			// Example: at 0.25 seconds the alpha is 0.4, and at 0.65 it is 0.3. On the frame the
			// timer passes 1.0 it resets to 0 without changing the colour.
			if(elapsedTime < 0.05f)
			{
				CardLitSprite.color = new Color(1, 1, 1, 0.2f);
			}
			else if(elapsedTime < 0.2f)
			{
				CardLitSprite.color = new Color(1, 1, 1, 0.8f);
			}
			else if(elapsedTime < 0.3f)
			{
				CardLitSprite.color = new Color(1, 1, 1, 0.4f);
			}
			else if(elapsedTime < 0.6f)
			{
				CardLitSprite.color = new Color(1, 1, 1, 1);
			}
			else if(elapsedTime < 0.7f)
			{
				CardLitSprite.color = new Color(1, 1, 1, 0.3f);
			}
			else if(elapsedTime < 0.9f)
			{
				CardLitSprite.color = new Color(1, 1, 1, 0.9f);
			}
			else if(elapsedTime < 1.0f)
			{
				CardLitSprite.color = new Color(1, 1, 1, 0.6f);
			}
			else
			{
				elapsedTime = 0;
			}		
		}
	}

	void Navigate()
	{		
		hasNavigated = true;
		// Turns the hand collider back on, after the hand controller turned it off on click, and
		// undoes the hand's rotation so it can be pushed again.
		Hand.GetComponent<Collider>().enabled = true;
		Hand.transform.localRotation = Quaternion.identity;
		GameManager.Instance.State.IsGuardianSuiteDragonLighterLighterLit = false;
		
		if(GameManager.Instance.State.IsGuardianSuiteDragonLighterCardPlaced && !GameManager.Instance.State.IsGuardianSuiteDragonLighterCardAddedToJournal)
		{
			CardNormal.GetComponent<tk2dSprite>().color = Color.white;
		}
	}
	
	private void ItemAdded(HUDController.InventoryItem item)
	{		
		if(transform.parent.gameObject.GetComponent<HOScene>().TypeOfScene == HOScene.SceneType.Embed &&
			item == transform.parent.gameObject.GetComponent<HOScene>().AllItemsFoundReward)
		{
			transform.parent.FindChild("EmbedPanel").GetComponent<EmbedScenePanelController>().CloseEmbed();
		}
	}
	
	private void HiddenObjectsFound()
	{
	}
	
	public void AddJournalEntry()
	{
		GameManager.Instance.State.IsGuardianSuiteDragonLighterCardAddedToJournal = true;				
		isAddedToJournal = true;
		CardNormal.SetActive(false);
		CardLit.GetComponent<tk2dSprite>().color = Color.white;				
		transform.parent.GetComponent<HOScene>().AddContentToJournal(CardLit);
	}
	
	public void PlaceCard()
	{
		GameManager.Instance.State.IsGuardianSuiteDragonLighterCardPlaced = true;		
		CardNormal.GetComponent<tk2dSprite>().color = Color.white;		
	}

	public void LightLighter()
	{
		GameManager.Instance.HUD.SoundEffects.Play("GuardianSuiteDragonLighter_Fire");		
		Light.GetComponent<tk2dSpriteAnimator>().AnimationCompleted = LighterLitDelegate;
		Light.SetActive(true);		
		Light.GetComponent<tk2dSpriteAnimator>().Play();
	}
	
	void LighterLitDelegate(tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip)
	{		
		GameManager.Instance.State.IsGuardianSuiteDragonLighterLighterLit = true;		
		Light.SetActive(false);
		Burn.SetActive(true);		
		Burn.GetComponent<tk2dSpriteAnimator>().Play();
	}
}
