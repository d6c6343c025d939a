/*
 * Controls one colored gem of the door puzzle and its inserted, answer and wrong display states. A
 * gem marked wrong is taken out of its slot and can be dragged. On release it snaps into the
 * nearest empty slot within 40 units, found by the PyramidDoorPuzzle. If there is none, it tweens
 * back to the exit position given when it was marked wrong.
 */
using UnityEngine;
using Holoville.HOTween;

public class PyramidDoorGem : MonoBehaviour 
{   
	
	/// <summary>
	/// Values 1 to 3 match the integers the door puzzle stores for each slot and compares against.
	/// </summary>
	public enum Color
	{
		Red = 1,
		Blue = 2,
		Yellow = 3
	}		
	
	public PyramidDoorGem.Color gemColor;
	public GameObject insertedSprite;
	public tk2dSprite answerSprite;
	public GameObject wrongSprite;	
	private bool m_bCanDrag = false;		
	private Vector3 m_screenPoint;
	private Vector3 m_dragOffset;
	private bool m_bIsDragging = false;	
	private Vector3 m_finalPosition = Vector3.zero;
	private Vector3 m_exitPosition = Vector3.zero;
	private PyramidDoorPuzzle m_puzzleController = null;	
	
	void Start()
	{
		// Finds the puzzle by searching the children of this gem's grandparent, so the gem must
		// sit two levels below an object whose children include the PyramidDoorPuzzle.
		m_puzzleController = transform.parent.parent.GetComponentInChildren<PyramidDoorPuzzle>();
		
		if(this.gemColor == PyramidDoorGem.Color.Blue)
		{
			m_finalPosition = new Vector3(7.0f, -49.0f, 50.0f);
		}
		else if(this.gemColor == PyramidDoorGem.Color.Red)
		{
			m_finalPosition = new Vector3(-129.0f, -39.0f, 50.0f);
		}
		else if(this.gemColor == PyramidDoorGem.Color.Yellow)
		{
			m_finalPosition = new Vector3(150.0f, -34.0f, 50.0f);
		}
	}
	
	public tk2dSprite GetAnswerSprite()
	{
		return this.answerSprite;
	}
	
	public void SetGemStateInserted()
	{
		this.insertedSprite.SetActive(true);
		this.answerSprite.gameObject.SetActive(false);
		this.wrongSprite.SetActive(false);			
		m_bCanDrag = false;
	}
	
	public void SetGemStateAnswer()
	{
		this.insertedSprite.SetActive(false);
		this.answerSprite.gameObject.SetActive(true);
		this.wrongSprite.SetActive(false);				
	}
	
	/// <summary>
	/// Reparents the gem to its grandparent to take it out of the slot it was in, and enables
	/// dragging.
	/// </summary>
	public void SetGemStateWrong(Vector3 exitPosition)
	{
		this.transform.parent = this.transform.parent.parent;
		this.insertedSprite.SetActive(false);
		this.answerSprite.gameObject.SetActive(false);
		this.wrongSprite.SetActive(true);
		m_bCanDrag = true;
		m_exitPosition = exitPosition;
	}	
	
	void OnMouseDrag()
	{
		if(m_bCanDrag == true)
		{
			Vector3 cursorPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, m_screenPoint.z);
			Vector3 cursorPosition = Camera.main.ScreenToWorldPoint(cursorPoint) + m_dragOffset;
			// Depth is fixed at 40, so the dragged gem keeps one z whatever the cursor conversion
			// returns.
			cursorPosition.z = 40.0f;

			m_bIsDragging = true;
			transform.position = cursorPosition;
		}
	}
	
	void OnMouseUp()
	{
		if(m_bCanDrag == true)
		{
			m_bIsDragging = false;
			
			// 40 is the snap radius, measured in x and y only.
			PyramidDoorSlot slot = m_puzzleController.GetNearbySlot(this.transform.position, 40.0f);
			
			if(slot != null && slot.HasGem() == false)
			{
				this.transform.parent = slot.transform;
				this.transform.localPosition = Vector3.zero;
				this.SetGemStateInserted();
				GameManager.Instance.HUD.SoundEffects.Play("Place Gems", false);
			}
			else
			{
				// No free slot is in reach, so the gem slides back to the exit position over 0.5
				// s.
				TweenParms parms = new TweenParms();
				parms.Prop("position", this.m_exitPosition, false);
				HOTween.To(this.transform, 0.5f, parms);				
			}
		}
	}
}
