/*
 * Controls a book on Henry's office shelf that switches between its Placed, Pulled and Opened
 * objects. Until the desk letter is taken, hovering shows the magnifier and a click queues
 * ObservationText. Afterwards, hovering swaps Placed for Pulled, leaving restores Placed, and a
 * click activates Opened and hides this object. Once the bookcase cell is taken, every handler
 * does nothing.
 */
using UnityEngine;
using Holoville.HOTween;

public class HenrysOfficeBookshelfBookOnShelf : MonoBehaviour {
	
	public GameObject Placed;
	public GameObject Pulled;
	public GameObject Opened;
	
	/// <summary>
	/// Dialog line queued on click while the desk letter has not been taken.
	/// </summary>
	public string ObservationText;
	
	
		// Use this for initialization
		private void Start () 
		{
			
	
		}
	
		// Update is called once per frame
		private void Update () 
		{
	
		}
	
		private void OnMouseUpAsButton()
		{
			if ( !GameManager.Instance.HUD.IsInputOverGUI && !GameManager.Instance.State.IsHenrysOfficeBookcaseCellTaken )
			{	
				
				if (GameManager.Instance.State.IsHenrysOfficeDeskLetterTaken == true)
				{
					
					GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
					Opened.SetActive(true);
					// With this object hidden, the opened book handles input. Its FlipPages resets
					// Pulled and Placed on its Shelf component and reactivates Shelf when the book
					// is closed.
					this.gameObject.SetActive(false);
					
				}
				else
				{
					
					GameManager.Instance.HUD.QueueDialog(ObservationText);
				}
			}
			
		}
	
		private void OnMouseEnter()
		{
		
			if (!GameManager.Instance.HUD.IsInputOverGUI && !GameManager.Instance.State.IsHenrysOfficeBookcaseCellTaken)
			{
				
				if (GameManager.Instance.State.IsHenrysOfficeDeskLetterTaken == true)
				{
					
					GameManager.Instance.SetActiveCursor(GameManager.CursorType.Hand);
					Placed.SetActive(false);
					Pulled.SetActive(true);
					
				}
				else
				{
					
					GameManager.Instance.SetActiveCursor(GameManager.CursorType.Magnifier);
				}

			}
		}
		
		private void OnMouseExit()
		{
			if (!GameManager.Instance.HUD.IsInputOverGUI && !GameManager.Instance.State.IsHenrysOfficeBookcaseCellTaken)
			{
				GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
				Pulled.SetActive(false);
				Placed.SetActive(true);
			}
		}
}
