/*
 * Moves the path object's own transform along its HOPath with HOTween, at linear ease over
 * duration seconds. It can optionally face along the path and loop, and it reports completion from
 * HOTween's OnComplete callback.
 */
using UnityEngine;
using Holoville.HOTween.Path;
using Holoville.HOTween;
using Holoville.HOTween.Plugins;

public class HOAnimationTweenPath : HOAnimation
{
    public HOPath tween;
    public bool loop;
    public float duration = 1.0f;
    public bool orientToPath = true;

    public override void Animate()
    {
        if (tween != null)
        {
            TweenParms parms = new TweenParms();
            PlugVector3Path pathPlugin = tween.MakePlugVector3Path();

            if (orientToPath)
            {
                // OrientToPath returns the plugin to use, so the result is reassigned.
                pathPlugin = pathPlugin.OrientToPath();
            }

            parms.Prop("position", pathPlugin);

            if (loop)
            {
                // A loop count of -1 repeats forever with Restart, so OnComplete never fires and
                // the step never reports completion.
                parms.Loops(-1, LoopType.Restart);
            }

            parms.Ease(EaseType.Linear);

            parms.OnComplete(OnTweenCompleted);

            tween.gameObject.SetActive(true);

            Debug.Log("HOAnimationTweenPath: Playing tween at " + Time.realtimeSinceStartup);

            HOTween.To(tween.transform, duration, parms);
        }
        else
        {
            OnAnimationCompleted();
        }
    }

    private void OnTweenCompleted()
    {
        Debug.Log("HOAnimationTween: Tween completed at " + Time.realtimeSinceStartup);
        OnAnimationCompleted();
    }
}
