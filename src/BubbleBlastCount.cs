/*
 * Counts blasted bubbles per bubble type in static fields shared by the whole game.
 * IncrementBubbleBlastCount adds one to the counter for the given type. RefreshBubbleBlastCount
 * zeroes all three counters, and GetBubbleBlastCount reads one back.
 */
using UnityEngine;

public class BubbleBlastCount
{
    private static int SingleBubbleBlastCount;
    private static int DoubleBubbleBlastCount;
    private static int TrippleBubbleBlastCount;

    public static void IncrementBubbleBlastCount(BubbleType bubbleType )
    {
        // A type outside these three cases matches nothing and leaves every counter unchanged.
        switch(bubbleType)
        {
            case BubbleType.Single:
                SingleBubbleBlastCount++;
                break;
            case BubbleType.Double:
                DoubleBubbleBlastCount++;
                break;
            case BubbleType.Tripple:
                TrippleBubbleBlastCount++;
                break;
        }
    }

    public static void RefreshBubbleBlastCount()
    {
        SingleBubbleBlastCount = 0;
        DoubleBubbleBlastCount = 0;
        TrippleBubbleBlastCount = 0;
    }

    /// <summary>
    /// With no argument the Single count is returned; a type outside the three cases returns 0.
    /// </summary>
    public static int GetBubbleBlastCount( BubbleType bubbleType = BubbleType.Single )
    {
        int BubbleBlastCountValue = 0;
        switch(bubbleType)
        {
            case BubbleType.Single:
                BubbleBlastCountValue = SingleBubbleBlastCount;
                break;
            case BubbleType.Double:
                BubbleBlastCountValue = DoubleBubbleBlastCount;
                break;
            case BubbleType.Tripple:
                BubbleBlastCountValue = TrippleBubbleBlastCount;
                break;
        }

        return BubbleBlastCountValue;
    }
    
}
