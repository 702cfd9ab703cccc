/*
 * Pools Bubble instances for the tutorial and forwards its power-up buttons to the slack, wiper
 * and shoot controllers. Bubbles move between BubbleFreeList and BubbleActiveList: spawning takes
 * a free bubble or instantiates a copy of BubbleRef, while removing or wiping deactivates it,
 * returns it to the free list and plays a blast effect. Pause, Resume and GetBubble act only on
 * active bubbles. Slack and wiper activations raise events after their controllers have started.
 */
using UnityEngine;
using System.Collections.Generic;

public class TutorialBubbleController : MonoBehaviour
{

    [Header("Common")]
    public Bubble BubbleRef;
    public BubbleExitAnimationController BubbleExitAnimationController;
    public BubbleBlastEffectController BubbleBlastEffectController;
    public BubbleShootController BubbleShootController;
    public BubbleSlackController BubbleSlackController;
    public BubbleWiperController BubbleWiperController;

    public TimmerIndicator SlackTimmerIndicator;

    //Controllables
    List<Bubble> BubbleFreeList;
    List<Bubble> BubbleActiveList;

    void Awake()
    {
        // Created in Awake so the pool exists before any Start method spawns a bubble.
        BubbleFreeList = new List<Bubble>();
        BubbleActiveList = new List<Bubble>();
    }

    //Spwan a bubble and set in activate mode
    public void SpawnNewBubble(BubbleType bubbleType, Vector3 position, Vector2 velocity)
    {
        // The bubble is already in the active list when it is activated, so Pause, Resume and
        // GetBubble see it at once.
        var newBubble = GetNewBubble();
        newBubble.Actiavte(bubbleType, position, velocity);

    }

    //Pause the active bubble
    public void Pause()
    {
        foreach (var item in BubbleActiveList)
        {
            item.PauseBubble();
        }
    }

    //Resume the active bubble
    public void Resume()
    {
        foreach (var item in BubbleActiveList)
        {
            item.ResumeBubble();
        }
    }

    /// <summary>
    /// Returns the first active bubble of the given type in the order bubbles entered the active
    /// list, or null when none is active.
    /// </summary>
    public Bubble GetBubble(BubbleType bubbleType)
    {
        Bubble bubble = null;

        foreach (var item in BubbleActiveList)
        {
            if (item.CurrentBubbleType == bubbleType)
            {
                bubble = item;
                break;
            }
        }

        return bubble;
    }

    public void StopBubbleSpawning()
    {
    }

    public int GetActiveBubbleCount()
    {
        return BubbleActiveList.Count;
    }

    //Return all active bubbles to the pool
    private void FreeAllActiveBubbles()
    {
        // The list is cleared after the loop rather than inside it, since changing a List<T>
        // during foreach throws.
        foreach (var item in BubbleActiveList)
        {
            item.DeActivate();
            BubbleFreeList.Add(item);
        }

        BubbleActiveList.Clear();
    }

    //Create a new bubble if no bubble is present in pool else reuse available bubble
    private Bubble GetNewBubble()
    {
        // Reuses the oldest free bubble first; only an empty pool instantiates a new copy, which
        // is parented under this object.
        Bubble newBubble = null;

        if (BubbleFreeList.Count == 0)
        {
            newBubble = Instantiate(BubbleRef);
            newBubble.transform.parent = transform;
        }
        else
        {
            newBubble = BubbleFreeList[0];
            BubbleFreeList.RemoveAt(0);
        }

        BubbleActiveList.Add(newBubble);

        return newBubble;
    }

    //Allow the user to wipe all bubbles 
    public void WipeAllBubbles()
    {
        // Like returning bubbles to the pool, but also plays a blast effect at each bubble's
        // position.
        foreach (var item in BubbleActiveList)
        {
            item.DeActivate();
            BubbleFreeList.Add(item);
            BubbleBlastEffectController.PlayBubbleBlastEffect(item.transform.position);

        }

        BubbleActiveList.Clear();
    }

    /// <summary>
    /// Single-bubble counterpart of WipeAllBubbles: deactivates it, moves it from the active list
    /// to the free list, then plays the blast effect at its position.
    /// </summary>
    public void RemoveBubble(Bubble bubble)
    {
        bubble.DeActivate();
        BubbleActiveList.Remove(bubble);

        BubbleFreeList.Add(bubble);

        BubbleBlastEffectController.PlayBubbleBlastEffect(bubble.transform.position);

    }

    public event System.EventHandler<System.EventArgs> BubbleSlackActivated;

    private void OnBubbleSlackActivated(System.EventArgs args)
    {
        // The null check skips raising the event when no handler is subscribed.
        if (BubbleSlackActivated != null)
        {
            BubbleSlackActivated(this, args);
        }
    }

    public void SlackButtonClicked()
    {
        // The timer indicator and slack start before the event is raised, so handlers see slack
        // already running.
        SlackTimmerIndicator.Activate();
        BubbleSlackController.StartBubbleSlack();
        OnBubbleSlackActivated(System.EventArgs.Empty);
    }

    public void StopSlack()
    {
        // Stopping raises no event.
        SlackTimmerIndicator.DeActivate();
        BubbleSlackController.StopBubbleSlack();
    }


    public event System.EventHandler<System.EventArgs> BubbleWiperActivated;

    private void OnBubbleWiperActivated(System.EventArgs args)
    {
        if (BubbleWiperActivated != null)
        {
            BubbleWiperActivated(this, args);
        }
    }

    public void WipperButtonClicked()
    {
        // The wiper starts before listeners are told, as with slack.
        BubbleWiperController.StartBubbleWipper();
        OnBubbleWiperActivated(System.EventArgs.Empty);
    }

    public void StartInteraction()
    {
        // Shooting input is enabled and disabled only through BubbleShootController.
        BubbleShootController.StartInteraction();
    }

    public void StopInteraction()
    {
        BubbleShootController.StopInteraction();
    }
}
