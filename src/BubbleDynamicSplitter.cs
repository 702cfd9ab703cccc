/*
 * Trigger object whose Activate passes the animation type and variant to its Animator, places the
 * parent at a random x within the range, then fires Activate. DeActivate fires the opposite
 * trigger after the base call.
 */
using UnityEngine;

public class BubbleDynamicSplitter : TriggerObject
{
    public Animator CurrentAnimator;

    public void Activate( int animTypeValue, int animVarientValue, float minBoundryValue, float maxBoundryValue )
    {
        CurrentAnimator.SetInteger("AnimationType", animTypeValue);
        CurrentAnimator.SetInteger("AnimationVarient", animVarientValue);   
        
        float boundryValue = Random.Range(minBoundryValue, maxBoundryValue);
        Vector2 NewPosition = new Vector2(boundryValue, 0);
        // The parent moves, not this object, and its y is reset to 0.
        gameObject.transform.parent.position = NewPosition;
        CurrentAnimator.SetTrigger(AnimationStatus.Activate.ToString());

    }

    public override void DeActivate()
    {
        base.DeActivate();
        CurrentAnimator.SetTrigger(AnimationStatus.DeActivate.ToString());
    }
}
