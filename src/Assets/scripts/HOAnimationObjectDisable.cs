/*
 * Toggles two object lists as an animation step, optionally after a delay. The enable list is
 * activated first, then the disable list is deactivated, then completion is reported.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HOAnimationObjectDisable : HOAnimation
{
    public float timeBeforeDisable;
    public List<GameObject> objectsToEnable = new List<GameObject>();
    public List<GameObject> objectsToDisable = new List<GameObject>();

    public override void Animate()
    {
        // A zero or negative delay toggles within this call; a positive one waits that many scaled
        // seconds in a coroutine.
        if (timeBeforeDisable > 0)
        {
            StartCoroutine(DelayedDisable());
        }
        else
        {
            DisableObjects();
        }
    }

    private IEnumerator DelayedDisable()
    {
        yield return new WaitForSeconds(timeBeforeDisable);
        DisableObjects();
    }
    private void DisableObjects()
    {
        foreach ( GameObject obj in objectsToEnable)
        {
            obj.SetActive(true);
        }
        foreach (GameObject obj in objectsToDisable)
        {
            obj.SetActive(false);
        }
        OnAnimationCompleted();
    }
}
