/*
 * Activates a HOTween component, blocks HUD input and restarts its first generated tweener.
 * OnTweenCompleted restores input and completes this step only when the given id equals this
 * step's id.
 */
using UnityEngine;

public class HOAnimationTween : HOAnimation
{
    public HOTweenComponent tween;
    public int id;

    public override void Animate()
    {
        if (tween != null)
        {
            tween.gameObject.SetActive(true);
            tween.Start();
            GameManager.Instance.HUD.BlockInput();
            Debug.Log("HOAnimationTween: Playing tween at " + Time.realtimeSinceStartup);

            // Start is called directly beforehand, and the first generated tweener is expected to
            // exist.
            tween.generatedTweeners[0].Restart();
        }
        else
        {
            OnAnimationCompleted();
        }
    }

    private void OnTweenCompleted(int animId)
    {
        if (id == animId)
        {
            GameManager.Instance.HUD.AllowInput();
            Debug.Log("HOAnimationTween: Tween completed at " + Time.realtimeSinceStartup);
            OnAnimationCompleted();
        }
    }
}
