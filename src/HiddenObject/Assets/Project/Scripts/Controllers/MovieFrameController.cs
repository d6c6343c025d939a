/*
 * Runs the letterbox frame shown around cutscenes, along with the subtitle label, the skip button
 * and a full-screen text overlay, all animated with HOTween. ShowFrame slides TopFrame and
 * BottomFrame in and hides the HUD bottom panel; its completion callback then fades in the skip
 * panel for skippable scenes. HideFrame blocks input and slides the frames back out.
 * HideFrameComplete restores input and the bottom panel and deactivates this object. Completion
 * callbacks chain these steps, so each later step runs only after its tween has finished.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;
using System;

public class MovieFrameController : MonoBehaviour
{
    [Serializable]
    public class ScriptElement
    {
        public float TimeOffset = 0.0f;
        public float Duration = 0.0f;
        public string Text = string.Empty;
    }

    public GameObject SkipDialogPanel;
    public GameObject Script;
    public GameObject Mask;
    public GameObject FullScreenScript;

    /// <summary>
    /// Set only by ShowFrame with a non-null argument; Advance calls Skip on it.
    /// </summary>
    private AVProCutSceneController CutScene = null;
    private Holoville.HOTween.Sequence ScriptAnimationSequence = null;
    private UILabel ScriptLabel = null;

    /// <summary>
    /// While true, Update re-applies the dimmed mask colour every frame, holding the mask at 0.705
    /// alpha.
    /// </summary>
    private bool m_bForceMaskColor = false;

    private void Start()
    {
        ScriptLabel = Script.GetComponent<UILabel>();
        Script.GetComponent<UILabel>().width = 980;
    }

    private void Update()
    {
        if (m_bForceMaskColor)
        {
            Mask.GetComponent<UISprite>().color = new Color(0.0f, 0.0f, 0.0f, 0.705f);
        }
    }

    private void OnEnable()
    {
    }

    // Full-Screen Script

    public void ShowFullScreenScript()
    {
        // Label and mask start fully transparent and fade in over one second after a two-second
        // delay, so they reach full colour three seconds after the call.
        FullScreenScript.GetComponent<UILabel>().color = Color.clear;
        FullScreenScript.SetActive(true);
        // Passing null slides the frames in without replacing the stored cutscene.
        ShowFrame(null);

        Color toColor = new Color(0.0f, 0.0f, 0.0f, 0.705f);

        Mask.GetComponent<UISprite>().color = Color.clear;
        Mask.SetActive(true);

        HOTween.To(FullScreenScript.GetComponent<UILabel>(), 1.0f, new TweenParms().Prop("color", Color.white).Delay(2.0f).OnComplete(ShowFullScreenScriptComplete));
        HOTween.To(Mask.GetComponent<UISprite>(), 1.0f, new TweenParms().Prop("color", toColor).Delay(2.0f));
    }

    public void ShowFullScreenScriptComplete()
    {
        m_bForceMaskColor = true;
    }

    public void HideFullScreenScript()
    {
        m_bForceMaskColor = false;
        // Clearing the flag first lets the mask fade-out below take effect instead of being
        // overwritten by Update.
        HideFrame();

        HOTween.To(Mask.GetComponent<UISprite>(), 1.0f, new TweenParms().Prop("color", Color.clear));
        HOTween.To(FullScreenScript.GetComponent<UILabel>(), 1.0f, new TweenParms().Prop("color", Color.clear).OnComplete(HideFullScreenScriptComplete));
    }

    public void HideFullScreenScriptComplete()
    {
        Mask.SetActive(false);
        FullScreenScript.SetActive(false);
    }

    public void ShowFrame(AVProCutSceneController cutScene)
    {
        Debug.Log("MovieFrameController: ShowFrame");
        GameManager.Instance.HUD.HideBottomPanel();

        HOTween.To(gameObject.transform.FindChild("TopFrame"), 2.0f, new TweenParms().Prop("localPosition", new Vector3(0.0f, 336.0f, 0.0f)));
        HOTween.To(gameObject.transform.FindChild("BottomFrame"), 2.0f, new TweenParms().Prop("localPosition", new Vector3(0.0f, -336.0f, 0.0f)).OnComplete(ShowFrameComplete));

        if (cutScene != null)
        {
            CutScene = cutScene;
        }
    }

    public void ShowFrameComplete()
    {
        Debug.Log("MovieFrameController: ShowFrameComplete");
        if (GameManager.Instance.State.ActiveScene.GetComponent<HOScene>().IsSkippable)
        {
            // The button stays disabled until the three-second panel fade ends in
            // ShowSkipButtonComplete.
            SkipDialogPanel.transform.FindChild("SkipDialogButton").GetComponent<UIButton>().isEnabled = false;
            SkipDialogPanel.SetActive(true);
            SkipDialogPanel.GetComponentInChildren<UISprite>().width = 132;

            HOTween.To(SkipDialogPanel.GetComponent<UIPanel>(), 3.0f, new TweenParms().Prop("alpha", 1.0f).OnComplete(ShowSkipButtonComplete));
        }
    }

    public void ShowSkipButtonComplete()
    {
        SkipDialogPanel.transform.FindChild("SkipDialogButton").GetComponent<UIButton>().isEnabled = true;
    }

    public void ShowScriptElement(ScriptElement script)
    {
        SequenceParms sp = new SequenceParms();
        // Auto-killed after playing, so a new sequence is built for every script element.
        sp.AutoKill(true);
        ScriptAnimationSequence = new Holoville.HOTween.Sequence(sp);

        ScriptLabel.text = script.Text;
        ScriptAnimationSequence.Append(HOTween.To(ScriptLabel, 0.50f, new TweenParms().Prop("color", Color.white)));
        // The text fades in for 0.5 s, holds for Duration minus 0.5 s, then fades out for 0.5 s;
        // for Duration 3 that is 0.5 + 2.5 + 0.5 = 3.5 s on screen.
        ScriptAnimationSequence.AppendInterval(script.Duration - 0.50f);
        ScriptAnimationSequence.Append(HOTween.To(ScriptLabel, 0.50f, new TweenParms().Prop("color", Color.clear)));

        ScriptAnimationSequence.Play();
    }

    public void HideFrame()
    {
        Debug.Log("MovieFrameController: HideFrame");
        // Input stays blocked until HideFrameComplete, three seconds later: a one-second delay
        // plus a two-second slide.
        GameManager.Instance.HUD.BlockInput();

        SkipDialogPanel.GetComponent<UIPanel>().alpha = 0.0f;
        SkipDialogPanel.SetActive(false);

        HOTween.To(gameObject.transform.FindChild("Script").GetComponent<UILabel>(), 1.0f, new TweenParms().Prop("color", Color.clear));
        // The frames move to ±432, past their shown positions of ±336; only TopFrame's completion
        // callback finishes the hide.
        HOTween.To(gameObject.transform.FindChild("TopFrame"), 2.0f, new TweenParms().Prop("localPosition", new Vector3(0.0f, 432.0f, 0.0f)).Delay(1.0f).OnComplete(HideFrameComplete));
        HOTween.To(gameObject.transform.FindChild("BottomFrame"), 2.0f, new TweenParms().Prop("localPosition", new Vector3(0.0f, -432.0f, 0.0f)).Delay(1.0f));
    }

    private void HideFrameComplete()
    {
        Debug.Log("MovieFrameController: HideFrameComplete");
        GameManager.Instance.HUD.AllowInput();
        GameManager.Instance.HUD.ShowBottomPanel();
        GameManager.Instance.HUD.AllowInput();
        gameObject.SetActive(false);
    }

    public void Advance()
    {
        // Needs ShowFrame to have been given a cutscene earlier; otherwise CutScene is null.
        CutScene.Skip();
    }
}
