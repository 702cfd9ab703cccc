/*
 * Plays and stops a swipe effect by firing Activate or DeActivate triggers on one Animator.
 */
using UnityEngine;

public class SwipeEffectController : MonoBehaviour
{
    public Animator CurrentAnimator;
    // Use this for initialization
    void Awake()
    {
        // Starts in the stopped state as soon as the object loads.
        CurrentAnimator.SetTrigger("DeActivate");
    }

    public void PlayEffect()
    {
        CurrentAnimator.SetTrigger("Activate");
    }

    public void StopEffect()
    {
        CurrentAnimator.SetTrigger("DeActivate");

    }

}
