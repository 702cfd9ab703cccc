/*
 * Trigger object that moves itself to a random x within the given range at y 0 and fires the
 * Animator's Activate trigger. DeActivate fires DeActivate after the base call.
 */
using UnityEngine;

public class BubbleStaticSplitter : TriggerObject
{
    public Animator CurrentAnimator;

    public void Activate(int animTypeValue, int animVarientValue, float minBoundryValue, float maxBoundryValue)
    {
        float boundryValue = Random.Range(minBoundryValue, maxBoundryValue);
        Vector2 NewPosition = new Vector2(boundryValue, 0);

        gameObject.transform.position = NewPosition;
         CurrentAnimator.SetTrigger(AnimationStatus.Activate.ToString());
    }
    public override void DeActivate()
    {
        base.DeActivate();
         CurrentAnimator.SetTrigger(AnimationStatus.DeActivate.ToString());
    }
}
