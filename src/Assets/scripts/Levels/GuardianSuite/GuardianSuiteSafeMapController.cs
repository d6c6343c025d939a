/*
 * Runs the map-rubbing step at the safe. Clicking with the blank paper places it. Clicking with
 * the sharpened pencil blocks input and starts two HOTween sequences: one moves the pencil along a
 * zigzag path, the other fades five rub sprites in one after another. When the reveal sequence
 * ends, the task is completed, the finished rubbing goes into the journal, and the pencil fades
 * out. The game then sets level 7, saves and loads it. Once the rub is revealed, any click jumps
 * straight to that level load.
 */
using System.Collections;
using System.Collections.Generic;
using Holoville.HOTween;
using Holoville.HOTween.Plugins;
using UnityEngine;

public class GuardianSuiteSafeMapController : MonoBehaviour
{	
	public GameObject Paper = null;
	public GameObject Pencil = null;
	public GameObject Rub1 = null;
	public GameObject Rub2 = null;
	public GameObject Rub3 = null;
	public GameObject Rub4 = null;
	public GameObject Rub5 = null;
	public GameObject RubComplete = null;
	
	/// <summary>
	/// Pencil motion along the path; built in Start but played only on the pencil click.
	/// </summary>
	private Sequence PencilRub;
	/// <summary>
	/// Fades the rub sprites in turn; its completion calls MapRevealComplete.
	/// </summary>
	private Sequence MapReveal;
	/// <summary>
	/// Length in seconds of one pencil pass and of each rub fade.
	/// </summary>
	private const float RUB_REVEAL_SPEED = 3.0f;

	void Start()
	{	
		// Five yoyo loops of a 3-second pass give 15 seconds of pencil motion. That equals the
		// five 3-second rub stages in MapReveal, so both end together.
		SequenceParms MapRevealParams = new SequenceParms().AutoKill(true).Loops(5, LoopType.Yoyo);
		SequenceParms PencilRevealParams = new SequenceParms().AutoKill(true).OnComplete(MapRevealComplete);	
		
		// Local-space waypoints. Every point shares the same z, so only x and y change along the
		// path.
		Vector3[] path =
			{
				new Vector3(150, 90, 0.19f),
				new Vector3(0, -110, 0.19f),
				new Vector3(180, 110, 0.19f),
				new Vector3(-10, -150, 0.19f),
				new Vector3(210, 115, 0.19f),
				new Vector3(15, -180, 0.19f),
				new Vector3(235, 110, 0.19f),
				new Vector3(40, -165, 0.19f),
				new Vector3(250, 90, 0.19f),
				new Vector3(90, -175, 0.19f),
				new Vector3(275, 70, 0.19f),
				new Vector3(120, -165, 0.19f),
				new Vector3(285, 50, 0.19f),
				new Vector3(150, -160, 0.19f),
				new Vector3(300, 40, 0.19f),
				new Vector3(180, -180, 0.19f),
				new Vector3(295, 20, 0.19f),
				new Vector3(210, -170, 0.19f),
				new Vector3(300, 0, 0.19f),
				new Vector3(230, -170, 0.19f),
				new Vector3(300, -70, 0.19f),
				new Vector3(260, -150, 0.19f)
			};
		
		PencilRub = new Sequence(MapRevealParams);
		PencilRub.Append(HOTween.To(Pencil.transform, RUB_REVEAL_SPEED, new TweenParms().Prop("localPosition", new PlugVector3Path(path, PathType.Linear)).Ease(EaseType.Linear)));
		MapReveal = new Sequence(PencilRevealParams);
		// Each rub fades in over its 3-second slot while the previous one fades out in the same
		// slot. For example, from 3 to 6 seconds Rub1 fades out and Rub2 fades in. Rub5 only fades
		// in, finishing at 15 seconds.
		MapReveal.Insert(0, HOTween.To(Rub1.GetComponent<tk2dSprite>(), RUB_REVEAL_SPEED, new TweenParms().Prop("color", Color.white, false)));		
		MapReveal.Insert(RUB_REVEAL_SPEED, HOTween.To(Rub1.GetComponent<tk2dSprite>(), RUB_REVEAL_SPEED, new TweenParms().Prop("color", Color.clear, false)));				
		MapReveal.Insert(RUB_REVEAL_SPEED, HOTween.To(Rub2.GetComponent<tk2dSprite>(), RUB_REVEAL_SPEED, new TweenParms().Prop("color", Color.white, false)));
		MapReveal.Insert(RUB_REVEAL_SPEED * 2, HOTween.To(Rub2.GetComponent<tk2dSprite>(), RUB_REVEAL_SPEED, new TweenParms().Prop("color", Color.clear, false)));		
		MapReveal.Insert(RUB_REVEAL_SPEED * 2, HOTween.To(Rub3.GetComponent<tk2dSprite>(), RUB_REVEAL_SPEED, new TweenParms().Prop("color", Color.white, false)));
		MapReveal.Insert(RUB_REVEAL_SPEED * 3, HOTween.To(Rub3.GetComponent<tk2dSprite>(), RUB_REVEAL_SPEED, new TweenParms().Prop("color", Color.clear, false)));		
		MapReveal.Insert(RUB_REVEAL_SPEED * 3, HOTween.To(Rub4.GetComponent<tk2dSprite>(), RUB_REVEAL_SPEED, new TweenParms().Prop("color", Color.white, false)));
		MapReveal.Insert(RUB_REVEAL_SPEED * 4, HOTween.To(Rub4.GetComponent<tk2dSprite>(), RUB_REVEAL_SPEED, new TweenParms().Prop("color", Color.clear, false)));
		MapReveal.Insert(RUB_REVEAL_SPEED * 4, HOTween.To(Rub5.GetComponent<tk2dSprite>(), RUB_REVEAL_SPEED, new TweenParms().Prop("color", Color.white, false)));
	}

