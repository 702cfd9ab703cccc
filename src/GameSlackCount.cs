/*
 * Tracks slack uses in static fields: a default set from outside, and a current count that
 * RefreshGameSlackCount resets to it. Increment adds any amount and Decrement removes exactly one.
 * The current count is clamped at 0 after each decrement and on every read, so a negative
 * increment never shows below zero.
 */
using UnityEngine;

public class GameSlackCount
{
    private static int DefaultGameSlackCount;
    private static int CurrentGameSlackCount;

    public static void SetDefaultGameSlackCount(int defaultGameSlackCount)
    {
        DefaultGameSlackCount = defaultGameSlackCount;
    }

    public static int GetDefaultGameSlackCount()
    {
        return DefaultGameSlackCount;
    }

    public static void IncrementGameSlackCount(int gameSlack)
    {
            CurrentGameSlackCount += gameSlack;
    }

    public static void DecrementGameSlackCount()
    {
        CurrentGameSlackCount -= 1;
        CurrentGameSlackCount = CurrentGameSlackCount < 0 ? 0 : CurrentGameSlackCount;
    }

    public static void RefreshGameSlackCount()
    {
        CurrentGameSlackCount = DefaultGameSlackCount;
    }

    public static int GetCurrentGameSlackCount()
    {
        CurrentGameSlackCount = CurrentGameSlackCount < 0 ? 0 : CurrentGameSlackCount;
        return CurrentGameSlackCount;
    }

}
