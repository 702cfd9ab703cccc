/*
 * Base class for UI screens. Show records the previous and current screen in static fields,
 * activates the object, fires the Show trigger and makes the CanvasGroup interactable half a
 * second later; Hide turns interaction off and deactivates the object. Button handlers publish the
 * screen type and button type through an instance event, so a listener subscribes to each screen
 * separately.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;

/// <summary>
/// Pairs the screen a click came from with the button pressed, so one handler can tell the same
/// button apart on different screens.
/// </summary>
public class UIButtonSelectedEventArgs : EventArgs
{
    public UIScreenType ScreenType;
    public UIButtonType ButtonType;
    public UIButtonSelectedEventArgs(UIScreenType screenType,UIButtonType buttonType)
    {
        ScreenType = screenType;
        ButtonType = buttonType;
    }
}

public class UIScreenController : MonoBehaviour {
    /// <summary>
    /// Shared by all screens; it holds the last screen shown, is updated only by Show and is not
    /// cleared by Hide.
    /// </summary>
    public static UIScreenController CurrentScreenController = null;
    public static UIScreenController PreviousScreenController;

    [Header("Common")]
    public UIScreenType CurrentScreenType;
    public CanvasGroup CurrentCanvasGroup;
    public Animator ScreenAnimator;

    public event EventHandler<UIButtonSelectedEventArgs> UIButtonSelected;
    private void OnUIButtonSelected(UIButtonSelectedEventArgs args)
    {
        if(UIButtonSelected!=null)
        {
            UIButtonSelected(this, args);
        }
    }

    public virtual void Show()
    {
        PreviousScreenController = CurrentScreenController;
        CurrentScreenController = this;

        gameObject.SetActive(true);
        ScreenAnimator.SetTrigger(AnimationStatus.Show.ToString());
        // The object must be activated first because a coroutine cannot start on an inactive
        // object; stopping earlier coroutines leaves only one 0.5 s delay pending.
        StopAllCoroutines();
        StartCoroutine(EnableInteraction());
    }
    IEnumerator EnableInteraction()
    {
        yield return new WaitForSeconds(0.5f);
        CurrentCanvasGroup.interactable = true;
    }
    public virtual void Refresh()
    {
        
    }
    public virtual void Hide()
    {
        // Deactivating the object also stops the enable coroutine, so a Hide within 0.5 s of Show
        // leaves the group non-interactable.
        CurrentCanvasGroup.interactable = false;
        gameObject.SetActive(false);
    }
    public void RestartButtonClicked()
    {
        // The click sound plays only when an audio player instance exists; the purchase and
        // Facebook handlers play no sound.
        if(AudioPlayerController.Instance!=null)
        {
            AudioPlayerController.Instance.PlayAudioClip(AudioClipRef.ButtonClick);
        }
        OnUIButtonSelected(new UIButtonSelectedEventArgs(CurrentScreenType, UIButtonType.Restart));
    }
    public void FaceBookButtonClicked()
    {
        if(AudioPlayerController.Instance!=null)
        {
            AudioPlayerController.Instance.PlayAudioClip(AudioClipRef.ButtonClick);
        }
        OnUIButtonSelected(new UIButtonSelectedEventArgs(CurrentScreenType, UIButtonType.FBPost));
    }
    public void PurchaseButtonClicked()
    {
        OnUIButtonSelected(new UIButtonSelectedEventArgs(CurrentScreenType, UIButtonType.Purchase));
    }
    public void PurchaseContinueButtonClicked()
    {
        OnUIButtonSelected(new UIButtonSelectedEventArgs(CurrentScreenType, UIButtonType.PurchaseContinue));
    }
    public void PurchaseCancelButtonClicked()
    {
        OnUIButtonSelected(new UIButtonSelectedEventArgs(CurrentScreenType, UIButtonType.PurchaseCancel));
    }
    public void FacebookContinueButtonClicked()
    {
        OnUIButtonSelected(new UIButtonSelectedEventArgs(CurrentScreenType, UIButtonType.FacebookContinue));
    }
    public void FacebookCancelButtonClicked()
    {
        OnUIButtonSelected(new UIButtonSelectedEventArgs(CurrentScreenType, UIButtonType.FacebookCancel));
    }
    public void RestoreButtonClicked()
    {
        OnUIButtonSelected(new UIButtonSelectedEventArgs(CurrentScreenType, UIButtonType.Restore));
    }
}
