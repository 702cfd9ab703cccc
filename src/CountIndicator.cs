/*
 * Drives an Animator between Activate and DeActivate triggers named by AnimationStatus members,
 * and on activation writes a count into two text fields; Awake deactivates it first.
 */
using UnityEngine;
using UnityEngine.UI;

public class CountIndicator : MonoBehaviour {
    public HUDIndicatorType HUDIndicatorType;
    public Animator CurrentAnimator;
    public Text CountRef;
    public Text CountOverlayRef;
    public void Awake()
    {
        DeActivate();
    }
    public void DeActivate()
    {
        CurrentAnimator.SetTrigger(AnimationStatus.DeActivate.ToString());
    }
    public void Activate()
    {
        // Stays 0 for types other than Slack and Wipper; otherwise it is the stored count plus
        // one, so a stored 2 shows 3.
        int Count = 0;
        switch (HUDIndicatorType)
        {
            case HUDIndicatorType.Slack:
                Count = GameSlackCount.GetCurrentGameSlackCount() + 1;
               break;
            case HUDIndicatorType.Wipper:
                Count = GameWiperCount.GetCurrentGameWiperCount() + 1;
                break;
        }
        CountRef.text = Count.ToString();
        CountOverlayRef.text = Count.ToString();
        CurrentAnimator.SetTrigger(AnimationStatus.Activate.ToString());
    }
}
