/*
 * Runs the fallen camera's jammed-flap puzzle. Start builds one HOTween sequence in which three
 * knife sprites flash in turn while Tag1 to Tag4 fade from one to the next, then sets the starting
 * colours from saved state. Clicking with the PalleteKnife consumes it, records the flag,
 * activates the sprites and plays the sequence. RemoveTagComplete then turns this collider off and
 * Tag4's on, so Tag4 is the next thing to click. Other items are returned with a refusal line, and
 * an empty hand gets a hint.
 */
using UnityEngine;
using Holoville.HOTween;

public class LowerDeckFallenCameraHousingController : MonoBehaviour {

	public GameObject Tag1;
	public GameObject Tag2;
	public GameObject Tag3;
	public GameObject Tag4;

	public GameObject Knife1;
	public GameObject Knife2;
	public GameObject Knife3;

	/// <summary>
	/// The sequence is built once in Start. AutoKill makes HOTween dispose of it after it
	/// completes.
	/// </summary>
	private Sequence RemoveTagSequence;

	// Use this for initialization
	void Start ()
	{
		// Create Animation to remove the tags
		SequenceParms parms = new SequenceParms ();
		parms.AutoKill(true);
		parms.OnComplete(RemoveTagComplete);
		RemoveTagSequence = new Sequence(parms);

		// Flash Knifes
		RemoveTagSequence.Append(HOTween.To(Knife1.GetComponent<tk2dSprite>(), 0.5f, new TweenParms().Prop("color", Color.white)));
		RemoveTagSequence.Append(HOTween.To(Knife1.GetComponent<tk2dSprite>(), 0.5f, new TweenParms().Prop("color", Color.clear)));
		RemoveTagSequence.Insert(0.5f, HOTween.To(Knife2.GetComponent<tk2dSprite>(), 0.5f, new TweenParms().Prop("color", Color.white)));
		RemoveTagSequence.Append(HOTween.To(Knife2.GetComponent<tk2dSprite>(), 0.5f, new TweenParms().Prop("color", Color.clear)));
		RemoveTagSequence.Insert(1.0f, HOTween.To(Knife3.GetComponent<tk2dSprite>(), 0.5f, new TweenParms().Prop("color", Color.white)));
		RemoveTagSequence.Append(HOTween.To(Knife3.GetComponent<tk2dSprite>(), 0.5f, new TweenParms().Prop("color", Color.clear)));

		// Flash Tags
		RemoveTagSequence.Insert(0.3f, HOTween.To(Tag1.GetComponent<tk2dSprite>(), 0.3f, new TweenParms().Prop("color", Color.clear)));
		RemoveTagSequence.Insert(0.3f, HOTween.To(Tag2.GetComponent<tk2dSprite>(), 0.3f, new TweenParms().Prop("color", Color.white)));
		RemoveTagSequence.Insert(0.6f, HOTween.To(Tag2.GetComponent<tk2dSprite>(), 0.3f, new TweenParms().Prop("color", Color.clear)));
		RemoveTagSequence.Insert(0.6f, HOTween.To(Tag3.GetComponent<tk2dSprite>(), 0.3f, new TweenParms().Prop("color", Color.white)));
		RemoveTagSequence.Insert(0.9f, HOTween.To(Tag3.GetComponent<tk2dSprite>(), 0.3f, new TweenParms().Prop("color", Color.clear)));
		RemoveTagSequence.Insert(0.9f, HOTween.To(Tag4.GetComponent<tk2dSprite>(), 0.3f, new TweenParms().Prop("color", Color.white)));

        // Before the tag is removed, only Tag1 is left visible. Once it has been removed, the
        // sequence's end state is set directly: Tag1 clear, Tag4 white. RemoveTagComplete is then
        // called to hand the click over to Tag4 without playing the animation.
        if (!GameManager.Instance.State.IsLowerDeckFallenCameraTagRemoved)
        {
            Tag2.GetComponent<tk2dSprite>().color = Color.clear;
            Tag3.GetComponent<tk2dSprite>().color = Color.clear;
            Tag4.GetComponent<tk2dSprite>().color = Color.clear;
            Knife1.GetComponent<tk2dSprite>().color = Color.clear;
            Knife2.GetComponent<tk2dSprite>().color = Color.clear;
            Knife3.GetComponent<tk2dSprite>().color = Color.clear;

        }
        else
        {
            Tag1.GetComponent<tk2dSprite>().color = Color.clear;
            Tag4.SetActive(true);
            Tag4.GetComponent<tk2dSprite>().color = Color.white;
            RemoveTagComplete();
        }       
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	void OnMouseEnter()
	{
		// Hover and click are ignored while the pointer is over GUI, so HUD clicks don't reach the
		// housing.
		if(!GameManager.Instance.HUD.IsInputOverGUI)
		{
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Hand);
		}
	}

	void OnMouseExit()
	{
		if(!GameManager.Instance.HUD.IsInputOverGUI)
		{
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
		}
	}

	void OnMouseUpAsButton()
	{		
		if(!GameManager.Instance.HUD.IsInputOverGUI)
		{
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
			// The knife and tag objects are activated before the sequence plays, so their colour
			// tweens are visible. The saved flag is written at the click, not when the animation
			// ends.
			if(GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.PalleteKnife)
			{
				GameManager.Instance.HUD.SoundEffects.Play("LowerDeckFallenCamera_UseKnife");
				Knife1.SetActive(true);
				Knife2.SetActive(true);
				Knife3.SetActive(true);
				Tag2.SetActive(true);
				Tag3.SetActive(true);
				Tag4.SetActive(true);
				GameManager.Instance.HUD.RemoveItemFromInventory(HUDController.InventoryItem.PalleteKnife);
				GameManager.Instance.State.IsLowerDeckFallenCameraTagRemoved = true;
				RemoveTagSequence.Play();

			}
			else if(GameManager.Instance.HUD.SelectedItem != HUDController.InventoryItem.None)
			{
				GameManager.Instance.HUD.QueueDialog ("I don't think I can use that on this.");
				GameManager.Instance.HUD.ReturnSelectedItem ();
			}
			else
			{
				GameManager.Instance.HUD.QueueDialog ("The cartridge flap is jammed inside. I'll need to find something to dig it out.");
			}
		}
	}

	private void RemoveTagComplete()
	{
		// Moving the collider from the housing to Tag4 makes Tag4 the clickable target. This runs
		// either when the sequence ends or directly from Start for saved games.
		this.gameObject.collider.enabled = false;
		Tag4.collider.enabled = true;
	}
}
