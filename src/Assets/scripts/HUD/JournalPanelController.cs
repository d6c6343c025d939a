/*
 * Pages through the journal, showing one page object at a time. PageRight and PageLeft skip to the
 * nearest page whose GameState unlock flag is set. Page 0 is the task list, which RefreshPage
 * rebuilds into a single label with a "[x] " or "[ ] " mark for each assigned task between MinTask
 * and MaxTask. PageIndex is the only state kept here. Each navigation method hides the old page,
 * moves the index, then calls RefreshPage to show the new one.
 */
using System;
using UnityEngine;

public class JournalPanelController : MonoBehaviour
{

	/// <summary>
	/// Indexed by the same page ids that IsPageActive switches on.
	/// </summary>
	public GameObject[] Pages;
	/// <summary>
	/// Task labels in id order: task id n reads Tasks[n - 1].
	/// </summary>
	public GameObject[] Tasks;
	/// <summary>
	/// MinTask and MaxTask form the inclusive range of task ids listed on page 0.
	/// </summary>
	public int MinTask;
	public int MaxTask;
	public GameObject TaskInfo;

	/// <summary>
	/// Index of the page currently shown; RefreshPage clamps it before use.
	/// </summary>
	private int PageIndex = 0;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	private void Close()
	{
		GameManager.Instance.HUD.ToggleJournal();
	}
	
