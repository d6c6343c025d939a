using UnityEngine;

public class HiddenCompartmentSafePuzzleSceneController : MonoBehaviour {
	/// <summary>
	/// The expected selected index for each dial, dial 0 first. No entry is 0, so every dial must
	/// be turned at least once before the puzzle can be solved.
	/// </summary>
	private readonly int[] PUZZLE_SOLUTION = new int[] { 16,12,1,20,15 };

	/// <summary>
	/// Starts all zero and is filled only by UpdateSolution.
	/// </summary>
	private int[] letterValues = new int[5];

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	/// <summary>
	/// Handles navigating to this scene
	/// </summary>
	private void Navigate ()
	{
		// if the player has completed the puzzle in the pool, show instructions and activate skip button
		if (GameManager.Instance.State.IsPoolRoomWaterFloatingPaperTaken)
		{
			// Without the floating paper the dials ignore turns, so the puzzle flag, instructions
			// and skip button are set up only once the paper is taken.
			this.gameObject.transform.parent.GetComponent<HOScene> ().IsPuzzle = true;
			GameManager.Instance.HUD.ShowPuzzleInstructions ();
			GameManager.Instance.HUD.IsSkipFillPaused = false;
			GameManager.Instance.HUD.ActivateSkipButton ();
		}
	}

	/// <summary>
	/// Handles any functionality that is dependent on an item being added to the inventory
	/// </summary>
	/// <param name="item">The item that was added</param>
	private void ItemAdded (HUDController.InventoryItem item)
	{
		// if the item found is the scene reward and this scene is an embed, close it
		if (this.gameObject.transform.parent.gameObject.GetComponent<HOScene> ().TypeOfScene == HOScene.SceneType.Embed 
		    && item == this.gameObject.transform.parent.gameObject.GetComponent<HOScene> ().AllItemsFoundReward)
		{		
			this.gameObject.transform.parent.FindChild ("EmbedPanel").GetComponent<EmbedScenePanelController> ().CloseEmbed ();
		}
	}
	
	/// <summary>
	/// Handles any functionality that is dependent on finding all of the hidden objects in the scene
	/// </summary>
	private void HiddenObjectsFound ()
	{
	}

	/// <summary>
	/// Updates the value of the letter on the specified dial
	/// </summary>
	/// <param name="dial">The dial to update the value of</param>
	/// <param name="value">The value of the letter</param>
	public void UpdateSolution (int dial, int value)
	{
		// The dial must be 0 to 4; any other value throws IndexOutOfRangeException.
		this.letterValues[dial] = value;
		this.CheckSolution ();
	}

	/// <summary>
	/// Determines if the player has found the correct solution, and, if so, ends the puzzle
	/// </summary>
	private void CheckSolution ()
	{
		bool isSolution = true;
		for (int i = 0; i < this.PUZZLE_SOLUTION.Length; ++i)
		{
			if (this.letterValues[i] != this.PUZZLE_SOLUTION[i])
			{
				isSolution = false;
				break;
			}
		}
		
		if (isSolution)
		{
			// Checked after every change, so the puzzle completes on the first turn that makes all
			// five dials match.
			this.PuzzleComplete (false);
		}
	}
	
	/// <summary>
	/// Handles winning the puzzle to continue the game because the player skipped it
	/// </summary>
	public void SkipPuzzle ()
	{		
		this.PuzzleComplete (true);
	}
	
	/// <summary>
	/// Handles winning the puzzle to continue the game because the player either solved it or skipped it
	/// </summary>
	/// <param name="bSkipped">True if the solution was not determined by the player, false otherwise</param>
	private void PuzzleComplete (bool bSkipped)
	{	
		// play sound
		GameManager.Instance.HUD.SoundEffects.PlayUISound ("MiniGameComplete");
		
		// hide instructions and skip button
		GameManager.Instance.HUD.HidePuzzleInstructions ();
		// Also reached from SkipPuzzle, so the skip button is turned off in both cases.
		GameManager.Instance.HUD.IsSkipFillPaused = true;
		GameManager.Instance.HUD.DeactivateSkipButton ();
		
		// update game state
		GameManager.Instance.State.IsHiddenCompartmentSafePuzzleComplete = true;
		
		// update total count
		if (!bSkipped)
		{
			// A skipped puzzle does not count toward PuzzlesCompleted.
			GameManager.Instance.State.PuzzlesCompleted++;
		}

		// update the task panel
		GameManager.Instance.HUD.TaskPanel.GetComponent<TaskPanelController> ().CompleteTask (TaskPanelController.Task.C4OpenTheSafe);

		// close the embed
		this.gameObject.transform.parent.FindChild ("EmbedPanel").GetComponent<EmbedScenePanelController> ().CloseEmbed ();
	}
}
