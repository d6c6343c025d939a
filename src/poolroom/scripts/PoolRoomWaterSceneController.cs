/*
 * Drives the pool-water embed. Start builds an endlessly looping shimmer animation, Navigate shows
 * the paper state that matches the saved flags, and ItemAdded closes the embed when its reward
 * item arrives.
 */
using  UnityEngine;
using Holoville.HOTween;

public class PoolRoomWaterSceneController : MonoBehaviour 
{
	public GameObject Shimmer;
	public GameObject FloatingPaper;
	public GameObject Paper;

	private Sequence ShimmerSequence;

	private void Start()
	{
		SequenceParms sequenceParms = new SequenceParms();
		sequenceParms.AutoKill(false);
		// Loops of -1 repeats forever, and AutoKill(false) keeps the sequence from being destroyed
		// when it completes.
		sequenceParms.Loops (-1, LoopType.Restart);
		this.ShimmerSequence = new Sequence(sequenceParms);
		// Each step moves the shimmer by an offset relative to where it stands, because the third
		// argument is true. The moves of +50 x, +50 y, -50 x and -50 y trace a square in 2 seconds
		// and end back at the start, so each restart lines up.
		this.ShimmerSequence.Append(HOTween.To(Shimmer.transform, 0.5f, new TweenParms()
			.Prop("localPosition", new Vector3(50f, 0f, 0f), true)));
		this.ShimmerSequence.Append(HOTween.To(Shimmer.transform, 0.5f, new TweenParms()
			.Prop("localPosition", new Vector3(0f, 50f, 0f), true)));
		this.ShimmerSequence.Append(HOTween.To(Shimmer.transform, 0.5f, new TweenParms()
			.Prop("localPosition", new Vector3(-50f, 0f, 0f), true)));
		this.ShimmerSequence.Append(HOTween.To(Shimmer.transform, 0.5f, new TweenParms()
			.Prop("localPosition", new Vector3(0f, -50f, 0f), true)));
	}
	
	private void Update()
	{
		
	}
	
	private void Navigate()
	{
		// Taken outranks used: once the paper is collected, both paper objects are hidden.
		// Otherwise a used skimmer means the paper lies out and the floating note is gone.
		if (GameManager.Instance.State.IsPoolRoomWaterFloatingPaperTaken)
		{
			this.Paper.SetActive(false);
			this.FloatingPaper.SetActive(false);
		}
		else
			if (GameManager.Instance.State.IsPoolRoomWaterSkimmerUsed)
		{
			this.FloatingPaper.SetActive(false);
			this.Paper.SetActive(true);
		}
	}

	private void ItemAdded(HUDController.InventoryItem item)
	{
		if (transform.parent.gameObject.GetComponent<HOScene>().TypeOfScene == HOScene.SceneType.Embed &&
		    item == transform.parent.gameObject.GetComponent<HOScene>().AllItemsFoundReward)
		{
			transform.parent.FindChild("EmbedPanel").GetComponent<EmbedScenePanelController>().CloseEmbed();
		}
	}
	
	private void HiddenObjectsFound()
	{
		
	}
}
