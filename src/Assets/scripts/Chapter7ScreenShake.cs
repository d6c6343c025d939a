/*
 * Shakes this object up and down without end once the game state shows the Thomas-grabbing-crystal
 * scene has played. The sequence is built in Start but started from Update, and isShaking keeps
 * Play from being called more than once.
 */
using UnityEngine;

public class Chapter7ScreenShake : MonoBehaviour {
	
	private Holoville.HOTween.Sequence m_sequence;
	private bool isShaking;

    void Start()
    {
        // Loops set to -1 repeat forever; each pass moves up 1 unit and back down 1 unit, 0.1 s
        // each, relative to the current position.
        this.m_sequence = new Holoville.HOTween.Sequence(new Holoville.HOTween.SequenceParms().Loops(-1, Holoville.HOTween.LoopType.Restart));
        this.m_sequence.Append(Holoville.HOTween.HOTween.To(this.gameObject.transform, 0.1f, new Holoville.HOTween.TweenParms().Prop("localPosition", new Vector3(0.0f, 1.0f, 0.0f), true)));
        this.m_sequence.Append(Holoville.HOTween.HOTween.To(this.gameObject.transform, 0.1f, new Holoville.HOTween.TweenParms().Prop("localPosition", new Vector3(0.0f, -1.0f, 0.0f), true)));
    }

    void Update()
    {
        if(GameManager.Instance.State.IsCenterIslandThomasGrabbingCrystalPlayed && !this.isShaking){
		    this.isShaking = true;
            this.m_sequence.Play();	
		}
    }
}
