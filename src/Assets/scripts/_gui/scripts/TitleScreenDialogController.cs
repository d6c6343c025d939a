/*
 * Shows short text messages in a dialog panel. A Mask sprite slides to y 349, the DialogText label
 * fades in, holds for two seconds and fades out, then the mask slides back to y 419 and the panel
 * is deactivated. A message that arrives while the panel is already active replaces the label
 * text, cuts the running sequence short and restarts the fade cycle.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;

public class TitleScreenDialogController : MonoBehaviour {	

	public GameObject DialogPanel;
	Sequence DialogAnimationSequence;
	
	private void EndDialogText() {
		UISprite maskSprite = DialogPanel.transform.FindChild("Mask").GetComponent<UISprite>();

		TweenParms tp = new TweenParms();
				
		tp.Prop("localPosition", new Vector3(0,419,1));
		tp.OnComplete( ()=>{ DialogPanel.SetActive(false); } );

		HOTween.To(maskSprite.gameObject.transform, 0.25f, tp);
	}
	
	private void UpdateDialogText() {				
		UILabel dialogLabel = DialogPanel.transform.FindChild("DialogText").GetComponent<UILabel>();
		
		SequenceParms sp = new SequenceParms();
		sp.OnComplete( EndDialogText );
		// The sequence is kept in a field so a later QueueDialog can complete it early.
		DialogAnimationSequence = new Sequence(sp);		
		
		TweenParms tpFadeIn = new TweenParms();
		tpFadeIn.Prop("color", Color.white);
		TweenParms tpFadeOut = new TweenParms();
		tpFadeOut.Prop("color", Color.clear);

		DialogAnimationSequence.Append(HOTween.To(dialogLabel, 0.5f, tpFadeIn));
		DialogAnimationSequence.AppendInterval(2);
		DialogAnimationSequence.Append(HOTween.To(dialogLabel, 0.5f, tpFadeOut));
		DialogAnimationSequence.Play();
	}
	
	public void QueueDialog(string dialog) {
		
		if(!DialogPanel.activeSelf) {
			DialogPanel.SetActive(true);
			UISprite maskSprite = DialogPanel.transform.FindChild("Mask").GetComponent<UISprite>();
			TweenParms tp = new TweenParms();
					
			tp.Prop("localPosition", new Vector3(0,349,1));
			tp.OnComplete(UpdateDialogText);
			
			UILabel dialogLabel = DialogPanel.transform.FindChild("DialogText").GetComponent<UILabel>();
			// The text is set before the mask tween, so it is already in place when
			// UpdateDialogText starts the fade once the tween completes.
			dialogLabel.text = dialog;

			HOTween.To(maskSprite.gameObject.transform, 0.5f, tp);
		} else {
			UILabel dialogLabel = DialogPanel.transform.FindChild("DialogText").GetComponent<UILabel>();
			dialogLabel.text = dialog;
			
			// Finish last animation, and move onto the next
			if(DialogAnimationSequence != null) {
				// Completing the sequence fires EndDialogText, which starts the mask slide-out
				// that would deactivate the panel.
				DialogAnimationSequence.Complete();
			}
			
			// Killing the mask's tweens here cancels that slide-out, so the panel stays active and
			// the mask is sent back to 349 instead.
			HOTween.Kill(DialogPanel.transform.FindChild("Mask"));
			HOTween.To(DialogPanel.transform.FindChild("Mask").gameObject.transform, 0.5f, 
			                   new TweenParms().Prop("localPosition", new Vector3(0,349,1)));
			UpdateDialogText();
		}
	}
}
