/*
 * Tracks wiper uses in static fields: a default set from outside, and a current count that
 * RefreshGameWiperCount resets to it. Increment adds any amount and Decrement removes one. The
 * count is clamped at 0 after each decrement and on every read, writing the clamped value back.
 */
using UnityEngine;

public class GameWiperCount
{ 
    private static int DefaultGameWiperCount;
    private static int CurrentGameWiperCount;

    public static void SetDefaultGameWiperCount(int defaultGameWiperCount)
    {
        DefaultGameWiperCount = defaultGameWiperCount;
    }

    public static int GetDefaultGameWiperCount()
    {
        return DefaultGameWiperCount;
    }

    public static void IncrementGameWiperCount(int gameWiper)
    {
        CurrentGameWiperCount += gameWiper;
    }

    public static void DecrementGameWiperCount()
    {
        CurrentGameWiperCount -= 1;
        CurrentGameWiperCount = CurrentGameWiperCount < 0 ? 0 : CurrentGameWiperCount;
    }

    public static void RefreshGameWiperCount()
    {
        CurrentGameWiperCount = DefaultGameWiperCount;
    }

    public static int GetCurrentGameWiperCount()
    {
        CurrentGameWiperCount = CurrentGameWiperCount < 0 ? 0 : CurrentGameWiperCount;
        return CurrentGameWiperCount;
    }

}
