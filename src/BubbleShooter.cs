/*
 * Trigger object that stays live for about 0.2 seconds once activated. Activate enables its
 * collider and sprite and restarts a timer. Update calls DeActivate once the timer passes 0.2
 * seconds, which disables both again.
 */
using UnityEngine;

public class BubbleShooter : TriggerObject
{
    public Animator CurrentAnimator;
    public Collider2D CurrentCollider;
    [HideInInspector]
    public bool IsActive; 

    /// <summary>
    /// Seconds since Activate; reset to 0 both on activation and on deactivation.
    /// </summary>
    public float ActiveTime;

    public void Activate()
    {
        ActiveTime = 0;
        CurrentCollider.enabled = true;
        GetComponent<SpriteRenderer>().enabled = true;
        IsActive = true;
        CurrentAnimator.SetTrigger(AnimationStatus.Activate.ToString());

    }

    public override void DeActivate()
    {
        base.DeActivate();
        ActiveTime = 0;
        CurrentCollider.enabled = false;
        GetComponent<SpriteRenderer>().enabled = false;
        IsActive = false;
        CurrentAnimator.SetTrigger(AnimationStatus.DeActivate.ToString());
    }

    private void Update()
    {
        // Update does nothing while inactive, so the timer counts only after Activate.
        if(!IsActive)
        {
            return;
        }
        
        ActiveTime += Time.deltaTime;
        if(ActiveTime > 0.2f)
        {
            DeActivate();
        }
    }
}
