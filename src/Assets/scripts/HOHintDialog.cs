/*
 * Hint that queues a configurable dialog line on the HUD and reports activity from a serialized
 * flag.
 */
using UnityEngine;

public class HOHintDialog : HOHint
{
    [SerializeField]
    private bool isActivity;
    [SerializeField]
    private string dialog = @"There is nothing more to do here at the moment.";

    protected override void DoShowHint()
    {
        GameManager.Instance.HUD.QueueDialog(dialog);
    }

    protected override bool DoIsActivity()
    {
        return isActivity;
    }
}
