/*
 * Hint that draws a sparkle at this object's position and always counts as an activity.
 */
using UnityEngine;

public class HOHintPosition : HOHint
{
    protected override void DoShowHint()
    {
        GameManager.Instance.HUD.DrawHintSparkle(transform.position);
    }

    protected override bool DoIsActivity()
    {
        return true;
    }
}