	/// <summary>
	/// Pages 0 and 1 are always open, and most others follow a single GameState flag. Ids 31 and 47
	/// open when either of two flags is set. Any id without a case is closed.
	/// </summary>
	private bool IsPageActive(int pageId)
	{
		bool isActive = false;
		
		switch (pageId)
		{
			case 0:
				isActive = true;
				break;
			case 1:
				isActive = true;
				break;
			case 2:
				isActive = GameManager.Instance.State.IsIntroductionLetterReceived;
				break;
			case 3:
				isActive = GameManager.Instance.State.IsIntroductionBraceletReceived;
				break;
			case 4:
				isActive = GameManager.Instance.State.IsIntroductionRestaurantMeetingComplete;
				break;
			case 5:
				isActive = GameManager.Instance.State.IsEllysBedroomNightstandNecklaceTaken;
				break;
			case 6:
				isActive = GameManager.Instance.State.IsHenrysOfficePosterNoteTaken;
				break;
			case 7:
				isActive = GameManager.Instance.State.IsHenrysOfficeDeskLetterTaken;
				break;
			case 8:
				isActive = GameManager.Instance.State.IsHenrysOfficeDeskMapTaken;
				break;
			case 9:
				isActive = GameManager.Instance.State.IsHenrysOfficeBookcaseCellTaken;
				break;
			case 10:
				isActive = GameManager.Instance.State.IsRestaurantPuzzleCompleted;
				break;
			case 11:
				isActive = GameManager.Instance.State.IsTrainStationPlatformVisited;
				break;
			case 12:
				isActive = GameManager.Instance.State.IsTrainStationPlatformBenchNoteTaken;
				break;
			case 13:
				isActive = GameManager.Instance.State.IsTicketBoothClockTrainTicketTaken;
				break;
			case 14:
				isActive = GameManager.Instance.State.IsTrainHallwayConductorSpokenTo;
				break;
			case 15:
				isActive = GameManager.Instance.State.IsGuardianSuiteSleepingManObserved;
				break;
			case 16:
				isActive = GameManager.Instance.State.IsGuardianSuiteSleepingManCardTaken;
				break;
			case 17:
				isActive = GameManager.Instance.State.IsGuardianSuiteSafePaperRubRevealed;
				break;
			case 18:
				isActive = GameManager.Instance.State.IsMainStreetVisited;
				break;
			case 19:
				isActive = GameManager.Instance.State.IsHotelRoomNightstandNotesRead;
				break;
			case 20:
				isActive = GameManager.Instance.State.IsHotelRoomNightstandNotesRead;
				break;
			case 21:
				isActive = GameManager.Instance.State.IsCampsiteVisited;
				break;
			case 22:
				isActive = GameManager.Instance.State.IsTentInteriorPuzzlePieceTaken;
				break;
			case 23:
				isActive = GameManager.Instance.State.MapPlacedOnCaveWall;
				break;
			case 24:
				isActive = GameManager.Instance.State.PyramidPuzzleCompleted;
				break;
			case 25:
				isActive = GameManager.Instance.State.PyramidPuzzleMirrorTaken;
				break;
			case 26:
				isActive = GameManager.Instance.State.StartedChapter4;
				break;
			case 27:
				isActive = GameManager.Instance.State.IsLowerDeckManDeparted;
				break;
			case 28:
				isActive = GameManager.Instance.State.IsPoolRoomWaterFloatingPaperTaken;
				break;
			case 29:
				isActive = GameManager.Instance.State.IsGuardianSuiteMirrorClueViewed;
				break;
			case 30:
				isActive = GameManager.Instance.State.IsHiddenCompartmentSafeOpenCellTaken;
				break;
			case 31:
				isActive = GameManager.Instance.State.IsHughMet || GameManager.Instance.State.IsHughDieGiven;
				break;
			case 32:
				isActive = GameManager.Instance.State.IsLoungeGoldenMirrorGiven;
				break;
			case 33:
				isActive = GameManager.Instance.State.StartedChapter5;
				break;
			case 34:
				isActive = GameManager.Instance.State.ScrollTaken;
				break;
			case 35:
				isActive = GameManager.Instance.State.RedCellTaken;
				break;
			case 36:
				isActive = GameManager.Instance.State.TalkedToKamalaChapter5;
				break;
			case 37:
				isActive = GameManager.Instance.State.SphinxRoomWallExamined;
				break;
			case 38:
				isActive = GameManager.Instance.State.SphinxWallPuzzleSolved;
				break;
			case 39:
				isActive = GameManager.Instance.State.SphinxWallPuzzleSolved;
				break;
			case 40:
				isActive = GameManager.Instance.State.StarMapTaken;
				break;
			case 41:
				isActive = GameManager.Instance.State.PyramidRoomProjectionDone;
				break;
			case 42:
				isActive = GameManager.Instance.State.StartedChapter6;
				break;
			case 43:
				isActive = GameManager.Instance.State.OasisEntranceJournalFlyinComplete;
				break;
			case 44:
				isActive = GameManager.Instance.State.GogglesWorn;
				break;
			case 45:
				isActive = GameManager.Instance.State.StartedChapter7;
				break;
			case 46:
				isActive = GameManager.Instance.State.IsCliffCityRevealPlayed;
				break;
			case 47:
				isActive = GameManager.Instance.State.IsCourtyardStatueEngravingRead || GameManager.Instance.State.IsCourtyardStatueVenusTaken;
				break;
			case 48:
				isActive = GameManager.Instance.State.IsDiscussionHallGodViewed;
				break;
			case 49:
				isActive = GameManager.Instance.State.IsUndergroundRoomFrontEngravingRead;
				break;
			case 50:
				isActive = GameManager.Instance.State.IsProjectionRoomAllCrystalsPlaced;
				break;
			case 51:
				isActive = GameManager.Instance.State.IsUndergroundRoomBackAhmedSpokenTo;
				break;
			case 52:
				isActive = GameManager.Instance.State.IsCenterIslandThomasGrabbingCrystalPlayed;
				break;
			case 53:
				isActive = GameManager.Instance.State.IsCenterIslandThomasGrabbingCrystalPlayed;
				break;
			case 54:
				isActive = GameManager.Instance.State.IsCenterIslandFloorCollapsed;
				break;
			case 55:
				isActive = GameManager.Instance.State.IsCaveEntranceMarkingsEngravingRead;
				break;
			case 56:
				isActive = GameManager.Instance.State.IsCaveEngravingRead;
				break;
			default:
				break;
		}
		return isActive;
	}
	
	/// <summary>
	/// Returns the task label's text minus its first four characters, the same length as the mark
	/// CheckString adds. An id above Tasks.Length yields an empty string.
	/// </summary>
	private string TaskIdToString(int id)
	{
		string label = string.Empty;
		
		if (Tasks.Length >= id)
		{
			label = Tasks[id - 1].GetComponent<UILabel>().text.Substring(4);
		}
		
		return label;
	}
	
