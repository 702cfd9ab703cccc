/*
 * Steps a tutorial overlay through its panels one click at a time and raises HUDTutorialDismissed
 * after the last one. Show plays the overlay's Show trigger. Like each later step, it ignores
 * clicks for half a second through the Active coroutine. Each click deactivates the current
 * description and activates the next panel and description, and the final step activates every
 * panel together.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HUDTutorial : MonoBehaviour {

    public Animator HUDAnimatior;
    /// <summary>
    /// Current step. DiscriptionAnimatorList needs one more entry than AnimatorList, because the
    /// final step uses index AnimatorList.Count.
    /// </summary>
    private int index;

    public List<Animator> AnimatorList;

    public List<Animator> DiscriptionAnimatorList;

    /// <summary>
    /// False while the half-second input pause runs. Update ignores clicks until Active sets it
    /// back.
    /// </summary>
    private bool isActive;

    public event EventHandler<EventArgs> HUDTutorialDismissed;

    private void OnHUDTutorialDismissed(EventArgs args)
    {
        if (HUDTutorialDismissed != null)
        {
            HUDTutorialDismissed(this, args);
        }
    }

    public void Show()
    {
        isActive = false;
        HUDAnimatior.SetTrigger("Show");
        StartCoroutine(Active());
    }

    IEnumerator Active()
    {
        yield return new WaitForSeconds(0.5f);
        isActive = true;
    }

    void Update()
    {
        if (!isActive)
        {
            return;
        }

        if (Input.GetMouseButtonDown(0))
        {
            DiscriptionAnimatorList[index].SetTrigger("DeActive");

            // Checked before the less-than branch. At the last panel, index moves past the end to
            // the closing description and all panels activate. With three panels, clicks at index
            // 0 and 1 step forward, the click at index 2 shows all panels, and the next click
            // dismisses.
            if(index == AnimatorList.Count - 1)
            {
                index++;
                isActive = false;
                StartCoroutine(Active());
                
                DiscriptionAnimatorList[index].SetTrigger("Active");

                foreach (Animator animator in AnimatorList)
                {
                    animator.SetTrigger("Active");
                }

                if (AudioPlayerController.Instance != null)
                {
                    AudioPlayerController.Instance.PlayAudioClip(AudioClipRef.ButtonClick, 0);
                }
                return;
            }

            if (index < AnimatorList.Count - 1)
            {
                AnimatorList[index].SetTrigger("DeActive");

                index++;
                isActive = false;

                AnimatorList[index].SetTrigger("Active");
                DiscriptionAnimatorList[index].SetTrigger("Active");

                if (AudioPlayerController.Instance != null)
                {
                    AudioPlayerController.Instance.PlayAudioClip(AudioClipRef.ButtonClick, 0);
                }
                
                StartCoroutine(Active());
                return;
            }
            
            // Reached only after index has moved past the last panel.
            if (index >= AnimatorList.Count)
            {
                if (AudioPlayerController.Instance != null)
                {
                    AudioPlayerController.Instance.PlayAudioClip(AudioClipRef.ButtonClick, 0);
                }
                OnHUDTutorialDismissed(EventArgs.Empty);
            }
        }
    }
}
