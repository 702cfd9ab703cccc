/*
 * Switches an Animator with Activate and DeActivate triggers and starts deactivated from Awake;
 * the controller must define triggers with those names.
 */
using UnityEngine;

public class TimmerIndicator : MonoBehaviour {
    public Animator SlackTimmerAnimator;
    public void Awake()
    {
        DeActivate();
    }
    public void Activate()
    {
        SlackTimmerAnimator.SetTrigger(AnimationStatus.Activate.ToString());
    }
    public void DeActivate()
    {
        SlackTimmerAnimator.SetTrigger(AnimationStatus.DeActivate.ToString());
    }
}
