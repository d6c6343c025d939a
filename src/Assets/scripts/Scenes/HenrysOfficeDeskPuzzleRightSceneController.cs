/*
 * Runs a figure-drawing puzzle on five joints linked by eight segments: the player clicks joints
 * in turn, and after the first click each move must follow a not-yet-drawn segment from the
 * current joint. Start wires each segment into the lists of both its joints. JointClicked then
 * drives SelectEndJoint and SelectStartJoint, which share the start and puzzleStage fields, record
 * visited joint ids in puzzleStageValues, light segment sprites and update the bracelet. When the
 * current joint has no undrawn segment left, PuzzleComplete compares the recorded ids with eight
 * accepted orders, and ResetPuzzle clears the board after a failure.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class HenrysOfficeDeskPuzzleRightSceneController : MonoBehaviour
{
    private enum SegmentType
    {
        Empty,
        Normal,
        Tick4,
        Tick8
    }
    /// <summary>
    /// One undirected link between two joint ids, holding its plain, four-tick and eight-tick
    /// sprites, with IsSet marking it as drawn in the current attempt. The same instance sits in
    /// both endpoints' lists, so drawing it from either side is seen from the other.
    /// </summary>
    private class Segment
    {
        private int[] joints = new int[2];
        public Segment()
        {

        }
        public Segment(int[] joints, GameObject normal, GameObject tick4, GameObject tick8)
        {
            Joints = joints;
            Normal = normal;
            Tick4 = tick4;
            Tick8 = tick8;
            Type = SegmentType.Empty;
            IsSet = false;
        }
        public bool IsSet { get; set; }
        public SegmentType Type { get; set; }
        public int[] Joints { get { return joints; } set { joints = value; } }
        public GameObject Normal { get; set; }
        public GameObject Tick4 { get; set; }
        public GameObject Tick8 { get; set; }
    }
    private class Joint
    {
        public Joint()
        {

        }
        public List<Segment> Segements = new List<Segment>();
    }

    /// <summary>
    /// Start looks up children named 0Ticks, 4Ticks and 8Ticks under each of these segment objects,
    /// so each must have all three.
    /// </summary>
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
    /// Accepted joint orders, nine ids for eight segments drawn once each. Every order starts and
    /// ends at joints 3 and 4, which have three segments each while the others have an even count,
    /// as a path using every segment once requires. Each Reverse array is its partner with ids 2
    /// and 5 swapped and 3 and 4 swapped, a mapping that carries every segment onto a segment, so
    /// it is the same shape started from the other end.
    /// </summary>
    private int[] puzzleSolutionHouse = { 3,2,1,5,2,4,5,3,4 };
    private int[] puzzleSolutionHouseReverse = { 4, 5, 1, 2, 5, 3, 2, 4, 3 };
    private int[] puzzleSolutionZ = { 3, 2, 4, 5, 2, 1, 5, 3, 4 };
    private int[] puzzleSolutionZReverse = { 4, 5, 3, 2, 5, 1, 2, 4, 3 };
    private int[] puzzleSolutionX = { 3, 5, 4, 2, 5, 1, 2, 3, 4 };
    private int[] puzzleSolutionXReverse = { 4, 2, 3, 5, 2, 1, 5, 4, 3 };
    private int[] puzzleSolutionCrossHouse = { 3, 5, 1, 2, 5, 4, 2, 3, 4 };
    private int[] puzzleSolutionCrossHouseReverse = { 4, 2, 1, 5, 2, 3, 5, 4, 3 };

    /// <summary>
    /// Number of joint ids recorded so far. It indexes puzzleStageValues, and once a start exists
    /// it is one more than the number of drawn segments.
    /// </summary>
    private int puzzleStage = 0;
    /// <summary>
    /// Visited joint ids in click order; nine slots hold the start plus one id for each of the
    /// eight segments.
    /// </summary>
    private int[] puzzleStageValues = new int[9];
    /// <summary>
    /// Current joint id, where 0 means no start has been chosen, which JointClicked and
    /// JointMouseOver treat as the first click.
    /// </summary>
    private int start = 0;

    /// <summary>
    /// Segments touching each joint, filled by Start; IntToJoint maps ids 1 to 5 onto these lists.
    /// </summary>
    private List<Segment> joint1 = new List<Segment>();
    private List<Segment> joint2 = new List<Segment>();
    private List<Segment> joint3 = new List<Segment>();
    private List<Segment> joint4 = new List<Segment>();
    private List<Segment> joint5 = new List<Segment>();

    /// <summary>
    /// Copied from the saved active flag in Start before ResetPuzzle clears it, so Navigate can
    /// restore the bracelet a single time.
    /// </summary>
    private bool addBracelet = false;

    /// <summary>
    /// Builds the eight segments and adds each one to both endpoint lists, giving joints 1 to 5
    /// degrees of 2, 4, 3, 3 and 4.
    /// </summary>
    void Start()
    {
        Segment seg1to2 = new Segment(new int[] { 1, 2 }, Segment1to2.transform.FindChild("0Ticks").gameObject, Segment1to2.transform.FindChild("4Ticks").gameObject, Segment1to2.transform.FindChild("8Ticks").gameObject);
        Segment seg1to5 = new Segment(new int[] { 1, 5 }, Segment1to5.transform.FindChild("0Ticks").gameObject, Segment1to5.transform.FindChild("4Ticks").gameObject, Segment1to5.transform.FindChild("8Ticks").gameObject);
        Segment seg2to3 = new Segment(new int[] { 2, 3 }, Segment2to3.transform.FindChild("0Ticks").gameObject, Segment2to3.transform.FindChild("4Ticks").gameObject, Segment2to3.transform.FindChild("8Ticks").gameObject);
        Segment seg2to4 = new Segment(new int[] { 2, 4 }, Segment2to4.transform.FindChild("0Ticks").gameObject, Segment2to4.transform.FindChild("4Ticks").gameObject, Segment2to4.transform.FindChild("8Ticks").gameObject);
        Segment seg2to5 = new Segment(new int[] { 2, 5 }, Segment2to5.transform.FindChild("0Ticks").gameObject, Segment2to5.transform.FindChild("4Ticks").gameObject, Segment2to5.transform.FindChild("8Ticks").gameObject);
        Segment seg3to4 = new Segment(new int[] { 3, 4 }, Segment3to4.transform.FindChild("0Ticks").gameObject, Segment3to4.transform.FindChild("4Ticks").gameObject, Segment3to4.transform.FindChild("8Ticks").gameObject);
        Segment seg3to5 = new Segment(new int[] { 3, 5 }, Segment3to5.transform.FindChild("0Ticks").gameObject, Segment3to5.transform.FindChild("4Ticks").gameObject, Segment3to5.transform.FindChild("8Ticks").gameObject);
        Segment seg4to5 = new Segment(new int[] { 4, 5 }, Segment4to5.transform.FindChild("0Ticks").gameObject, Segment4to5.transform.FindChild("4Ticks").gameObject, Segment4to5.transform.FindChild("8Ticks").gameObject);

        joint1.Add(seg1to2);
        joint1.Add(seg1to5);

        joint2.Add(seg1to2);
        joint2.Add(seg2to3);
        joint2.Add(seg2to4);
        joint2.Add(seg2to5);

        joint3.Add(seg2to3);
        joint3.Add(seg3to4);
        joint3.Add(seg3to5);

        joint4.Add(seg2to4);
        joint4.Add(seg3to4);
        joint4.Add(seg4to5);

        joint5.Add(seg1to5);
        joint5.Add(seg2to5);
        joint5.Add(seg3to5);
        joint5.Add(seg4to5);

        addBracelet = GameManager.Instance.State.IsHenrysOfficeDeskPuzzleRightActive;
        // ResetPuzzle must run after the flag is read, because it sets the flag to false.
        ResetPuzzle();
    }
    void Update()
    {
    
    }

    /// <summary>
    /// When the puzzle was active on load, shows a fresh bracelet and marks the puzzle active
    /// again. It then replays a click on Joint4, which makes joint 4 the start because start is 0
    /// after ResetPuzzle, and the joint turns white if the click is accepted. addBracelet is
    /// cleared afterwards so this happens once.
    /// </summary>
    void Navigate()
    {
        if (addBracelet)
        {
            Bracelet.SetActive(true);
            Bracelet.GetComponent<HenrysOfficeDeskPuzzleRightUnusedBraceletController>().Reset();
            GameManager.Instance.State.IsHenrysOfficeDeskPuzzleRightActive = true;
            HenrysOfficeDeskPuzzleRightJointController Joint = transform.parent.FindChild("Joint4").GetComponent<HenrysOfficeDeskPuzzleRightJointController>();
            Joint.IsSet = JointClicked(Joint.gameObject);
            if (Joint.IsSet)
            {
                Joint.GetComponent<tk2dSprite>().color = Color.white;
            }
            addBracelet = false;
        }
    }
    /// <summary>
    /// Closes the embedded panel whenever the bracelet returns to the inventory, as it does at the
    /// end of PuzzleComplete.
    /// </summary>
    void ItemAdded(HUDController.InventoryItem item)
    {
        if (item == HUDController.InventoryItem.Bracelet)
        {
            transform.parent.FindChild("EmbedPanel").GetComponent<EmbedScenePanelController>().CloseEmbed();
        }
    }

    /// <summary>
    /// Shows hint dialog for clicks on the puzzle itself. Any selected item other than the bracelet
    /// is handed back, and with nothing selected the hint appears only while the puzzle is neither
    /// active nor complete.
    /// </summary>
    void OnMouseUpAsButton()
    {
        if (GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.Bracelet)
        {
            GameManager.Instance.HUD.QueueDialog("I wonder if this bracelet can be used on this, somehow.");
        }
        else if (GameManager.Instance.HUD.SelectedItem != HUDController.InventoryItem.None)
        {
            GameManager.Instance.HUD.QueueDialog("I don't think I can use that on this.");
            GameManager.Instance.HUD.ReturnSelectedItem();
        }
        else if (!GameManager.Instance.State.IsHenrysOfficeDeskPuzzleRightActive && !GameManager.Instance.State.IsHenrysOfficeDeskPuzzleRightComplete)
        {
            GameManager.Instance.HUD.QueueDialog("I remember these markings. There is something that fits here.");
        }
    }

    void HiddenObjectsFound()
    {

    }

    /// <summary>
    /// With a start joint chosen, the click must reach the clicked joint over an undrawn segment,
    /// which then becomes the new start; otherwise the click just sets the start. It returns false
    /// for a refused move and also when the move ends the attempt. Example: with start 3, clicking
    /// 2 draws 3–2 and records 2; clicking 1 then draws 2–1, but a following click on 4 is refused
    /// without sound because no segment joins 1 and 4.
    /// </summary>
    public bool JointClicked(GameObject joint)
    {
        Debug.Log("HenrysOfficeDeskPuzzleRightSceneController: JointClicked: " + joint.name);
        bool bValid = false;
        if (start > 0)
        {
            bValid = SelectEndJoint(joint.GetComponent<HenrysOfficeDeskPuzzleRightJointController>().JointID);
            if (bValid)
            {
                GameManager.Instance.HUD.SoundEffects.Play("HenrysOfficeDeskPuzzle_PlaceLink");
                bValid = SelectStartJoint(joint.GetComponent<HenrysOfficeDeskPuzzleRightJointController>().JointID);
            }
        }
        else
        {
            GameManager.Instance.HUD.SoundEffects.Play("HenrysOfficeDeskPuzzle_PlaceLink");
            bValid = true;
            bValid = SelectStartJoint(joint.GetComponent<HenrysOfficeDeskPuzzleRightJointController>().JointID);
        }
        return bValid;
    }

    /// <summary>
    /// Maps a joint id to its segment list; ids outside 1 to 5 give null.
    /// </summary>
    List<Segment> IntToJoint(int j)
    {
        switch (j)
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
    /// Fills the record with the first shape whose used flag is still clear, checking house, Z and
    /// X and otherwise taking cross-house. It sets puzzleStage to the full length so PuzzleComplete
    /// takes its matching branch, and passes true so PuzzlesCompleted is not increased.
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
        PuzzleComplete(true);
    }

    /// <summary>
    /// Colours a hovered joint green when a click there would be accepted and red when it would
    /// not. Before a start exists any joint is accepted, so the joint is green then.
    /// </summary>
    public void JointMouseOver(GameObject joint)
    {
        if (start > 0)
        {
            if (IsEndJointAllowed(joint.GetComponent<HenrysOfficeDeskPuzzleRightJointController>().JointID))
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
    /// Makes startJoint the current joint, records it at puzzleStage, moves the bracelet to it and
    /// advances the stage. The undrawn segments at the joint are counted after SelectEndJoint has
    /// marked the new segment, so a dead end ends the attempt here and false is returned. Example:
    /// after all eight segments are drawn, the last joint has none left and puzzleStage is 9.
    /// </summary>
    private bool SelectStartJoint(int startJoint)
    {
        bool bValid = true;
        List<Segment> joint = IntToJoint(startJoint);
        start = startJoint;
        int JointsRemaining = joint.Where(j => !j.IsSet).Count();
        puzzleStageValues[puzzleStage] = start;
        Bracelet.GetComponent<HenrysOfficeDeskPuzzleRightUnusedBraceletController>().UpdateSegments(puzzleStage, startJoint);
        puzzleStage++;
        if (JointsRemaining == 0)
        {
            bValid = false;
            PuzzleComplete(false);
        }
        return bValid;
    }
    /// <summary>
    /// True when an undrawn segment joins the current joint to endJoint. Single picks that
    /// segment's other end, which exists because the two ends of every segment differ.
    /// </summary>
    private bool IsEndJointAllowed(int endJoint)
    {
        bool bValid = false;
        List<Segment> joint = IntToJoint(start);
        foreach (Segment s in joint.Where(j => !j.IsSet))
        {
            int JointID = s.Joints.Single(j => j != start);
            if (JointID == endJoint)
            {
                bValid = true;
                break;
            }
        }
        return bValid;
    }
    /// <summary>
    /// Finds the one segment in endJoint's list that also touches start, marks it drawn and lights
    /// one of its sprites. SelectStartJoint has already advanced puzzleStage, so here it equals the
    /// number of the segment being drawn: the fourth and eighth segments get tick sprites and the
    /// rest the plain one. The bracelet receives the same stage and joint that SelectStartJoint
    /// passes again right after.
    /// </summary>
    private bool SelectEndJoint(int endJoint)
    {
        Debug.Log("HenrysOfficeDeskPuzzleRightSceneController: SelectEndJoint: " + endJoint + " stage: " + puzzleStage);
        bool bValid = IsEndJointAllowed(endJoint);

        if (bValid)
        {
            List<Segment> joint = IntToJoint(endJoint);
            Segment s = joint.Single(se => se.Joints.Contains(start));
            s.IsSet = true;
            if (puzzleStage == 4)
            {
                s.Tick4.GetComponent<tk2dSprite>().color = Color.white;
            }
            else if (puzzleStage == 8)
            {
                s.Tick8.GetComponent<tk2dSprite>().color = Color.white;
            }
            else
            {
                s.Normal.GetComponent<tk2dSprite>().color = Color.white;
            }
            Bracelet.GetComponent<HenrysOfficeDeskPuzzleRightUnusedBraceletController>().UpdateSegments(puzzleStage, endJoint);
        }
        return bValid;
    }
    /// <summary>
    /// Ends an attempt. Success needs all nine ids and a match with a shape whose flag is still
    /// clear. A repeated shape or an early dead end fails with dialog and a reset; for example
    /// start 1, then 2, 3, 4, 2, 5, 1 stops with seven ids. On success the flags are set and the
    /// bracelet hidden, and PuzzlesCompleted grows unless the puzzle was skipped.
    /// </summary>
    private void PuzzleComplete(bool bSkipped)
    {
        bool bSolutionUsed = false;
        // Cleared first so that a later Start does not read this attempt as still active.
        GameManager.Instance.State.IsHenrysOfficeDeskPuzzleRightActive = false;
        if (puzzleStage == puzzleStageValues.Length)
        {
            // Either starting direction of a shape sets the same used flag, so each shape succeeds
            // only once.
            if (puzzleStageValues.SequenceEqual(puzzleSolutionHouse) || puzzleStageValues.SequenceEqual(puzzleSolutionHouseReverse))
            {
                if (!GameManager.Instance.State.IsHenrysOfficeDeskPuzzleHouseSolutionUsed)
                {
                    GameManager.Instance.State.IsHenrysOfficeDeskPuzzleHouseSolutionUsed = true;
                    bSolutionUsed = true;
                }
            }
            else if (puzzleStageValues.SequenceEqual(puzzleSolutionZ) || puzzleStageValues.SequenceEqual(puzzleSolutionZReverse))
            {
                if (!GameManager.Instance.State.IsHenrysOfficeDeskPuzzleZSolutionUsed)
                {
                    GameManager.Instance.State.IsHenrysOfficeDeskPuzzleZSolutionUsed = true;
                    bSolutionUsed = true;
                }
            }
            else if (puzzleStageValues.SequenceEqual(puzzleSolutionX) || puzzleStageValues.SequenceEqual(puzzleSolutionXReverse))
            {
                if (!GameManager.Instance.State.IsHenrysOfficeDeskPuzzleXSolutionUsed)
                {
                    GameManager.Instance.State.IsHenrysOfficeDeskPuzzleXSolutionUsed = true;
                    bSolutionUsed = true;
                }
            }
            else if (puzzleStageValues.SequenceEqual(puzzleSolutionCrossHouse) || puzzleStageValues.SequenceEqual(puzzleSolutionCrossHouseReverse))
            {
                if (!GameManager.Instance.State.IsHenrysOfficeDeskPuzzleCrossHouseSolutionUsed)
                {
                    GameManager.Instance.State.IsHenrysOfficeDeskPuzzleCrossHouseSolutionUsed = true;
                    bSolutionUsed = true;
                }
            }

            if (bSolutionUsed)
            {   
                GameManager.Instance.HUD.HidePuzzleInstructions();
                GameManager.Instance.HUD.SoundEffects.Play("HenrysOfficeDeskPuzzle_Unlock");
                GameManager.Instance.HUD.SoundEffects.PlayUISound("MiniGameComplete");

                if (!GameManager.Instance.State.IsHenrysOfficeDeskPuzzleLeftComplete)
                {
                    GameManager.Instance.HUD.QueueDialog("I think that caused something to click!");
                }
                Debug.Log("Success!");
                Bracelet.SetActive(false);
                GameManager.Instance.State.IsHenrysOfficeDeskPuzzleRightComplete = true;
                if (!bSkipped)
                {
                    GameManager.Instance.State.PuzzlesCompleted++;
                }
            }
            else
            {
                GameManager.Instance.HUD.QueueDialog("That didn't seem to do anything.");
                Debug.Log("Failure!");
                ResetPuzzle();
            }
        }
        else
        {
            GameManager.Instance.HUD.QueueDialog("That didn't seem to do anything.");
            Debug.Log("Failure!");
            ResetPuzzle();
        }
        // The bracelet returns to the inventory unless both desk puzzles are complete, and the
        // panel closes after every attempt.
        if (!GameManager.Instance.State.IsHenrysOfficeDeskPuzzleRightComplete || !GameManager.Instance.State.IsHenrysOfficeDeskPuzzleLeftComplete)
        {
            GameManager.Instance.HUD.AddItemToInventoryNoDialog(HUDController.InventoryItem.Bracelet);
        }
        transform.parent.FindChild("EmbedPanel").GetComponent<EmbedScenePanelController>().CloseEmbed();
    }

    /// <summary>
    /// Restores the starting board. It clears the active flag, stage and start, makes every joint
    /// sprite and all three sprites of each segment fully transparent, and marks every segment
    /// undrawn before hiding the bracelet. Segments sit in two lists, so each is cleared twice with
    /// the same result. Old ids in puzzleStageValues are left in place; a comparison only happens
    /// after all nine slots are written again.
    /// </summary>
    private void ResetPuzzle()
    {
        GameManager.Instance.State.IsHenrysOfficeDeskPuzzleRightActive = false;
        puzzleStage = 0;
        start = 0;
        transform.parent.FindChild("Joint1").gameObject.GetComponent<HenrysOfficeDeskPuzzleRightJointController>().IsSet = false;
        transform.parent.FindChild("Joint1").gameObject.GetComponent<tk2dSprite>().color = Color.clear;
        transform.parent.FindChild("Joint2").gameObject.GetComponent<HenrysOfficeDeskPuzzleRightJointController>().IsSet = false;
        transform.parent.FindChild("Joint2").gameObject.GetComponent<tk2dSprite>().color = Color.clear;
        transform.parent.FindChild("Joint3").gameObject.GetComponent<HenrysOfficeDeskPuzzleRightJointController>().IsSet = false;
        transform.parent.FindChild("Joint3").gameObject.GetComponent<tk2dSprite>().color = Color.clear;
        transform.parent.FindChild("Joint4").gameObject.GetComponent<HenrysOfficeDeskPuzzleRightJointController>().IsSet = false;
        transform.parent.FindChild("Joint4").gameObject.GetComponent<tk2dSprite>().color = Color.clear;
        transform.parent.FindChild("Joint5").gameObject.GetComponent<HenrysOfficeDeskPuzzleRightJointController>().IsSet = false;
        transform.parent.FindChild("Joint5").gameObject.GetComponent<tk2dSprite>().color = Color.clear;
        foreach (Segment s in joint1)
        {
            s.Normal.GetComponent<tk2dSprite>().color = Color.clear;
            s.Tick4.GetComponent<tk2dSprite>().color = Color.clear;
            s.Tick8.GetComponent<tk2dSprite>().color = Color.clear;
            s.IsSet = false;
        }
        foreach (Segment s in joint2)
        {
            s.Normal.GetComponent<tk2dSprite>().color = Color.clear;
            s.Tick4.GetComponent<tk2dSprite>().color = Color.clear;
            s.Tick8.GetComponent<tk2dSprite>().color = Color.clear;
            s.IsSet = false;
        }
        foreach (Segment s in joint3)
        {
            s.Normal.GetComponent<tk2dSprite>().color = Color.clear;
            s.Tick4.GetComponent<tk2dSprite>().color = Color.clear;
            s.Tick8.GetComponent<tk2dSprite>().color = Color.clear;
            s.IsSet = false;
        }
        foreach (Segment s in joint4)
        {
            s.Normal.GetComponent<tk2dSprite>().color = Color.clear;
            s.Tick4.GetComponent<tk2dSprite>().color = Color.clear;
            s.Tick8.GetComponent<tk2dSprite>().color = Color.clear;
            s.IsSet = false;
        }
        foreach (Segment s in joint5)
        {
            s.Normal.GetComponent<tk2dSprite>().color = Color.clear;
            s.Tick4.GetComponent<tk2dSprite>().color = Color.clear;
            s.Tick8.GetComponent<tk2dSprite>().color = Color.clear;
            s.IsSet = false;
        }
        Bracelet.SetActive(false);
    }
}
