/*
 * Applies the glue brush to the end table. Using the brush starts its sprite animation and a tween
 * sequence that fades the glue out and then swaps the table chip for the chip on the cup. The
 * progress flags are set and the brush leaves the inventory right away, but input stays blocked
 * until the sequence completes.
 */
using Holoville.HOTween;
using UnityEngine;

public class EllysApartmentEndTableGluePanController : MonoBehaviour {

	public GameObject Glue;
	public GameObject ChipOnTable;
	public GameObject ChipOnCup;
	public GameObject Brush;
	
	// Use this for initialization
	void Start ()
	{
		// The brush hides itself when its sprite animation ends, separately from when the tween
		// sequence ends.
		Brush.GetComponent<tk2dSpriteAnimator>().AnimationCompleted = GlueComplete;
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	/**
	 * @see MonoBehaviour#OnMouseUpAsButton()
	 */
	void OnMouseUpAsButton()
	{
		if(GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.GlueBrush)
		{
			SequenceParms glueAppParms = new SequenceParms();
			glueAppParms.AutoKill(true);
			glueAppParms.OnComplete(CupFixAnimationComplete);
			Sequence glueAppear = new Sequence(glueAppParms);
			// Timeline: glue fades from 0.6 to 1.6 s, the table chip fades from 5.4 to 6.4 s, the
			// cup chip fades in from 6.4 to 7.4 s, and then the completion callback runs.
			glueAppear.AppendInterval(0.6f);
			glueAppear.Append(HOTween.To(this.Glue.GetComponent<tk2dSprite>(), 1f, new TweenParms().Prop("color", Color.clear)));
			glueAppear.AppendInterval(3.8f);
			glueAppear.Append(HOTween.To(this.ChipOnTable.GetComponent<tk2dSprite>(), 1f, new TweenParms().Prop("color", Color.clear)));
			glueAppear.Append(HOTween.To(this.ChipOnCup.GetComponent<tk2dSprite>(), 1f, new TweenParms().Prop("color", Color.white)));

			GameManager.Instance.HUD.BlockInput();
			GameManager.Instance.State.IsEllysApartmentEndTableGluePainted = true;
			GameManager.Instance.State.IsEllysApartmentEndTableChipPlaced = true;
			GameManager.Instance.HUD.RemoveItemFromInventory(HUDController.InventoryItem.GlueBrush);
			this.Brush.SetActive(true);
			this.Brush.GetComponent<tk2dSpriteAnimator>().Play();
			glueAppear.Play();
		}
	}
	
	private void CupFixAnimationComplete()
	{
		// Pairs with BlockInput in the click handler; without this call input would stay locked.
		GameManager.Instance.HUD.AllowInput();
		this.ChipOnTable.SetActive(false);
	}
	
	private void GlueComplete(tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip)
	{
		this.Brush.SetActive(false);
	}
}
