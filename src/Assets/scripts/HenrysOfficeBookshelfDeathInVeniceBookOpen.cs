/*
 * Runs the opened book. Clicks open the cover or close the book back onto the shelf, and using the
 * letter opener item on the masked page starts a drag minigame. The opener is dragged right along
 * x until it passes 315, then rotated and dragged down along y until it passes -195; this hides
 * the opener and the mask, then either reports an empty seam or offers a train-station task. Later
 * empty-handed clicks take the cell. Update keeps the cutting sound playing only for a few frames
 * after the last real movement.
 */
using UnityEngine;
using Holoville.HOTween;

public class HenrysOfficeBookshelfDeathInVeniceBookOpen : MonoBehaviour {
	
	public GameObject Title;
	public GameObject Back;
	public GameObject Open;
	public GameObject Shelf;
	public GameObject Mask;
	public GameObject LetterOpener;
	public GameObject Cell;
	
	
	/// <summary>
	/// Tracks hover so OnMouseUp can choose the cursor after a press ends inside or outside the
	/// collider.
	/// </summary>
	private bool isOverBook;
	
	private Vector3 oldPos = Vector3.zero;
	/// <summary>
	/// True during the horizontal stroke. It becomes false once the opener passes x 315 and nothing
	/// here sets it back.
	/// </summary>
	private bool isLetterOpenerDragLeftRight = true;
    /// <summary>
    /// Frames of sound kept alive after a drag step. At 60 fps, 15 frames is about a quarter
    /// second.
    /// </summary>
    private const int MaxLetterOpenerSoundFrames = 15;
    private int m_framesBeforePauseLetterOpener = 0;
    /// <summary>
    /// After the cut, the first empty-handed click only sets this flag. The next one takes the
    /// cell, or closes the book if there is no cell left.
    /// </summary>
    private bool m_bReleasedAfterLetterOpener = false;
		// Use this for initialization
		private void Start () 
		{

		}
	
		// Update is called once per frame
		private void Update () 
		{
            // Counts down each frame while the opener is shown. OnMouseDrag resets it to 15 on
            // movement, so the sound resumes while cutting and pauses on the 15th frame after the
            // drag stalls.
            if (LetterOpener.activeSelf)
            {
                m_framesBeforePauseLetterOpener--;
                if (m_framesBeforePauseLetterOpener > 0)
                {
                    GameManager.Instance.HUD.SoundEffects.Resume("HenrysOfficeBookshelf_UseLetterOpener");
                }
                else
                {
                    GameManager.Instance.HUD.SoundEffects.Pause("HenrysOfficeBookshelf_UseLetterOpener");
                }
            }
		}
	
		private void OnMouseEnter()
		{
			if (!GameManager.Instance.HUD.IsInputOverGUI)
			{
				isOverBook = true;
				GameManager.Instance.SetActiveCursor(GameManager.CursorType.Hand);
			}
		}
	
		private void OnMouseExit()
		{
			if (!GameManager.Instance.HUD.IsInputOverGUI)
			{
				isOverBook = false;
				GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
			}
		}
		
		private void OnMouseUp()
		{
			if (!isOverBook)
			{
				GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
			}
			else
			{
				GameManager.Instance.SetActiveCursor(GameManager.CursorType.Hand);
			}			
		}
		
		private void OnMouseDrag()
		{
			if (LetterOpener.activeSelf && GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None)
			{
				GameManager.Instance.SetActiveCursor(GameManager.CursorType.Grip);
				
				// Only the component along the current stroke is kept. For example, with oldPos
				// (100,50) and newPos (104,53) in the left-right stroke, deltaDrag becomes (4,0);
				// its squared magnitude of 16 refreshes the sound timer.
				Vector3 newPos = Input.mousePosition;
				Vector3 deltaDrag = newPos - oldPos;
				
				if (isLetterOpenerDragLeftRight)
					deltaDrag.y = 0;
				else
					deltaDrag.x = 0;
                if (deltaDrag.sqrMagnitude > 0.5f)
                {
                    m_framesBeforePauseLetterOpener = MaxLetterOpenerSoundFrames;
                }
				
				// The screen-pixel delta is added straight to the local position, so one pixel of
				// mouse travel moves the opener one local unit.
				Vector3 clampedPos = LetterOpener.transform.localPosition + deltaDrag;
				
				if (isLetterOpenerDragLeftRight) 
				{	
					
					// In the horizontal stroke the left edge clamps at 30. Passing 315 snaps the
					// opener to (345, 195) and rotates it -90 degrees about z, so the vertical
					// stroke starts from the top.
					if (clampedPos.x < 30)
						clampedPos.x = 30;
					if (clampedPos.x > 315)
					{
						Debug.Log("Flipping letter opener");
						isLetterOpenerDragLeftRight = false;
						clampedPos = new Vector3(345, 195, 0.02f);
                        LetterOpener.transform.Rotate(0, 0, -90);
					}
				}
				else
				{
					// In the vertical stroke the top clamps at 195. Going below -195 finishes the
					// cut: the opener and the mask are hidden and the looping sound stops.
					if (clampedPos.y > 195)
						clampedPos.y = 195;
					if (clampedPos.y < -195)
					{
						clampedPos.y = -195;
						LetterOpener.SetActive(false);
						
						// With no Cell assigned the seam is empty. Otherwise the train-station
						// task is shown only while it is still Unassigned.
						if (Cell == null)
							GameManager.Instance.HUD.QueueDialog("There's nothing in here. Sorry for ruining your book, Dad.");						
						else if (GameManager.Instance.State.TaskData[TaskPanelController.Task.C1GoToTheTrainStation] == GameState.TaskState.Unassigned)
							GameManager.Instance.HUD.ShowTask(TaskPanelController.Task.C1GoToTheTrainStation);
						
						Mask.SetActive(false);
                        GameManager.Instance.HUD.SoundEffects.Stop("HenrysOfficeBookshelf_UseLetterOpener");
					}
				}
				
				LetterOpener.transform.localPosition = clampedPos;
				
				// Stored only after a handled drag. OnMouseDown resets it, so each press starts
				// from a zero delta.
				oldPos = newPos;
			}
		}
	
