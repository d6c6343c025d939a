/*
 * Draws the bracelet preview that follows the path in the left desk puzzle. After each step the
 * scene controller calls UpdateSegments with the current stage and joint ID, and it calls Reset
 * before an attempt. UpdateSegments moves the preview to that joint and, as the stage rises, swaps
 * sprites and hides joints and segments, until at stage eight it hides the whole preview.
 */
using UnityEngine;

public class HenrysOfficeDeskPuzzleLeftUnusedBraceletController : MonoBehaviour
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
	
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	
	/// <summary>
	/// Reactivates every piece UpdateSegments may hide. Joint1 is never hidden and so is not
	/// touched, and activating the preview object itself is left to the caller.
	/// </summary>
	public void Reset()
	{
		this.Joint2.SetActive(true);
		this.Joint3.SetActive(true);
		this.Joint4.SetActive(true);
		this.Joint5.SetActive(true);
		this.Joint6.SetActive(true);
		this.Segment1.SetActive(true);
		this.Segment2.SetActive(true);
		this.Segment3.SetActive(true);
		this.Segment4.SetActive(true);
		this.Segment5.SetActive(true);
	}
	
	/// <summary>
	/// Sprite id 26 is written to all five segments before each update, so only the case below
	/// changes which sprites differ.
	/// </summary>
	private void ResetSegments()
	{
		this.Segment1.GetComponent<tk2dSprite>().spriteId = 26;
		this.Segment2.GetComponent<tk2dSprite>().spriteId = 26;
		this.Segment3.GetComponent<tk2dSprite>().spriteId = 26;
		this.Segment4.GetComponent<tk2dSprite>().spriteId = 26;
		this.Segment5.GetComponent<tk2dSprite>().spriteId = 26;
	}
	
	public void UpdateSegments(int segments, int position)
	{
		this.ResetSegments();
		
		// Stages 0 to 3 only change sprites. From stage 4 on, each stage hides one more joint and
		// segment from the Joint6 end, and these stay hidden until Reset because ResetSegments
		// changes sprite ids only. Example: stage 5 hides Joint5, Joint6, Segment4 and Segment5.
		switch(segments)
		{
			case 0:
				this.Segment4.GetComponent<tk2dSprite>().spriteId = 27;
				break;
			case 1:
				this.Segment3.GetComponent<tk2dSprite>().spriteId = 27;
				break;
			case 2:
				this.Segment2.GetComponent<tk2dSprite>().spriteId = 27;
				break;
			case 3:
				this.Segment1.GetComponent<tk2dSprite>().spriteId = 27;
				this.Segment5.GetComponent<tk2dSprite>().spriteId = 25;
				break;
			case 4:
				this.Segment4.GetComponent<tk2dSprite>().spriteId = 25;
				this.Joint6.SetActive(false);
				this.Segment5.SetActive(false);
				break;
			case 5:
				this.Segment3.GetComponent<tk2dSprite>().spriteId = 25;
				this.Joint5.SetActive(false);
				this.Joint6.SetActive(false);
				this.Segment4.SetActive(false);
				this.Segment5.SetActive(false);
				break;
			case 6:
				this.Segment2.GetComponent<tk2dSprite>().spriteId = 25;
				this.Joint4.SetActive(false);
				this.Joint5.SetActive(false);
				this.Joint6.SetActive(false);
				this.Segment3.SetActive(false);
				this.Segment4.SetActive(false);
				this.Segment5.SetActive(false);
				break;
			case 7:
				this.Segment1.GetComponent<tk2dSprite>().spriteId = 25;
				this.Joint3.SetActive(false);
				this.Joint4.SetActive(false);
				this.Joint5.SetActive(false);
				this.Joint6.SetActive(false);
				this.Segment2.SetActive(false);
				this.Segment3.SetActive(false);
				this.Segment4.SetActive(false);
				this.Segment5.SetActive(false);
				break;
			case 8:
				// Stage 8 means all eight segments are drawn, so the whole preview is hidden.
				this.gameObject.SetActive(false);
				break;
			default:
				break;
		}
		
		// Local positions for joints 1 to 5; any other ID puts the preview at the origin, the same
		// spot as joint 2.
		switch(position)
		{
		case 1:
			this.gameObject.transform.localPosition = new Vector3(-140.5f, -77.5f, 0.1f);
			break;
		case 2:
			this.gameObject.transform.localPosition = new Vector3(0.0f, 0.0f, 0.1f);
			break;
		case 3:
			this.gameObject.transform.localPosition = new Vector3(172.0f, 0.0f, 0.1f);
			break;
		case 4:
			this.gameObject.transform.localPosition = new Vector3(172.0f, -154.0f, 0.1f);
			break;
		case 5:
			this.gameObject.transform.localPosition = new Vector3(0.5f, -154.0f, 0.1f);
			break;
		default:
			this.gameObject.transform.localPosition = new Vector3(0.0f, 0.0f, 0.1f);
			break;
		}
	}
}
