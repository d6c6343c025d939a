using UnityEngine;

/// <summary>
/// Click target for the plug in the bathroom sink. Using the hook on it drains the water and then
/// hides this object, and the other items only produce a line of dialog.
/// </summary>
public class PlugBathroomSinkController : MonoBehaviour
{
	// Public member data
	public GameObject HookAndPlug;
	/// <summary>
	/// The drain sequence reads every slot, so each one must hold an object with a tk2dSprite. Slot
	/// 0 is the level already on screen.
	/// </summary>
	public GameObject[] WaterLevels = new GameObject[9];
	
	// Initialization
	void Start() {}
	
	// Update
	void Update() {}

	// Mouse enters the area of the click target
	void OnMouseEnter()
	{
		if(!GameManager.Instance.HUD.IsInputOverGUI)
		{
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Hand);
		}
	}

	// Mouse leaves the area of the click target
	void OnMouseExit()
	{
		if(!GameManager.Instance.HUD.IsInputOverGUI)
		{
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
		}
	}
	
	// Mouse clicked
	void OnMouseUpAsButton()
	{
		if(!GameManager.Instance.HUD.IsInputOverGUI)
		{
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);

			// If the hook was selected, play the correct animation.
			if(GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.Hook)
			{
				// Show the hook and plug
				HookAndPlug.SetActive(true);

				// Hide the plug on the sink
				gameObject.GetComponent<tk2dSprite>().color = Color.clear;

				// Setup the sequence parameters
				Holoville.HOTween.SequenceParms sequenceParams = new Holoville.HOTween.SequenceParms();					
				// WaterDrainComplete is the only place input is allowed again and the click target
				// is hidden. Without this callback, input stays blocked after the drain.
				sequenceParams.OnComplete(WaterDrainComplete);
				
				// Setup a sequence of the water levels fading to clear and the hook moving up
				Holoville.HOTween.Sequence waterLevelSequence;
				// Levels 1 to 8 start at 0.0, 0.5, ... 3.5 s. Each one yoyos in and out over 1.0
				// s, so neighbours overlap by 0.5 s and the default nine levels finish at about
				// 4.5 s.
				float delayTime = 0.0f;
					
				// Setup the sequence object
				waterLevelSequence = new Holoville.HOTween.Sequence(sequenceParams);
				
				// First water level - special since it's already on screen.
				waterLevelSequence.Append(Holoville.HOTween.HOTween.To(WaterLevels[0].GetComponent<tk2dSprite>(), 0.5f, new Holoville.HOTween.TweenParms().Prop("color", Color.clear)));
				
				// Insert the remaining tweens
				for(int x=1; x<WaterLevels.Length; x++)
				{
					// Loops(2, Yoyo) fades the level up to white and back to clear, so it leaves
					// the screen empty when it ends.
					waterLevelSequence.Insert(delayTime, Holoville.HOTween.HOTween.To(WaterLevels[x].GetComponent<tk2dSprite>(), 0.5f, new Holoville.HOTween.TweenParms().Prop("color", Color.white).Loops(2, Holoville.HOTween.LoopType.Yoyo)));

					// Estimate the overlap between the water levels
					delayTime += 0.50f;
				}
				
				// Insert the hook movement tween
				waterLevelSequence.Insert(0.0f, Holoville.HOTween.HOTween.To(HookAndPlug.transform, 1.3f, new Holoville.HOTween.TweenParms().Prop("localPosition", new Vector3(0, 70, 0), true)));
					
				// Fade the hook out at the end of the movement
				waterLevelSequence.Insert(1.0f, Holoville.HOTween.HOTween.To(HookAndPlug.GetComponent<tk2dSprite>(), 0.3f, new Holoville.HOTween.TweenParms().Prop("color", Color.clear)));

				// Turn off input while the sequence is active
				GameManager.Instance.HUD.BlockInput();
				
				// Play the sequence
				waterLevelSequence.Play();
				
				// Play the respective sound effects
				GameManager.Instance.HUD.SoundEffects.Play("BathroomSink_RemovePlug");
				GameManager.Instance.HUD.SoundEffects.Play("BathroomSink_DrainSink");
				
				// Remove the hook from the inventory
				GameManager.Instance.HUD.RemoveItemFromInventory(HUDController.InventoryItem.Hook);
			}
			// Non-hook items used with the plug
			else if(GameManager.Instance.HUD.SelectedItem != HUDController.InventoryItem.None)
			{
				// Queue up the default item used with the object dialog
				GameManager.Instance.HUD.QueueDialog("I don't think I can use that on this.");
				
				// Return the item selected item so that the player can try again
				GameManager.Instance.HUD.ReturnSelectedItem();
			}
			// No item selected
			else
			{
				// Queue up the respective dialog
				GameManager.Instance.HUD.QueueDialog("This liquid smells very odd, I'd better not touch it.");						
			}
		}
	}
	
	// Fade the plug object out is done
	void WaterDrainComplete()
	{
		// Introduction bathroom sink plug action is done
		GameManager.Instance.State.IsIntroductionBathroomSinkPlugComplete = true;
		
		// Hide the hook and plug sprite
		HookAndPlug.SetActive(false);

		// Hide the clicktarget
		gameObject.SetActive(false);
		
		// Allow input now that the sequence is complete
		GameManager.Instance.HUD.AllowInput();
	}
}
