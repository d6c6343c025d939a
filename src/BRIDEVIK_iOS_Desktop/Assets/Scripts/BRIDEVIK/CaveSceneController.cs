/*
 * Runs the cave step puzzle. A torch throw first lights the room. After that, each
 * CaveStepController click is checked here against a fixed thirteen-press sequence, and a rock
 * slides left one notch per match. A wrong press resets everything. After every press the step
 * calls CheckSolution, which completes the puzzle at thirteen matches.
 */
using System.Collections;
using UnityEngine;

public class CaveSceneController : MonoBehaviour
{
public GameObject[] Steps;

public GameObject Rock;

public GameObject Darkness;

public GameObject TorchThrow;

public GameObject TorchLoop;

public GameObject BackgroundMusic;

/// <summary>
/// Number of correct presses so far, which is also the index of the next expected entry in
/// PUZZLE_SOLUTION; it runs from 0 to 13.
/// </summary>
private int progress;

/// <summary>
/// Expected Step values in press order. Step 3 appears three times, steps 2, 4, 5 and 6 twice each,
/// and steps 1 and 7 once each.
/// </summary>
private readonly int[] PUZZLE_SOLUTION = new int[]
{
    1,
    2,
    3,
    2,
    3,
    4,
    3,
    4,
    5,
    6,
    5,
    6,
    7
};

/// <summary>
/// Rock position with no progress. Each match adds rockMovement, so after 3 matches the rock
/// targets (-24.5, 258.5, 0.7).
/// </summary>
private Vector3 defaultRockPosition = new Vector3(-9.5f, 258.5f, 0.7f);

private Vector3 rockMovement = new Vector3(-5f, 0f, 0f);

private void Start()
{
}

private void Update()
{
}

public bool StepOnStep(GameObject step)
{
	bool result = false;
	// A match advances progress and returns true so the step can lower itself. A mismatch resets
	// the whole puzzle, including the pressed step, and returns false.
	if (step.GetComponent<CaveStepController>().Step == this.PUZZLE_SOLUTION[this.progress])
	{
		this.progress++;
		result = true;
		Holoville.HOTween.HOTween.Kill(this.Rock.transform);
		Holoville.HOTween.HOTween.To(this.Rock.transform, 1f, new Holoville.HOTween.TweenParms().Prop("localPosition", this.defaultRockPosition + this.rockMovement * (float)this.progress, false));
		GameManager.Instance.HUD.SoundEffects.Play("Cave_MoveStep");
	}
	else
	{
		this.ResetPuzzle(true);
	}
	return result;
}

public void CheckSolution(bool bSkip)
{
	// Thirteen is the length of PUZZLE_SOLUTION, so this acts only after every press has matched;
	// on any earlier press it does nothing.
	if (this.progress == 13)
	{
		GameManager.Instance.HUD.DeactivatePuzzle();
		GameManager.Instance.State.IsCavePuzzleComplete = true;
		if (GameManager.Instance.State.TaskData[TaskPanelController.Task.C7EscapeTheCity] == GameState.TaskState.Active)
		{
			GameManager.Instance.HUD.TaskPanel.GetComponent<TaskPanelController>().CompleteTask(TaskPanelController.Task.C7EscapeTheCity);
		}
		// A skipped solve completes the puzzle but is not counted in PuzzlesCompleted.
		if (!bSkip)
		{
			GameManager.Instance.State.PuzzlesCompleted++;
		}
	}
}

public void ResetPuzzle(bool sfx)
{
	this.progress = 0;
	for (int i = 0; i < this.Steps.Length; i++)
	{
		this.Steps[i].GetComponent<CaveStepController>().Reset();
	}
	if (sfx)
	{
		GameManager.Instance.HUD.SoundEffects.Play("Cave_MoveStep");
	}
	Holoville.HOTween.HOTween.Kill(this.Rock.transform);
	Holoville.HOTween.HOTween.To(this.Rock.transform, 1f, new Holoville.HOTween.TweenParms().Prop("localPosition", this.defaultRockPosition, false));
}

private void SkipPuzzle()
{
	this.progress = 13;
	this.CheckSolution(true);
}

public void LightRoom()
{
    StartCoroutine(DoLightRoom());
}

private IEnumerator DoLightRoom()
{
	// Input stays blocked for the whole throw: 1.5 + 2.1 + 1.2 + 0.5 = 5.3 seconds. The torch flag
	// is set first so that Navigate shows the lit room on later visits.
	GameManager.Instance.HUD.BlockInput();
	GameManager.Instance.State.IsCaveTorchUsed = true;
	this.TorchThrow.SetActive(true);
	this.TorchThrow.GetComponent<tk2dSpriteAnimator>().Play();
	yield return new WaitForSeconds(1.5f);
	GameManager.Instance.HUD.SoundEffects.Play("Cave_ThrowTorch");
	yield return new WaitForSeconds(2.1f);
	GameManager.Instance.HUD.SoundEffects.Play("Cave_TorchHitsGround");
	yield return new WaitForSeconds(1.2f);
	Holoville.HOTween.HOTween.To(this.TorchLoop.GetComponent<tk2dSprite>(), 0.5f, new Holoville.HOTween.TweenParms().Prop("color", Color.white, false));
	Holoville.HOTween.HOTween.To(this.Darkness.GetComponent<tk2dSprite>(), 0.5f, new Holoville.HOTween.TweenParms().Prop("color", new Color(1f, 1f, 1f, 0f), false));
	Holoville.HOTween.HOTween.To(this.TorchThrow.GetComponent<tk2dSprite>(), 0.5f, new Holoville.HOTween.TweenParms().Prop("color", new Color(1f, 1f, 1f, 0f), false));
	yield return new WaitForSeconds(0.5f);
	this.Darkness.SetActive(false);
	this.TorchThrow.SetActive(false);
	GameManager.Instance.HUD.ActivatePuzzle();
	// This reset is what first gives each step its scene controller, its lights and its resting
	// position, and step clicks rely on those.
	this.ResetPuzzle(false);
	GameManager.Instance.HUD.AllowInput();
}


private void Navigate()
{
	// A return visit sets the lit end state directly, without the throw. It resets the puzzle only
	// if the puzzle is still unsolved.
	if (GameManager.Instance.State.IsCaveTorchUsed)
	{
		this.Darkness.SetActive(false);
		this.TorchThrow.SetActive(false);
		this.TorchLoop.GetComponent<tk2dSprite>().color = Color.white;
		if (!GameManager.Instance.State.IsCavePuzzleComplete)
		{
			GameManager.Instance.HUD.ActivatePuzzle();
			this.ResetPuzzle(false);
		}
	}
	if (this.BackgroundMusic != null)
	{
		GameManager.Instance.HUD.SoundEffects.PlayBackgroundMusic(this.BackgroundMusic.name);
	}
	GameManager.Instance.HUD.SoundEffects.Play("Cave_AmbientNoise", true);
	if (GameManager.Instance.State.TaskData[TaskPanelController.Task.C7ExploreTheCity] == GameState.TaskState.Active)
	{
		GameManager.Instance.HUD.TaskPanel.GetComponent<TaskPanelController>().CompleteTask(TaskPanelController.Task.C7ExploreTheCity);
	}
	if (GameManager.Instance.State.IsCavePuzzleComplete && GameManager.Instance.State.TaskData[TaskPanelController.Task.C7EscapeTheCity] == GameState.TaskState.Active)
	{
		GameManager.Instance.HUD.TaskPanel.GetComponent<TaskPanelController>().CompleteTask(TaskPanelController.Task.C7EscapeTheCity);
	}
	GameManager.Instance.HUD.SoundEffects.Play("Chapter7_AmbientRocksFalling", true, true);
}

private void ItemAdded(HUDController.InventoryItem item)
{
	if (base.gameObject.transform.parent.gameObject.GetComponent<HOScene>().TypeOfScene == HOScene.SceneType.Embed && item == base.gameObject.transform.parent.gameObject.GetComponent<HOScene>().AllItemsFoundReward)
	{
		base.gameObject.transform.parent.FindChild("EmbedPanel").GetComponent<EmbedScenePanelController>().CloseEmbed();
	}
}

private void HiddenObjectsFound()
{
}
}