    void Update()
    {	
	}
	
	void OnMouseEnter()
	{
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Hand);
	}
	
	void OnMouseExit()
	{
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
	}
	
	/// <summary>
	/// Plays the trace sound at 0, 5 and 10 seconds, spread across the 15-second rub.
	/// </summary>
	IEnumerator PlayTraceSfx()
	{
		GameManager.Instance.HUD.SoundEffects.Play("GuardianSuiteSafe_TraceMap");
		yield return new WaitForSeconds(5.0f);
		GameManager.Instance.HUD.SoundEffects.Play("GuardianSuiteSafe_TraceMap");
		yield return new WaitForSeconds(5.0f);
		GameManager.Instance.HUD.SoundEffects.Play("GuardianSuiteSafe_TraceMap");
	}
	
	void OnMouseUpAsButton()
	{
		// The branches are checked in order, so placing the paper wins over every other case, even
		// after a reveal.
		if(GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.BlankPaper)
		{
            GameManager.Instance.State.IsGuardianSuiteSafePaperPlaced = true;
			GameManager.Instance.HUD.RemoveItemFromInventory(HUDController.InventoryItem.BlankPaper);
			Paper.SetActive(true);
		}	
		else if(GameManager.Instance.State.IsGuardianSuiteSafePaperPlaced &&
			GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.PencilSharpened)
		{
			StartCoroutine(PlayTraceSfx());
			
			// Setting this flag makes any later click take the third branch straight to the level
			// load.
			GameManager.Instance.State.IsGuardianSuiteSafePaperRubRevealed = true;
			GameManager.Instance.HUD.RemoveItemFromInventory(HUDController.InventoryItem.PencilSharpened);
			// No call in this class unblocks input; the reveal ends in a level load.
			GameManager.Instance.HUD.BlockInput();
			Pencil.SetActive(true);
			PencilRub.Play();
			MapReveal.Play();
		}
		else if(GameManager.Instance.State.IsGuardianSuiteSafePaperRubRevealed)
		{
			PencilFadeComplete();
		}
		else if(GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None)
		{
			GameManager.Instance.HUD.QueueDialog("I had better not steal this. They would know that I was here.");
		}
		else
		{					
			GameManager.Instance.HUD.QueueDialog("I don't think I can use this on that.");
			GameManager.Instance.HUD.ReturnSelectedItem();
		}
		
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
	}
	
	/// <summary>
	/// Swaps the last rub sprite and the paper for the finished rubbing, adds it to the journal,
	/// and fades the pencil over one second before loading the next level.
	/// </summary>
	private void MapRevealComplete()
	{
		GameManager.Instance.HUD.TaskPanel.GetComponent<TaskPanelController>().CompleteTask(TaskPanelController.Task.C2DiscoverTheHiddenSecrets);
		HOTween.To(Pencil.GetComponent<tk2dSprite>(), 1.0f, new TweenParms().Prop("color", Color.clear, false).OnComplete(PencilFadeComplete));
		Rub5.SetActive(false);
		Paper.SetActive(false);
		RubComplete.SetActive(true);
		transform.parent.gameObject.GetComponent<HOScene>().AddContentToJournal(RubComplete);
	}
	
	private void PencilFadeComplete()
	{
		Debug.Log("Loading next level!");
		
        // Kills every running tween, including pencil loops still playing when the reveal is
        // skipped by a click.
        HOTween.Kill();

        // Saving before the load stores level 7 as the active level.
        GameManager.Instance.State.ActiveLevel = 7;
        GameManager.Instance.SaveGame();
		GameManager.Instance.LoadLevel(GameManager.Instance.State.ActiveLevel);
	}
}
