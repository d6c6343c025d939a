/*
 * Makes a cave plank clickable once. Hovering shows the hand cursor, and a click runs a timed
 * coroutine that knocks the plank over, fades a dust cover, enables the puzzle dialog and the
 * oil-lamp pickup, then shows the next task. Input stays blocked from the click until the end of
 * the sequence, 0.5 + 0.25 + 0.25 + 3.5 + 2.5 = 7 seconds later.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;

public class CavePlankController : MonoBehaviour 
{
	public AddInventoryItem CollectOilLamp;
	
	public GameObject PlankUpright;
	public GameObject DustCover;
	public SimpleDialogController PuzzleDialog;

	void Start()
	{
	}

	void Update()
	{
	}
	
	void OnMouseEnter() 
	{
		if (enabled
            && !GameManager.Instance.HUD.IsInputOverGUI 
            && GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None)
		{
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Hand);
		}
	}
	
	void OnMouseExit() 
	{
		if (enabled
	        && !GameManager.Instance.HUD.IsInputOverGUI 
	        && GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None)
		{
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
		}
	}
	
	IEnumerator KnockOverBoard()
	{
		GameManager.Instance.HUD.BlockInput();
		
		// Indexes the first pre-built tweener on the plank's HOTween component, so that component
		// needs at least one.
		PlankUpright.GetComponent<HOTweenComponent>().generatedTweeners[0].Play();

		yield return new WaitForSeconds(0.5f);
		
		GameManager.Instance.HUD.SoundEffects.Play("Cave_BoardFalling", false);
		
		yield return new WaitForSeconds(0.25f);
		
		// Fades the dust cover sprite's colour to fully transparent over one second.
		Holoville.HOTween.HOTween.To(DustCover.GetComponent<tk2dSprite>(),
    		1f,
    		new TweenParms().Prop("color", Color.clear)
			.Ease(EaseType.Linear));
		
		yield return new WaitForSeconds(0.25f);
		
		PuzzleDialog.enabled = true;
		GameManager.Instance.HUD.QueueDialog("Oh dear! I hope nobody heard that.");
		
		CollectOilLamp.enabled = true;
		
		// Disabling here makes every enabled guard reject later hovers and clicks. The coroutine
		// keeps running, because disabling a MonoBehaviour does not stop its coroutines.
		enabled = false;
		
		yield return new WaitForSeconds(3.5f);
		
		GameManager.Instance.HUD.ShowTask(TaskPanelController.Task.C3UncoverTheClues);
		
		yield return new WaitForSeconds(2.5f);
		
		GameManager.Instance.HUD.AllowInput();
	}
	
	void OnMouseUpAsButton()
	{
		if (enabled
            && !GameManager.Instance.HUD.IsInputOverGUI 
            && GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None)
		{
			// start sequence
			StartCoroutine(KnockOverBoard());
		}
	}
}
