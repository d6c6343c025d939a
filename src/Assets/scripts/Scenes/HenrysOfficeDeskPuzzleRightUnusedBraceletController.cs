/*
 * Drives the loose bracelet shown in the right desk puzzle: five segment and six joint objects
 * whose sprites and visibility follow how many links have been placed. UpdateSegments receives
 * that count and the current joint id. It sets sprite ids, hides trailing pieces and moves the
 * bracelet to a fixed position for the joint. Pieces it hides stay hidden until Reset turns them
 * back on.
 */
using UnityEngine;

public class HenrysOfficeDeskPuzzleRightUnusedBraceletController : MonoBehaviour
{
    public GameObject Segment1;
    public GameObject Segment2;
    public GameObject Segment3;
    public GameObject Segment4;
    public GameObject Segment5;
    public GameObject Joint1;
    public GameObject Joint2;
    public GameObject Joint3;
    public GameObject Joint4;
    public GameObject Joint5;
    public GameObject Joint6;

    void Start()
    {
    
    }
    void Update()
    {
    
    }

    /// <summary>
    /// Turns back on every segment and joint that UpdateSegments can hide, though Joint1 is never
    /// touched by either method. The bracelet object hidden at count 8 is not restored here; the
    /// scene controller activates it before calling Reset.
    /// </summary>
    public void Reset()
    {
        Joint2.SetActive(true);
        Joint3.SetActive(true);
        Joint4.SetActive(true);
        Joint5.SetActive(true);
        Joint6.SetActive(true);
        Segment1.SetActive(true);
        Segment2.SetActive(true);
        Segment3.SetActive(true);
        Segment4.SetActive(true);
        Segment5.SetActive(true);
    }

    /// <summary>
    /// Puts all five segments back on sprite 26, so each UpdateSegments call starts from the same
    /// base.
    /// </summary>
    private void ResetSegments()
    {
        Segment1.GetComponent<tk2dSprite>().spriteId = 26;
        Segment2.GetComponent<tk2dSprite>().spriteId = 26;
        Segment3.GetComponent<tk2dSprite>().spriteId = 26;
        Segment4.GetComponent<tk2dSprite>().spriteId = 26;
        Segment5.GetComponent<tk2dSprite>().spriteId = 26;
    }

    /// <summary>
    /// segments is the number of links placed, from 0 to 8. Counts 0 to 3 put sprite 27 on Segment4
    /// down to Segment1, and count 3 also puts Segment5 on 25. Counts 4 to 7 put sprite 25 on
    /// Segment4 down to Segment1 and hide the pieces beyond it, so count 6 leaves Segment1,
    /// Segment2 and Joint1 to Joint3. Count 8 hides the whole bracelet, and any other count changes
    /// nothing beyond the reset sprites.
    /// </summary>
    public void UpdateSegments(int segments, int position)
    {
        ResetSegments();
        switch (segments)
        {
            case 0:
                Segment4.GetComponent<tk2dSprite>().spriteId = 27;
                break;
            case 1:
                Segment3.GetComponent<tk2dSprite>().spriteId = 27;
                break;
            case 2:
                Segment2.GetComponent<tk2dSprite>().spriteId = 27;
                break;
            case 3:
                Segment1.GetComponent<tk2dSprite>().spriteId = 27;
                Segment5.GetComponent<tk2dSprite>().spriteId = 25;
                break;
            case 4:
                Segment4.GetComponent<tk2dSprite>().spriteId = 25;
                Joint6.SetActive(false);
                Segment5.SetActive(false);
                break;
            case 5:
                Segment3.GetComponent<tk2dSprite>().spriteId = 25;
                Joint5.SetActive(false);
                Joint6.SetActive(false);
                Segment4.SetActive(false);
                Segment5.SetActive(false);
                break;
            case 6:
                Segment2.GetComponent<tk2dSprite>().spriteId = 25;
                Joint4.SetActive(false);
                Joint5.SetActive(false);
                Joint6.SetActive(false);
                Segment3.SetActive(false);
                Segment4.SetActive(false);
                Segment5.SetActive(false);
                break;
            case 7:
                Segment1.GetComponent<tk2dSprite>().spriteId = 25;
                Joint3.SetActive(false);
                Joint4.SetActive(false);
                Joint5.SetActive(false);
                Joint6.SetActive(false);
                Segment2.SetActive(false);
                Segment3.SetActive(false);
                Segment4.SetActive(false);
                Segment5.SetActive(false);
                break;
            case 8:
                gameObject.SetActive(false);
                break;
        }
        // position is a joint id from 1 to 5 and chooses one fixed local position per joint; any
        // other id puts the bracelet at the origin, and z stays 0.1 in every case.
        switch (position)
        {
            case 1:
                gameObject.transform.localPosition = new Vector3(206, -76, 0.1f);
                break;
            case 2:
                gameObject.transform.localPosition = new Vector3(65.5f, 0, 0.1f);
                break;

            case 3:
                gameObject.transform.localPosition = new Vector3(-107, 0, 0.1f);
                break;
            case 4:
                gameObject.transform.localPosition = new Vector3(-107, -151, 0.1f);
                break;
            case 5:
                gameObject.transform.localPosition = new Vector3(65.5f, -151, 0.1f);
                break;
            default:
                gameObject.transform.localPosition = new Vector3(0, 0, 0.1f);
                break;
        }
    }
}