		private void OnMouseDown()
		{
			oldPos = Input.mousePosition;
		}
	
	
		/// <summary>
		/// Toggles on Title's state. If the title is showing, it is hidden to open the book, with
		/// the seam hint when bDialog is set and a Cell exists. Otherwise the title comes back, the
		/// shelf book is reset to Placed and shown, and this object hides.
		/// </summary>
		private void FlipPages(bool bDialog)
		{
			if (Title.activeSelf)
			{
				if (Cell != null && bDialog)
					GameManager.Instance.HUD.QueueDialog("There's something between the seam."); 
				
				Title.SetActive(false);
				GameManager.Instance.HUD.SoundEffects.Play("HenrysOfficeBookshelf_OpenBook");
			}
			else
			{
				GameManager.Instance.HUD.SoundEffects.Play("HenrysOfficeBookshelf_CloseBook");
				
				Title.SetActive(true);
				Shelf.GetComponent<HenrysOfficeBookshelfBookOnShelf>().Pulled.SetActive(false);
				Shelf.GetComponent<HenrysOfficeBookshelfBookOnShelf>().Placed.SetActive(true);
				Shelf.SetActive(true);
				this.gameObject.SetActive(false);
			}
		}
	
		private void OnMouseUpAsButton()
		{
			if (!GameManager.Instance.HUD.IsInputOverGUI)
			{	
				// Branch order matters: using the letter opener is checked first, then clicks
				// while no opener is active, and finally a held item during the cut is returned.
				GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
				// Using the letter opener
				if (Mask.activeSelf && !Title.activeSelf && GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.LetterOpener)
				{
                    m_framesBeforePauseLetterOpener = MaxLetterOpenerSoundFrames;
					GameManager.Instance.HUD.SoundEffects.Play("HenrysOfficeBookshelf_UseLetterOpener", true);
					GameManager.Instance.HUD.ReturnSelectedItem();
					LetterOpener.SetActive(true);
					
					GameManager.Instance.SetActiveCursor(GameManager.CursorType.Hand);
				}
				
				else if (!LetterOpener.activeSelf)
				{
					// Just open the book
					if (GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None)
					{
						// Empty-handed clicks open or close the book while the mask is up. Once
						// the mask is gone, they step through m_bReleasedAfterLetterOpener before
						// taking the cell or closing the book.
						if(Mask.activeSelf)
							FlipPages(true);
                        else if (Cell != null && !GameManager.Instance.State.IsHenrysOfficeBookcaseCellTaken)
                        {
                            if(m_bReleasedAfterLetterOpener)
                            {
							GameManager.Instance.State.IsHenrysOfficeBookcaseCellTaken = true;
							GameManager.Instance.HUD.RemoveItemFromInventory(HUDController.InventoryItem.LetterOpener);
							GameManager.Instance.HUD.ShowInventoryDialog(HUDController.InventoryItem.YellowCell);
							
							// Completing C1CollectHenrysItems also needs the desk map.
							// C1SearchTheCity is completed as well when the restaurant puzzle is
							// already done.
							if(GameManager.Instance.State.IsHenrysOfficeDeskMapTaken && GameManager.Instance.State.IsHenrysOfficeBookcaseCellTaken)
							{
								GameManager.Instance.HUD.TaskPanel.GetComponent<TaskPanelController>().CompleteTask(TaskPanelController.Task.C1CollectHenrysItems);
								if (GameManager.Instance.State.IsRestaurantPuzzleCompleted)
									GameManager.Instance.HUD.TaskPanel.GetComponent<TaskPanelController>().CompleteTask(TaskPanelController.Task.C1SearchTheCity);
							}
							
							Cell.SetActive(false);
                            }
                            else 
                            {
                                m_bReleasedAfterLetterOpener = true;
                            }
						}
						else if (m_bReleasedAfterLetterOpener)
							FlipPages(false);
                        else 
                            m_bReleasedAfterLetterOpener = true;
					}
					else if (GameManager.Instance.HUD.SelectedItem != HUDController.InventoryItem.None)
					{
						GameManager.Instance.HUD.QueueDialog("I don't think I can use this on that.");	
						GameManager.Instance.HUD.ReturnSelectedItem();
					}
					
				}
				else if (GameManager.Instance.HUD.SelectedItem != HUDController.InventoryItem.None)
				{
					GameManager.Instance.HUD.QueueDialog("I don't think I can use this on that.");
					GameManager.Instance.HUD.ReturnSelectedItem();
				}
			}
			
		}

}