	/// <summary>
	/// Starting one past the last page makes PageLeft's scan begin at the last page, so this lands
	/// on the highest unlocked page.
	/// </summary>
	public void GoToLastPage ()
	{
		PageIndex = Pages.Length;
		PageLeft();
	}
	
	public void RefreshPage()
	{
		string strLabels = string.Empty;
		// Clamps below at zero and above at Pages.Length.
		if (PageIndex < 0) PageIndex = 0;
		if (PageIndex > Pages.Length) PageIndex = Pages.Length;
		if (PageIndex == 0) 
		{
			// Example: with MinTask 1 and MaxTask 3, task 1 Complete, task 2 Unassigned and task 3
			// in any other state, the label becomes "[x] <task 1>\n[ ] <task 3>\n". Ids missing
			// from TaskData are skipped entirely.
			for (int pos = this.MinTask; pos <= this.MaxTask; pos++)
			{
				if (GameManager.Instance.State.TaskData.ContainsKey(pos))
				{
					if (GameManager.Instance.State.TaskData[pos] != GameState.TaskState.Unassigned)
					{
						strLabels += CheckString(TaskIdToString(pos),GameManager.Instance.State.TaskData[pos]==GameState.TaskState.Complete) + "\n";
					}
					// Rewritten after every id present in TaskData, so the label ends up holding
					// the whole accumulated list.
					TaskInfo.GetComponent<UILabel>().text = strLabels;
				}
			}
		}
		
		// Runs for every page, including page 0 after its text is built.
		Pages[PageIndex].SetActive(true);
	}
	
	/// <summary>
	/// Adds a four-character prefix: "[x] " when checked, "[ ] " otherwise.
	/// </summary>
	private string CheckString(string label, bool isChecked)
	{
		string outStr = string.Empty;
		if (isChecked)
		{
			outStr = "[x] " + label;
		}
		else
		{
			outStr = "[ ] " + label;
		}
		return outStr;
	}
	
	/// <summary>
	/// Swaps the label's first three characters for the checked or unchecked box and keeps the rest
	/// of the text.
	/// </summary>
	private void SetCheckString(UILabel label, bool isChecked)
	{
		string outStr = label.text.Substring(3);
		if (isChecked)
		{
			outStr = "[x]" + outStr;
		}
		else
		{
			outStr = "[ ]" + outStr;
		}
		label.text = outStr;
	}
	
	/// <summary>
	/// Turns every unchecked box in the label into a checked one and leaves checked boxes alone.
	/// </summary>
	private void SetCheckString(UILabel label)
	{
		string outStr = label.text;
		outStr = outStr.Replace("[ ]","[x]");
		label.text = outStr;
	}
	
	/// <summary>
	/// Scans upward from the next id to the first unlocked page. If none is found, both the index
	/// and the shown page stay as they are.
	/// </summary>
	public void PageRight()
	{
		for (int i = PageIndex+1; i < Pages.Length; i++)
		{
			if (IsPageActive(i))
			{
				// Skips the hide when the index sits at Pages.Length, as GoToLastPage leaves it.
				if (PageIndex >= 0 && PageIndex < Pages.Length)
				{
					Pages[PageIndex].SetActive(false);
				}
				PageIndex = i;
				RefreshPage();
				break;
			}
		}
	}
	
	public void PageLeft()
	{
		// Same search as PageRight, going down. Since pages 0 and 1 are always unlocked, any
		// starting index above zero finds a page.
		for (int i = PageIndex-1; i >= 0; i--)
		{
			if (IsPageActive(i))
			{
				if (PageIndex >= 0 && PageIndex < Pages.Length)
				{
					Pages[PageIndex].SetActive(false);
				}
				PageIndex = i;
				RefreshPage();
				break;
			}
		}
	}
	
	/// <summary>
	/// Jumps straight to the task page regardless of unlock state, hiding the current page first.
	/// </summary>
	public void ShowTaskList ()
	{
		Debug.Log ("JournalPanelController: ShowTaskList");
		Pages[PageIndex].SetActive(false);
		PageIndex = 0;
		RefreshPage();
	}
}
