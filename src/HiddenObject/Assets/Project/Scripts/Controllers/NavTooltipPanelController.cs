/*
 * Animates the navigation tooltip, which is a label placed between left and right end sprites and
 * a stretchable centre sprite. Each show cancels the previous animation, resets the pieces to
 * their collapsed size, and builds a new sequence that the hide methods later play backwards. A
 * flag set by ShowInventoryTooltip stops HideTooltip from closing an inventory tooltip, so only
 * HideInventoryTooltip closes one.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Plugins;

public class NavTooltipPanelController : MonoBehaviour
{
    public UILabel TooltipLabel;
    private Holoville.HOTween.Sequence TooltipAnimationSequence;
    public GameObject CenterSprite;
    public GameObject LeftSprite;
    public GameObject RightSprite;

    private bool m_bIsForInventory = false;

    private void Start()
    {
        Debug.Log("NavTooltipPanelController: Start");
        SequenceParms sp = new SequenceParms();
        sp.AutoKill(false);
        // Created empty so that Cancel and the hide methods have a sequence before the first show.
        TooltipAnimationSequence = new Holoville.HOTween.Sequence(sp);
        GetComponent<UIPanel>().depth = 7;
    }

    private void Update()
    {
    }

    public void Cancel()
    {
        // Rewinding before killing returns the tweened values to their start; the values below
        // then restore the collapsed layout, with the sides at ±8 and a 16 by 34 centre.
        TooltipAnimationSequence.Rewind();
        TooltipAnimationSequence.Kill();
        TooltipLabel.color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
        LeftSprite.transform.localPosition = new Vector3(-8.0f, 0.0f, 0.0f);
        RightSprite.transform.localPosition = new Vector3(8.0f, 0.0f, 0.0f);
        CenterSprite.GetComponent<UISprite>().width = 16;
        CenterSprite.GetComponent<UISprite>().height = 34;
    }

    public void ShowInventoryTooltip(string tooltipText, Vector3 position)
    {
        m_bIsForInventory = true;
        DoShowTooltip(tooltipText, position);
    }

    public void ShowTooltip(string tooltipText, Vector3 position)
    {
        m_bIsForInventory = false;
        DoShowTooltip(tooltipText, position);
    }

    private void DoShowTooltip(string tooltipText, Vector3 position)
    {
        float waitingDuration = 0.25f;

        gameObject.transform.localPosition = position;
        Cancel();

        TooltipLabel.text = tooltipText;
        // The label is measured after its text is set, and its size drives the widths below.
        Vector2 textSize = TooltipLabel.localSize;

        SequenceParms sp = new SequenceParms();
        // Not auto-killed, so the hide methods can reverse it with PlayBackwards.
        sp.AutoKill(false);
        sp.OnComplete(ShowTooltipComplete);
        TooltipAnimationSequence = new Holoville.HOTween.Sequence(sp);

        TooltipAnimationSequence.AppendInterval(waitingDuration);
        TooltipAnimationSequence.Append(HOTween.To(gameObject.GetComponent<UIPanel>(), 0.3f, new TweenParms().Prop("alpha", 0.9f)));
        // After a 0.25 s wait the panel fades to 0.9 alpha, and at 0.4 s the centre and sides
        // start growing. For text 100 wide the centre goes to 110, and the sides, moving relative
        // to ±8, end at -58 and 58.
        TooltipAnimationSequence.Insert(waitingDuration + 0.15f, HOTween.To(CenterSprite.GetComponent<UISprite>(), 0.3f, new TweenParms().Prop("width", (int)(Mathf.Ceil(textSize.x) + 10.0f))));
        TooltipAnimationSequence.Insert(waitingDuration + 0.15f, HOTween.To(LeftSprite.transform, 0.3f, new TweenParms().Prop("localPosition", new PlugVector3X(-1.0f * textSize.x / 2.0f), true)));
        TooltipAnimationSequence.Insert(waitingDuration + 0.15f, HOTween.To(RightSprite.transform, 0.3f, new TweenParms().Prop("localPosition", new PlugVector3X(textSize.x / 2.0f), true)));
        TooltipAnimationSequence.Append(HOTween.To(TooltipLabel, 0.15f, new TweenParms().Prop("color", Color.white)));
        Debug.Log("ShowTooltip: Recreated tween");
        TooltipAnimationSequence.Play();
        Debug.Log("ShowTooltip: Start tween");
    }

    public void ShowTooltipComplete()
    {
        int width = CenterSprite.GetComponent<UISprite>().width;
        Vector3 localPos = CenterSprite.transform.localPosition;
        Debug.Log("ShowTooltipComplete: " + width + " " + localPos);
    }

    public void HideTooltip()
    {
        if (!m_bIsForInventory) {
            TooltipAnimationSequence.PlayBackwards();
        }
    }

    public void HideInventoryTooltip() {
        TooltipAnimationSequence.PlayBackwards();
        m_bIsForInventory = false;
    }
}
