/*
 * Runs a puzzle where the player draws a five-joint, eight-segment figure without lifting. Each
 * click on a joint either picks the starting joint or, when an unused segment joins the current
 * joint to the clicked one, fills that segment and makes the clicked joint current. Visited joint
 * IDs are recorded in puzzleStageValues while a bracelet preview follows the path. Once the
 * current joint has no unused segment left, PuzzleComplete compares the record with the stored
 * shapes, updates the shared game state, gives the bracelet back if needed and closes the embedded
 * panel. ResetPuzzle clears the attempt at the end of Start and after each failure.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;

public class HenrysOfficeDeskPuzzleLeftSceneController : MonoBehaviour
{
	public GameObject Segment1to2;
	public GameObject Segment1to5;
	public GameObject Segment2to3;
	public GameObject Segment2to4;
	public GameObject Segment2to5;
	public GameObject Segment3to4;
	public GameObject Segment3to5;
	public GameObject Segment4to5;
	public GameObject Bracelet;
	
	/// <summary>
	/// Each accepted shape is the list of nine joint IDs visited while drawing all eight segments
	/// once. Every list starts and ends at joints 3 and 4, the only joints with three segments each
	/// (joint 1 has two, joints 2 and 5 have four), as any path that uses every segment exactly
	/// once must. Each Reverse array is its partner with joint 2 swapped for 5 and 3 for 4. That
	/// swap maps the segment set onto itself, so the mirrored drawing counts as the same shape.
	/// </summary>
	private int[] puzzleSolutionHouse = {4, 5, 1, 2, 5, 3, 2, 4, 3};
	private int[] puzzleSolutionHouseReverse = {3, 2, 1, 5, 2, 4, 5, 3, 4};
	private int[] puzzleSolutionZ = {3, 2, 4, 5, 2, 1, 5, 3, 4};
	private int[] puzzleSolutionZReverse = {4, 5, 3, 2, 5, 1, 2, 4, 3};
	private int[] puzzleSolutionX = {3, 5, 4, 2, 5, 1, 2, 3, 4};
	private int[] puzzleSolutionXReverse = {4, 2, 3, 5, 2, 1, 5, 4, 3};
	private int[] puzzleSolutionCrossHouse = {3, 5, 1, 2, 5, 4, 2, 3, 4};
	private int[] puzzleSolutionCrossHouseReverse = {4, 2, 1, 5, 2, 3, 5, 4, 3};
	/// <summary>
	/// Joint IDs visited in the current attempt, written at index puzzleStage. It is compared only
	/// once all nine entries have been written, so ResetPuzzle does not need to clear it.
	/// SkipPuzzle points it at one of the solution arrays itself.
	/// </summary>
	private int[] puzzleStageValues = new int[9];
	/// <summary>
	/// Number of joints recorded so far: after n segments are drawn it is n + 1, so 9 means all
	/// eight segments are used.
	/// </summary>
	private int puzzleStage;
	
	/// <summary>
	/// ID of the current joint that the next segment must start from, or 0 while no joint has been
	/// picked.
	/// </summary>
	private int start;
	/// <summary>
	/// Segments touching each joint. Each Segment object sits in the lists of both its joints, so
	/// marking it set through one list also removes it from what the other list offers.
	/// </summary>
	private List<Segment> joint1 = new List<Segment>();
	private List<Segment> joint2 = new List<Segment>();
	private List<Segment> joint3 = new List<Segment>();
	private List<Segment> joint4 = new List<Segment>();
	private List<Segment> joint5 = new List<Segment>();
	/// <summary>
	/// Copied from the saved active flag in Start, before ResetPuzzle clears that flag, so Navigate
	/// can restart an attempt that was in progress.
	/// </summary>
	private bool addBracelet;
	
	private enum SegmentType
    {
		Empty,
		Normal,
		Tick4,
		Tick8
	}
	
	/// <summary>
	/// One segment of the figure: its two joint IDs and the three sprite objects it can be drawn
	/// with. IsSet marks it as already used in this attempt.
	/// </summary>
	private class Segment
	{
		int[] joints = new int[2];
		
		public Segment()
		{
		}
		
		public Segment(int[] joints, GameObject normal, GameObject tick4, GameObject tick8)
		{
			this.Joints = joints;
			this.Normal = normal;
			this.Tick4 = tick4;
			this.Tick8 = tick8;
			this.Type = SegmentType.Empty;
			this.IsSet = false;
		}
		
		public bool IsSet
		{
			get;
			set;
		}

		public SegmentType Type
		{
			get;
			set;
		}
		
		public int[] Joints
		{
			get
			{
				return this.joints;
			}
			set
			{
				this.joints = value;
			}
		}
		
		public GameObject Normal
		{
			get;
			set;
		}
		
		public GameObject Tick4
		{
			get;
			set;
		}
		
		public GameObject Tick8
		{
			get;
			set;
		}
		
	}
	
	private class Joint
	{
		public List<Segment> Segements = new List<Segment>();
	}
	
	// Use this for initialization
	private void Start ()
	{
		// Each segment object needs children named 0Ticks, 4Ticks and 8Ticks; if one is missing,
		// reading .gameObject from the null result throws here.
		Segment segment1to2 = new Segment(new int[]{1, 2}, this.Segment1to2.transform.FindChild("0Ticks").gameObject, this.Segment1to2.transform.FindChild("4Ticks").gameObject, this.Segment1to2.transform.FindChild("8Ticks").gameObject);
		Segment segment1to5 = new Segment(new int[]{1, 5}, this.Segment1to5.transform.FindChild("0Ticks").gameObject, this.Segment1to5.transform.FindChild("4Ticks").gameObject, this.Segment1to5.transform.FindChild("8Ticks").gameObject);
		Segment segment2to3 = new Segment(new int[]{2, 3}, this.Segment2to3.transform.FindChild("0Ticks").gameObject, this.Segment2to3.transform.FindChild("4Ticks").gameObject, this.Segment2to3.transform.FindChild("8Ticks").gameObject);
		Segment segment2to4 = new Segment(new int[]{2, 4}, this.Segment2to4.transform.FindChild("0Ticks").gameObject, this.Segment2to4.transform.FindChild("4Ticks").gameObject, this.Segment2to4.transform.FindChild("8Ticks").gameObject);
		Segment segment2to5 = new Segment(new int[]{2, 5}, this.Segment2to5.transform.FindChild("0Ticks").gameObject, this.Segment2to5.transform.FindChild("4Ticks").gameObject, this.Segment2to5.transform.FindChild("8Ticks").gameObject);
		Segment segment3to4 = new Segment(new int[]{3, 4}, this.Segment3to4.transform.FindChild("0Ticks").gameObject, this.Segment3to4.transform.FindChild("4Ticks").gameObject, this.Segment3to4.transform.FindChild("8Ticks").gameObject);
		Segment segment3to5 = new Segment(new int[]{3, 5}, this.Segment3to5.transform.FindChild("0Ticks").gameObject, this.Segment3to5.transform.FindChild("4Ticks").gameObject, this.Segment3to5.transform.FindChild("8Ticks").gameObject);
		Segment segment4to5 = new Segment(new int[]{4, 5}, this.Segment4to5.transform.FindChild("0Ticks").gameObject, this.Segment4to5.transform.FindChild("4Ticks").gameObject, this.Segment4to5.transform.FindChild("8Ticks").gameObject);
		
		// Joint 1 gets two segments, joints 3 and 4 three, and joints 2 and 5 four; only eight
		// Segment objects exist, shared between these lists.
		this.joint1.Add(segment1to2);
		this.joint1.Add(segment1to5);
		
		this.joint2.Add(segment1to2);
		this.joint2.Add(segment2to3);
		this.joint2.Add(segment2to4);
		this.joint2.Add(segment2to5);
		
		this.joint3.Add(segment2to3);
		this.joint3.Add(segment3to4);
		this.joint3.Add(segment3to5);
		
		this.joint4.Add(segment2to4);
		this.joint4.Add(segment3to4);
		this.joint4.Add(segment4to5);
		
		this.joint5.Add(segment1to5);
		this.joint5.Add(segment2to5);
		this.joint5.Add(segment3to5);
		this.joint5.Add(segment4to5);
		
		this.addBracelet = GameManager.Instance.State.IsHenrysOfficeDeskPuzzleLeftActive;
		
		ResetPuzzle();
	}
	
	// Update is called once per frame
	private void Update ()
	{
	}
	
	/// <summary>
	/// If an attempt was active at Start, this shows and resets the bracelet preview and marks the
	/// puzzle active again. It then picks joint 4 as the start through the normal click path,
	/// lighting that joint only if the click was accepted.
	/// </summary>
	private void Navigate()
	{
		if(this.addBracelet)
		{
			this.Bracelet.SetActive(true);
			this.Bracelet.GetComponent<HenrysOfficeDeskPuzzleLeftUnusedBraceletController>().Reset();
			GameManager.Instance.State.IsHenrysOfficeDeskPuzzleLeftActive = true;
			
			HenrysOfficeDeskPuzzleLeftJointController joint = this.gameObject.transform.parent.FindChild("Joint4").GetComponent<HenrysOfficeDeskPuzzleLeftJointController>();
			
			joint.IsSet = this.JointClicked(joint.gameObject);
			
			if(joint.IsSet)
			{
				joint.GetComponent<tk2dSprite>().color = Color.white;
			}
			
			addBracelet = false;
		}
	}
	
	/// <summary>
	/// Closes the embedded panel whenever the bracelet comes into the inventory.
	/// </summary>
	private void ItemAdded(HUDController.InventoryItem item)
	{
		if(item == HUDController.InventoryItem.Bracelet )
		{
			this.gameObject.transform.parent.FindChild("EmbedPanel").GetComponent<EmbedScenePanelController>().CloseEmbed();
		}
	}
	/// <summary>
	/// Clicks on the board itself only produce dialog: a hint with the bracelet selected, a refusal
	/// that hands back any other item, or a reminder while the puzzle is neither active nor
	/// complete.
	/// </summary>
	private void OnMouseUpAsButton()
	{
		if(GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.Bracelet)
		{
			GameManager.Instance.HUD.QueueDialog("I wonder if this bracelet can be used on this, somehow.");
		}
		else if(GameManager.Instance.HUD.SelectedItem != HUDController.InventoryItem.None)
		{
			GameManager.Instance.HUD.QueueDialog("I don't think I can use that on this.");
			GameManager.Instance.HUD.ReturnSelectedItem();
		}
		else if (GameManager.Instance.State.IsHenrysOfficeDeskPuzzleLeftActive == false && GameManager.Instance.State.IsHenrysOfficeDeskPuzzleLeftComplete == false)
		{
			GameManager.Instance.HUD.QueueDialog("I remember these markings. There is something that fits here.");
		}
	}
	
	/// <summary>
	/// Fills in the first shape not yet used, in the order House, Z, X, CrossHouse, and sets the
	/// stage count to nine so PuzzleComplete treats it as a full drawing. Passing true keeps
	/// PuzzlesCompleted unchanged. If House, Z and X are all used, CrossHouse is picked whether or
	/// not it was used before; if it was, PuzzleComplete takes its failure branch.
	/// </summary>
	public void SkipPuzzle()
	{
		if (!GameManager.Instance.State.IsHenrysOfficeDeskPuzzleHouseSolutionUsed)
		{
			puzzleStageValues = puzzleSolutionHouse;
		}
		else if (!GameManager.Instance.State.IsHenrysOfficeDeskPuzzleZSolutionUsed)
		{
			puzzleStageValues = puzzleSolutionZ;
		}
		else if (!GameManager.Instance.State.IsHenrysOfficeDeskPuzzleXSolutionUsed)
		{
			puzzleStageValues = puzzleSolutionX;
		}
		else
		{
			puzzleStageValues = puzzleSolutionCrossHouse;
		}
		puzzleStage = puzzleStageValues.Length;
		
		this.PuzzleComplete(true);
	}
	
	private void HiddenObjectsFound()
	{
	}
	
	/// <summary>
	/// Returns true when the click was accepted and the puzzle goes on. With a current joint, the
	/// clicked joint must be reachable over an unused segment; that segment is filled and the
	/// clicked joint becomes current. Without a current joint, the clicked joint is simply taken as
	/// the start. False means either a refused move or that SelectStartJoint has just ended the
	/// attempt.
	/// </summary>
	public bool JointClicked(GameObject joint)
	{
		Debug.Log("HenrysOfficeDeskPuzzleLeftSceneController: JointClicked: " + joint.name);
		bool result = false;
		
		if(start > 0)
		{
			result = this.SelectEndJoint(joint.GetComponent<HenrysOfficeDeskPuzzleLeftJointController>().JointID);
			if(result)
			{
				GameManager.Instance.HUD.SoundEffects.Play("HenrysOfficeDeskPuzzle_PlaceLink");
				// The end joint of the segment just drawn becomes the start of the next one;
				// puzzleStage has not advanced yet, so the bracelet gets the same stage twice.
				result = this.SelectStartJoint(joint.GetComponent<HenrysOfficeDeskPuzzleLeftJointController>().JointID);
			}
		}
		else
		{
			GameManager.Instance.HUD.SoundEffects.Play("HenrysOfficeDeskPuzzle_PlaceLink");
			result = this.SelectStartJoint(joint.GetComponent<HenrysOfficeDeskPuzzleLeftJointController>().JointID);
		}
		
		return result;
	}
	
	/// <summary>
	/// Maps a joint ID from 1 to 5 to its segment list. Any other ID, including 0 while no start is
	/// set, gives null, which is why callers use it only once start or the clicked joint is a real
	/// ID.
	/// </summary>
	private List<Segment> IntToJoint(int j)
	{
		switch(j)
		{
			case 1:
				return joint1;
			case 2:
				return joint2;
			case 3:
				return joint3;
			case 4:
				return joint4;
			case 5:
				return joint5;
			default:
				return null;
		}
	}
	
	/// <summary>
	/// Before a start is picked, every hovered joint shows green. After that it shows green or red
	/// depending on whether an unused segment links it to the current joint.
	/// </summary>
	public void JointMouseOver(GameObject joint)
	{
		if(start > 0)
		{
			if(this.IsEndJointAllowed(joint.GetComponent<HenrysOfficeDeskPuzzleLeftJointController>().JointID))
			{
				joint.GetComponent<tk2dSprite>().color = Color.green;
			}
			else
			{
				joint.GetComponent<tk2dSprite>().color = Color.red;
			}
		}
		else
		{
			joint.GetComponent<tk2dSprite>().color = Color.green;
		}
	}
	
	/// <summary>
	/// Makes the joint current, records it in the next stage slot and moves the bracelet preview
	/// there. Unused segments are counted after the segment just drawn was marked, so zero means
	/// the path is stuck or finished and the attempt is judged now. For example, after eight
	/// segments puzzleStage reaches 9 and every count is zero, so PuzzleComplete sees a full
	/// drawing.
	/// </summary>
	private bool SelectStartJoint(int startJoint)
	{
		bool result = true;
		List<Segment> segments = IntToJoint(startJoint);
		this.start = startJoint;
		
		int remainingSegments = segments.Where (j => j.IsSet == false).Count();
		
		// Index 8 is written only after the eighth segment, when no unused segment is left
		// anywhere, so this same call then ends the attempt.
		puzzleStageValues[puzzleStage] = start;
		Bracelet.GetComponent<HenrysOfficeDeskPuzzleLeftUnusedBraceletController>().UpdateSegments(puzzleStage, startJoint);
		puzzleStage ++;
			
		if (remainingSegments == 0)
		{
			result = false;
			PuzzleComplete(false);
		}
		
		return result;
	}
	
	private bool IsEndJointAllowed(int endJoint)
	{
		bool result = false;
		
		List<Segment> segments = IntToJoint(this.start);
		var notSetSegments = segments.Where (j => j.IsSet == false);
		
		foreach(var segment in notSetSegments)
		{
			// The two joints of a segment always differ, so Single returns the one that is not the
			// current joint.
			int singleJoint = segment.Joints.Single(j => j != this.start);
			if(singleJoint == endJoint)
			{
				result = true;
				break;
			}
		}
		return result;
	}
	
	private bool SelectEndJoint(int endJoint)
	{
		Debug.Log("HenrysOfficeDeskPuzzleLeftSceneController: SelectEndJoint: " + endJoint + " stage: " + puzzleStage);
		
		bool result = IsEndJointAllowed(endJoint);
		
		if(result)
		{
			List<Segment> segments = IntToJoint(endJoint);
			// Exactly one segment joins any two joints, so Single finds the one between the
			// current joint and the end joint. That object is shared with the current joint's
			// list, which is how IsEndJointAllowed stops offering it.
			Segment thisSegment = segments.Single(s => s.Joints.Contains(this.start));
			thisSegment.IsSet = true;
			
			// Here puzzleStage equals the number of the segment being drawn. The 4th segment uses
			// the 4Ticks sprite and the 8th (the last) uses 8Ticks. Example: after the start click
			// the stage is 1, so the first segment drawn is number 1.
			if(puzzleStage == 4)
			{
				thisSegment.Tick4.GetComponent<tk2dSprite>().color = Color.white;
			}
			else if(puzzleStage == 8)
			{
				thisSegment.Tick8.GetComponent<tk2dSprite>().color = Color.white;
			}
			else
			{
				thisSegment.Normal.GetComponent<tk2dSprite>().color = Color.white;
			}
			
			Bracelet.GetComponent<HenrysOfficeDeskPuzzleLeftUnusedBraceletController>().UpdateSegments(puzzleStage, endJoint);
		}
			
		return result;
	}
	
	/// <summary>
	/// Judges the attempt. A full nine-joint record that matches a shape or its mirror, not used
	/// before, unlocks the left side. Anything else, including a repeated shape or a stuck path,
	/// queues the failure line and resets. In every case the active flag is cleared, the bracelet
	/// returns to the inventory unless both desk sides are now complete, and the panel closes.
	/// </summary>
	private void PuzzleComplete(bool bSkipped)
	{
		bool newSolution = false;
		
		GameManager.Instance.State.IsHenrysOfficeDeskPuzzleLeftActive = false;
		
		// Winner
		if(puzzleStage == puzzleStageValues.Length)
		{
			if(puzzleStageValues.SequenceEqual(puzzleSolutionHouse) || puzzleStageValues.SequenceEqual(puzzleSolutionHouseReverse))
			{
				if (!GameManager.Instance.State.IsHenrysOfficeDeskPuzzleHouseSolutionUsed)
				{
					GameManager.Instance.State.IsHenrysOfficeDeskPuzzleHouseSolutionUsed = true;
					newSolution = true;
				}
			}
			else if(puzzleStageValues.SequenceEqual(puzzleSolutionZ) || puzzleStageValues.SequenceEqual(puzzleSolutionZReverse))
			{
				if (!GameManager.Instance.State.IsHenrysOfficeDeskPuzzleZSolutionUsed)
				{
					GameManager.Instance.State.IsHenrysOfficeDeskPuzzleZSolutionUsed = true;
					newSolution = true;
				}
			}
			else if(puzzleStageValues.SequenceEqual(puzzleSolutionX) || puzzleStageValues.SequenceEqual(puzzleSolutionXReverse))
			{
				if (!GameManager.Instance.State.IsHenrysOfficeDeskPuzzleXSolutionUsed)
				{
					GameManager.Instance.State.IsHenrysOfficeDeskPuzzleXSolutionUsed = true;
					newSolution = true;
				}
			}
			else if(puzzleStageValues.SequenceEqual(puzzleSolutionCrossHouse) || puzzleStageValues.SequenceEqual(puzzleSolutionCrossHouseReverse))
			{
				if (!GameManager.Instance.State.IsHenrysOfficeDeskPuzzleCrossHouseSolutionUsed)
				{
					GameManager.Instance.State.IsHenrysOfficeDeskPuzzleCrossHouseSolutionUsed = true;
					newSolution = true;
				}
			}
			
			if(newSolution)
			{
				GameManager.Instance.HUD.HidePuzzleInstructions();
				
				GameManager.Instance.HUD.SoundEffects.Play("HenrysOfficeDeskPuzzle_Unlock");
				
				GameManager.Instance.HUD.SoundEffects.PlayUISound("MiniGameComplete");
				
				if(!GameManager.Instance.State.IsHenrysOfficeDeskPuzzleRightComplete)
				{
					GameManager.Instance.HUD.QueueDialog("I think that caused something to click!");
				}
				
				// ResetPuzzle is not called on success, so the drawn segments stay lit.
				this.Bracelet.SetActive(false);
				GameManager.Instance.State.IsHenrysOfficeDeskPuzzleLeftComplete = true;
				
				if(!bSkipped)
				{
					GameManager.Instance.State.PuzzlesCompleted++;
				}
			}
			else
			{
				GameManager.Instance.HUD.QueueDialog("That didn't seem to do anything.");
				Debug.Log("Failure!");
				this.ResetPuzzle();
			}
		}
		// Loser
		else
		{
			GameManager.Instance.HUD.QueueDialog("That didn't seem to do anything.");
			Debug.Log("Failure!");
			this.ResetPuzzle();
		}
		
		// add bracelet back to the inventory (it has been used)
		if(!GameManager.Instance.State.IsHenrysOfficeDeskPuzzleLeftComplete || !GameManager.Instance.State.IsHenrysOfficeDeskPuzzleRightComplete)
		{
			GameManager.Instance.HUD.AddItemToInventoryNoDialog(global::HUDController.InventoryItem.Bracelet);
		}
		
		this.gameObject.transform.parent.FindChild("EmbedPanel").GetComponent<EmbedScenePanelController>().CloseEmbed();
		
	}
	
	/// <summary>
	/// Sets the counters back to 0, makes the five joint sprites and every segment sprite
	/// transparent, marks all segments unused and hides the bracelet preview. Each segment sits in
	/// two lists, so it is simply cleared twice. The active flag is cleared as well, so resuming
	/// needs it set again, as Navigate does.
	/// </summary>
	private void ResetPuzzle()
	{
		GameManager.Instance.State.IsHenrysOfficeDeskPuzzleLeftActive = false;
		
		puzzleStage = 0;
		start = 0;
		
		this.gameObject.transform.parent.FindChild("Joint1").gameObject.GetComponent<HenrysOfficeDeskPuzzleLeftJointController>().IsSet = false;
		this.gameObject.transform.parent.FindChild("Joint1").gameObject.GetComponent<tk2dSprite>().color = Color.clear;
		this.gameObject.transform.parent.FindChild("Joint2").gameObject.GetComponent<HenrysOfficeDeskPuzzleLeftJointController>().IsSet = false;
		this.gameObject.transform.parent.FindChild("Joint2").gameObject.GetComponent<tk2dSprite>().color = Color.clear;
		this.gameObject.transform.parent.FindChild("Joint3").gameObject.GetComponent<HenrysOfficeDeskPuzzleLeftJointController>().IsSet = false;
		this.gameObject.transform.parent.FindChild("Joint3").gameObject.GetComponent<tk2dSprite>().color = Color.clear;
		this.gameObject.transform.parent.FindChild("Joint4").gameObject.GetComponent<HenrysOfficeDeskPuzzleLeftJointController>().IsSet = false;
		this.gameObject.transform.parent.FindChild("Joint4").gameObject.GetComponent<tk2dSprite>().color = Color.clear;
		this.gameObject.transform.parent.FindChild("Joint5").gameObject.GetComponent<HenrysOfficeDeskPuzzleLeftJointController>().IsSet = false;
		this.gameObject.transform.parent.FindChild("Joint5").gameObject.GetComponent<tk2dSprite>().color = Color.clear;
		
		foreach (Segment segment in joint1)
		{
			segment.Normal.GetComponent<tk2dSprite>().color = Color.clear;
			segment.Tick4.GetComponent<tk2dSprite>().color = Color.clear;
			segment.Tick8.GetComponent<tk2dSprite>().color = Color.clear;
			segment.IsSet = false;
		}
	
		foreach (Segment segment in joint2)
		{
			segment.Normal.GetComponent<tk2dSprite>().color = Color.clear;
			segment.Tick4.GetComponent<tk2dSprite>().color = Color.clear;
			segment.Tick8.GetComponent<tk2dSprite>().color = Color.clear;
			segment.IsSet = false;
		}
		foreach (Segment segment in joint3)
		{
			segment.Normal.GetComponent<tk2dSprite>().color = Color.clear;
			segment.Tick4.GetComponent<tk2dSprite>().color = Color.clear;
			segment.Tick8.GetComponent<tk2dSprite>().color = Color.clear;
			segment.IsSet = false;
		}
		foreach (Segment segment in joint4)
		{
			segment.Normal.GetComponent<tk2dSprite>().color = Color.clear;
			segment.Tick4.GetComponent<tk2dSprite>().color = Color.clear;
			segment.Tick8.GetComponent<tk2dSprite>().color = Color.clear;
			segment.IsSet = false;
		}
		foreach (Segment segment in joint5)
		{
			segment.Normal.GetComponent<tk2dSprite>().color = Color.clear;
			segment.Tick4.GetComponent<tk2dSprite>().color = Color.clear;
			segment.Tick8.GetComponent<tk2dSprite>().color = Color.clear;
			segment.IsSet = false;
		}
		
		Bracelet.SetActive(false);
	}
}
