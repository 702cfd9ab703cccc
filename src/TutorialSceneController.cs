/*
 * Runs the tutorial scene as a state machine on CurrentStep, driven by static bubble events and by
 * coroutines that pause play and show hint animations. Start spawns one Tripple bubble. In Step1
 * to Step3, each bubble jump starts that step's coroutine, which highlights the matching bubble,
 * pauses play and opens input. Each correct blast advances the step and spawns the split bubbles.
 * Step4 and the Slack step wait until every bubble is removed. The slack and wiper steps wait for
 * one-shot controller events, and the wiper hands over to UIStep.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TutorialSceneController : MonoBehaviour
{
    [Header("MainController")]
    public TutorialBubbleController TutorialBubbleController;
    public FloorController FloorController;   
    public TutorialHudController TutorialHudController;
    public BubbleSlackController BubbleSlackController;
    public HUDTutorial HUDTutorial;
    
    [Header("GamePlay Explore Animator")]
    public Animator TrippleBubbleExplore;
    public Animator DoubleBubbleExplore;
    public Animator SingleBubbleExplore;
    public Animator SlowMotionExplore;
    public Animator WiperMotionExplore;
    public Animator ClearAllExplore;
    public Animator SlackTouchIndicator;
    public Animator WiperTouchIndicator;

    [Header("SwipeEffect Explore Animator")]
    public SwipeEffectController SwipeEffectController;


    /// <summary>
    /// Tutorial stage; the blast and jump listeners act only when it matches their case, and it
    /// changes only in those listeners and in SlashStep and WiperStep.
    /// </summary>
    private TutorialSteps CurrentStep;
    /// <summary>
    /// Bubble highlighted by the latest Step1, Step2 or Step3 coroutine, compared by reference in
    /// the Step3 blast check.
    /// </summary>
    private Bubble CurrentBubble;
    /// <summary>
    /// True while a step coroutine is waiting, so repeated jumps in the same step do not start
    /// overlapping copies.
    /// </summary>
    private bool IsStepRunning;
    /// <summary>
    /// Set by the slack listener; until then, blasts during the Slack step are ignored and leave
    /// their bubbles in the controller.
    /// </summary>
    private bool bubbleSlackActivated;
    /// <summary>
    /// Keeps the ClearAll hint from being triggered again on every blast in the Slack step.
    /// </summary>
    private bool clearAllRunning;
    private void Awake()
    {
        CurrentStep = TutorialSteps.Step1;
        // Set in Awake, so the mode is in place before any Start in the scene runs.
        GamePlayMode.CurrentGamePlayMode = PlayMode.Tutorial;

        // Bubble events are static, so subscribing here already catches the bubble spawned in
        // Start.
        Bubble.BubbleBlast += BubbleBlastEventListener;
        Bubble.BubbleJump += BubbleJumpEventListener;
    }

    private void OnDestroy()
    {
        // Static events would otherwise keep calling this destroyed controller after the scene
        // unloads.
        Bubble.BubbleBlast -= BubbleBlastEventListener;
        Bubble.BubbleJump -= BubbleJumpEventListener;
    }

    // Use this for initialization
    void Start () {
        IsStepRunning = false;
        clearAllRunning = false;
        bubbleSlackActivated = false;
        FloorController.ActivateAllFloor();

        // The first bubble starts at (0, 5) with no velocity; the jump events that follow start
        // Step1.
        TutorialBubbleController.SpawnNewBubble(BubbleType.Tripple, new Vector2(0f, 5f), Vector2.zero);   
        // Audio is optional: every playback in this class is skipped when no AudioPlayerController
        // instance exists.
        if (AudioPlayerController.Instance != null)
        {
            AudioPlayerController.Instance.PlayAudioClip(AudioClipRef.BubbleStart);
        }
        
    }
    IEnumerator FirstStep()
    {
        IsStepRunning = true;
        // IsStepRunning stays true through this one-second wait, so jumps during it start nothing.
        yield return new WaitForSeconds(1f);
        // When no bubble is found, nothing blinks, but the pause, input and hint still go ahead.
        CurrentBubble = TutorialBubbleController.GetBubble(BubbleType.Tripple);
        if(CurrentBubble != null)
        {
            CurrentBubble.StartBlanking();
        }

        // Play is paused and input opened before the hint appears; the blast listener later
        // resumes play and closes input.
        TutorialBubbleController.Pause();
        TutorialBubbleController.StartInteraction();

        TrippleBubbleExplore.SetTrigger("Activate");

        // Clearing the flag lets a later jump in the same step start this coroutine again if no
        // blast has moved the step on.
        IsStepRunning = false;
    }
    IEnumerator SecondStep()
    {
        IsStepRunning = true;
        // Waits 1.2 s instead of 1 s; otherwise it mirrors FirstStep for the Double bubble.
        yield return new WaitForSeconds(1.2f);
        CurrentBubble = TutorialBubbleController.GetBubble(BubbleType.Double);
        if (CurrentBubble != null)
        {
            CurrentBubble.StartBlanking();
        }

        TutorialBubbleController.Pause();
        TutorialBubbleController.StartInteraction();

        DoubleBubbleExplore.SetTrigger("Activate");

        IsStepRunning = false;
    }
    IEnumerator ThirdStep()
    {
        IsStepRunning = true;
        yield return new WaitForSeconds(1f);
        // Of the Singles left by the earlier splits, only the one returned here can advance Step3.
        CurrentBubble = TutorialBubbleController.GetBubble(BubbleType.Single);
        if (CurrentBubble != null)
        {
            CurrentBubble.StartBlanking();
        }

        TutorialBubbleController.Pause();
        TutorialBubbleController.StartInteraction();

        SingleBubbleExplore.SetTrigger("Activate");

        IsStepRunning = false;
    }
    IEnumerator SlashStep()
    {
        // Input is closed before the wait and reopened only once the new bubbles are paused.
        TutorialBubbleController.StopInteraction();

        yield return new WaitForSeconds(1f);
        // Until this line runs the step is still Step4, so a Single blasted in the gap is handled
        // as a Step4 removal.
        CurrentStep = TutorialSteps.Slack;
        // Six Singles spawn at height 7 in three pairs 0.1 s apart, with horizontal speeds between
        // -4.5 and 4.
        TutorialBubbleController.SpawnNewBubble(BubbleType.Single, new Vector2(0f, 7f), new Vector2(2.5f, 0));
        TutorialBubbleController.SpawnNewBubble(BubbleType.Single, new Vector2(0.5f, 7f), new Vector2(-2f, 0));
        if (AudioPlayerController.Instance != null)
        {
            AudioPlayerController.Instance.PlayAudioClip(AudioClipRef.BubbleStart);
        }

        yield return new WaitForSeconds(0.1f);
        TutorialBubbleController.SpawnNewBubble(BubbleType.Single, new Vector2(4f, 7f), new Vector2(-4.5f, 0));
        TutorialBubbleController.SpawnNewBubble(BubbleType.Single, new Vector2(-4.5f, 7f), new Vector2(4, 0));
        if (AudioPlayerController.Instance != null)
        {
            AudioPlayerController.Instance.PlayAudioClip(AudioClipRef.BubbleStart);
        }

        yield return new WaitForSeconds(0.1f);
        TutorialBubbleController.SpawnNewBubble(BubbleType.Single, new Vector2(-2f, 7f), new Vector2(-2.5f, 0));
        TutorialBubbleController.SpawnNewBubble(BubbleType.Single, new Vector2(2.5f, 7f), new Vector2(2, 0));
        if (AudioPlayerController.Instance != null)
        {
            AudioPlayerController.Instance.PlayAudioClip(AudioClipRef.BubbleStart);
        }

        // After 1.8 s of motion the bubbles are paused and the slack hint, touch indicator and
        // button appear.
        yield return new WaitForSeconds(1.8f);
        TutorialBubbleController.Pause();
        TutorialBubbleController.StartInteraction();

        SlowMotionExplore.SetTrigger("Activate");
        SlackTouchIndicator.SetTrigger("Activate");
        TutorialHudController.EnableSlackButton();

        // Subscribed only once the button is shown; the listener unsubscribes itself, so it runs
        // for one activation.
        TutorialBubbleController.BubbleSlackActivated += BubbleSlackActivatedListener;
    }
    IEnumerator WiperStep()
    {
        // Slack is stopped and input closed before the step changes to Wiper and new bubbles
        // spawn.
        TutorialBubbleController.StopSlack();
        TutorialBubbleController.StopInteraction();

        // No blast case matches the Wiper step, so blasts change nothing until the wiper clears
        // the bubbles.
        CurrentStep = TutorialSteps.Wiper;

        yield return new WaitForSeconds(1f);
        // Same six-bubble pattern as SlashStep, but play runs 1.4 s before pausing instead of 1.8
        // s.
        TutorialBubbleController.SpawnNewBubble(BubbleType.Single, new Vector2(0f, 7f), new Vector2(2.5f, 0));
        TutorialBubbleController.SpawnNewBubble(BubbleType.Single, new Vector2(0.5f, 7f), new Vector2(-2f, 0));
        if (AudioPlayerController.Instance != null)
        {
            AudioPlayerController.Instance.PlayAudioClip(AudioClipRef.BubbleStart);
        }

        yield return new WaitForSeconds(0.1f);
        TutorialBubbleController.SpawnNewBubble(BubbleType.Single, new Vector2(4f, 7f), new Vector2(-4.5f, 0));
        TutorialBubbleController.SpawnNewBubble(BubbleType.Single, new Vector2(-4.5f, 7f), new Vector2(4, 0));
        if (AudioPlayerController.Instance != null)
        {
            AudioPlayerController.Instance.PlayAudioClip(AudioClipRef.BubbleStart);
        }

        yield return new WaitForSeconds(0.1f);
        TutorialBubbleController.SpawnNewBubble(BubbleType.Single, new Vector2(-2f, 7f), new Vector2(-2.5f, 0));
        TutorialBubbleController.SpawnNewBubble(BubbleType.Single, new Vector2(2.5f, 7f), new Vector2(2, 0));
        if (AudioPlayerController.Instance != null)
        {
            AudioPlayerController.Instance.PlayAudioClip(AudioClipRef.BubbleStart);
        }

        yield return new WaitForSeconds(1.4f);

        TutorialBubbleController.Pause();
        TutorialBubbleController.StartInteraction();

        WiperMotionExplore.SetTrigger("Activate");
        WiperTouchIndicator.SetTrigger("Activate");
        TutorialHudController.EnableWiperButton();

        // One-shot like the slack subscription: the listener removes itself on its first call.
        TutorialBubbleController.BubbleWiperActivated += BubbleWiperActivatedListener;
    }
    /// <summary>
    /// Started when the wiper ends the tutorial. Dismissing the HUD tutorial loads GameScene.
    /// </summary>
    IEnumerator UIStep()
    {
        TutorialBubbleController.StopInteraction();
        yield return new WaitForSeconds(1f);
        HUDTutorial.Show();

        HUDTutorial.HUDTutorialDismissed += HUDTutorialDismissedListener;
    }

    IEnumerator LoadGame()
    {
        yield return new WaitForSeconds(1f);
        SceneManager.LoadScene("GameScene");
    }

    protected void HUDTutorialDismissedListener(object sender, EventArgs eventArgs)
    {
        // Loads at once, without the one-second delay that LoadGame adds.
        SceneManager.LoadScene("GameScene");
    }
    protected void BubbleSlackActivatedListener(object sender, EventArgs eventArgs)
    {
        // Setting the flag makes blasts of the now-moving bubbles count toward clearing the Slack
        // step.
        bubbleSlackActivated = true;
        // Play resumes here; the bubbles were paused at the end of SlashStep.
        TutorialBubbleController.Resume();

        SlowMotionExplore.SetTrigger("DeActivate");
        SlackTouchIndicator.SetTrigger("DeActivate");
        TutorialHudController.DisableSlackButton();

        // Removing itself keeps a second slack activation from running this setup again.
        TutorialBubbleController.BubbleSlackActivated -= BubbleSlackActivatedListener;
    }

    /// <summary>
    /// Wiping ends the tutorial; UIStep then shows the HUD tutorial, whose dismissal loads
    /// GameScene.
    /// </summary>
    protected void BubbleWiperActivatedListener(object sender, EventArgs eventArgs)
    {
        TutorialBubbleController.StopInteraction();
        // The board is cleared here because blasts are ignored in the Wiper step.
        TutorialBubbleController.WipeAllBubbles();
            
        WiperMotionExplore.SetTrigger("DeActivate");
        WiperTouchIndicator.SetTrigger("DeActivate");
        TutorialHudController.DisableWiperButton();

        TutorialBubbleController.BubbleWiperActivated -= BubbleWiperActivatedListener;

        StartCoroutine(UIStep());
    }

    protected void BubbleJumpEventListener(object sender, EventArgs eventArgs)
    {
        // Jumps in other steps are ignored; in Step1 to Step3, each jump starts that step's
        // coroutine unless one is already waiting.
        switch(CurrentStep)
        {
            case TutorialSteps.Step1:
                if(!IsStepRunning)
                {
                    StartCoroutine(FirstStep());
                }
                break;
            case TutorialSteps.Step2:
                if (!IsStepRunning)
                {
                    StartCoroutine(SecondStep());
                }
                break;
            case TutorialSteps.Step3:
                if (!IsStepRunning)
                {
                    StartCoroutine(ThirdStep());
                }
                break;
        }
    }
    protected void BubbleBlastEventListener(object sender, BubbleBlastEventArgs eventArgs)
    {
        // The sender is taken to be the blasted Bubble; a sender of another type makes this cast
        // throw InvalidCastException.
        Bubble BubbleRef = (Bubble) sender;

        Vector2 Speed = Vector2.zero;
        Vector2 LowerSpeed = Vector2.zero;

        // Each case acts only in its own step, so blasts at other times are ignored; for example,
        // a Tripple blast after Step1 does nothing.
        switch (BubbleRef.CurrentBubbleType)
        {
            case BubbleType.Tripple:
                if (CurrentStep == TutorialSteps.Step1)
                {
                    // Advancing the step first means a later Tripple blast no longer matches, so
                    // the split happens once.
                    CurrentStep = TutorialSteps.Step2;

                    TutorialBubbleController.Resume();
                    // The blasted bubble becomes a Single rising straight up at (0, 6). A Double
                    // spawns moving left at (-7, 6) and another Single moves right at (7, 6), both
                    // from its position.
                    Speed = new Vector2(0, 6f);
                    LowerSpeed = new Vector2(-7f, 6f);
                    Vector2 UpperSpeed = new Vector2(7f, 6f);

                    BubbleRef.StopBlanking();
                    BubbleRef.ChangeBubble(BubbleType.Single);
                    BubbleRef.ChangeVelocity(Speed);
                    TutorialBubbleController.SpawnNewBubble(BubbleType.Double, BubbleRef.transform.position, LowerSpeed);
                    TutorialBubbleController.SpawnNewBubble(BubbleType.Single, BubbleRef.transform.position, UpperSpeed);
                    
                    // Input closes until SecondStep reopens it on a later jump.
                    TutorialBubbleController.StopInteraction();
                    TrippleBubbleExplore.SetTrigger("DeActivate");

                    if (AudioPlayerController.Instance != null)
                    {
                        AudioPlayerController.Instance.PlayAudioClip(AudioClipRef.BubbleBreak);
                    }
                }
                break;
            case BubbleType.Double:
                if (CurrentStep == TutorialSteps.Step2)
                {
                    CurrentStep = TutorialSteps.Step3;
                    TutorialBubbleController.Resume();

                    BubbleRef.StopBlanking();

                    // The Double splits into two Singles moving apart: this one at (-7, 5) and a
                    // new one at (7, 5).
                    Speed = new Vector2(-7f, 5f);
                    LowerSpeed = new Vector2(7f, 5f);
                    BubbleRef.ChangeBubble(BubbleType.Single);
                    BubbleRef.ChangeVelocity(Speed);
                    TutorialBubbleController.SpawnNewBubble(BubbleType.Single, BubbleRef.transform.position, LowerSpeed);
                    TutorialBubbleController.StopInteraction();
                    DoubleBubbleExplore.SetTrigger("DeActivate");

                    if (AudioPlayerController.Instance != null)
                    {
                        AudioPlayerController.Instance.PlayAudioClip(AudioClipRef.BubbleBreak);
                    }
                }
                break;
            case BubbleType.Single:
                // Only the bubble highlighted by ThirdStep advances Step3; any other Single
                // blasted then is left alone.
                if (CurrentStep == TutorialSteps.Step3 && BubbleRef == CurrentBubble)
                {
                    CurrentStep = TutorialSteps.Step4;
                    TutorialBubbleController.Resume();
                    // Removing it from the controller is what lets GetActiveBubbleCount reach 0
                    // later.
                    TutorialBubbleController.RemoveBubble(BubbleRef);

                    SingleBubbleExplore.SetTrigger("DeActivate");
                    ClearAllExplore.SetTrigger("Activate");

                }
                else if (CurrentStep == TutorialSteps.Step4)
                {
                    TutorialBubbleController.RemoveBubble(BubbleRef);
                    // Step4 ends when the last active bubble is removed; for example, with three
                    // Singles still active, the third blast starts SlashStep.
                    if(TutorialBubbleController.GetActiveBubbleCount() == 0)
                    {
                        ClearAllExplore.SetTrigger("DeActivate");
                        StartCoroutine(SlashStep());
                    }
                }
                else if(CurrentStep == TutorialSteps.Slack)
                {
                    // Before the slack is used, blasts here remove nothing, so the count cannot
                    // reach 0 early.
                    if(bubbleSlackActivated)
                    {
                        TutorialBubbleController.RemoveBubble(BubbleRef);
                        
                        if(clearAllRunning == false)
                        {
                            // The ClearAll hint is triggered only on the first counted blast of
                            // this step.
                            clearAllRunning = true;
                            ClearAllExplore.SetTrigger("Activate");
                        }

                        // Once every spawned bubble is removed, the tutorial moves on to
                        // WiperStep.
                        if(TutorialBubbleController.GetActiveBubbleCount() == 0)
                        {
                            ClearAllExplore.SetTrigger("DeActivate");
                            StartCoroutine(WiperStep());
                        }
                    }
                }
                break;
        }
    }

}
