/*
 * Shows timed messages and task titles on a UI panel and passes task state changes to the shared
 * GameState. ShowText and ShowTask each set a child label's text, then run a tween sequence on the
 * panel alpha: a fade to 1 over one second, a two second hold, and a fade to 0 over one second.
 * The completion callbacks restore the hidden title, re-enable HUD input, or open the tutorial
 * after the first task. Task numbers passed in are the constants in the nested Task class.
 */
using UnityEngine;
using Holoville.HOTween;

public class TaskPanelController : MonoBehaviour {

	/// <summary>
	/// Task IDs start at 1 and also serve as one-based positions in the journal panel's Tasks list,
	/// which ShowTask reads.
	/// </summary>
	public static class Task
	{
		public const int IntroEscapeTheBasement = 1;

		public const int C1SearchTheCity = 2;
		public const int C1CollectHenrysItems = 3;
		public const int C1DiscoverKidnappersPlans = 4;
		public const int C1GoToTheTrainStation = 5;

		public const int C2CatchTheTrain = 6;
		public const int C2EnterTheSuite = 7;
		public const int C2EnterTheCargoCart = 8;
		public const int C2DiscoverTheHiddenSecrets = 9;

		public const int C3SearchForCluesInTown = 10;
		public const int C3InvestigateThomasRoom = 11;
		public const int C3FollowToTheCampsite = 12;
		public const int C3RescueHenryAndThomas = 13;
		public const int C3UncoverTheClues = 14;
		public const int C3GetHuckleberries = 15;

		public const int C4EnterTheSuite = 16;
		public const int C4WinYacht = 17;
		public const int C4OpenTheSafe = 18;
		public const int C4FindACell = 19;

		public const int C5ExtractTheCell = 20;
		public const int C5FindKamalasMap = 21;
		public const int C5EnterTheSphinx = 22;
		public const int C5EnterThePyramid = 23;
		public const int C5SearchTheGizaPlateau = 24;
		
		public const int C6StayInTheWater = 25;
		public const int C6UnlockTheShield = 26;
		
		public const int C7ExploreTheCity = 27;
		public const int C7FindAllCrystals = 28;
		public const int C7UnlockTheDoorway = 29;
		public const int C7AccessTheSecretRoom = 30;
		public const int C7FindAWayToEscape = 31;		
		public const int C7EscapeTheCity = 32;
	}
	
	void Start () {
	
	}

	void Update () {
	
	}

	public void ShowText(string text)
	{
		// The title stays hidden for the whole fade sequence and is shown again only by
		// ShowTextComplete.
		this.gameObject.transform.FindChild("Title").gameObject.SetActive (false);
		
		SequenceParms sequenceParms = new SequenceParms ();
		// AutoKill lets HOTween discard the sequence once it finishes, and each call builds its
		// own.
		sequenceParms.AutoKill (true);
		sequenceParms.OnComplete (ShowTextComplete);
		Sequence sequence = new Sequence(sequenceParms);
		sequence.Append(HOTween.To(this.gameObject.GetComponent<UIPanel>(), 1f, new TweenParms ().Prop("alpha", 1f)));
		sequence.AppendInterval(2f);
		sequence.Append(HOTween.To(this.gameObject.GetComponent<UIPanel>(), 1f, new TweenParms ().Prop("alpha", 0f)));
		
		this.gameObject.transform.FindChild("Label").GetComponent<UILabel>().text = text;
		
		sequence.Play ();
	}

	public void ShowTextComplete()
	{
		this.gameObject.transform.FindChild("Title").gameObject.SetActive (true);
	}

	public void ShowTask(int task)
	{
		/// Sets the task state to active and shows it
		GameManager.Instance.State.UpdateTaskState(task, GameState.TaskState.Active);
		// Task numbers are one-based, so task 3 reads Tasks[2]. Substring(4) drops the first four
		// characters of that label's text before display, and it throws if the text is shorter
		// than that.
		string taskText = GameManager.Instance.HUD.JournalPanel.GetComponent<JournalPanelController>().Tasks[task - 1].GetComponent<UILabel>().text.Substring(4);
		Debug.Log ("Showing task #" + task + ": " + taskText);
		
		SequenceParms sequenceParms = new SequenceParms ();
		sequenceParms.AutoKill (true);
		// Only the intro task hands off to the tutorial when the fade ends; every other task
		// re-enables HUD input instead.
		switch(task)
		{
		case Task.IntroEscapeTheBasement:
			sequenceParms.OnComplete (ShowFirstTaskComplete);
			break;
		default:
			sequenceParms.OnComplete (ShowTaskComplete);
			break;
		}

		Sequence sequence = new Sequence(sequenceParms);
		sequence.Append(HOTween.To(this.gameObject.GetComponent<UIPanel>(), 1f, new TweenParms ().Prop("alpha", 1f)));
		sequence.AppendInterval(2f);
		sequence.Append(HOTween.To(this.gameObject.GetComponent<UIPanel>(), 1f, new TweenParms ().Prop("alpha", 0f)));
		
		this.gameObject.transform.FindChild("Label").GetComponent<UILabel>().text = taskText;
		
		sequence.Play ();
	}

	private void ShowTaskComplete()
	{
		GameManager.Instance.HUD.AllowInput ();
	}

	public void ShowFirstTaskComplete()
	{
		GameManager.Instance.HUD.ShowTutorial();
	}

	public void CompleteTask(int task)
	{
		Debug.Log ("Completing task #" + task);
		GameManager.Instance.State.UpdateTaskState (task, GameState.TaskState.Complete);
	}

	public void SetTaskState(int task, int taskState)
	{
		GameManager.Instance.State.UpdateTaskState (task, taskState);
	}
}
