/*
 * Tracks lives in static fields shared by the whole game: a default set from outside, and a
 * current count that RefreshGameLifeCount resets to that default. Increment adds any amount, and
 * Decrement subtracts a cost per bubble type. The current count is clamped at 0 after each
 * decrement and again on every read.
 */
using UnityEngine;

public class GameLifeCount
{
        private static int DefaultGameLifeCount;
        private static int CurrentGameLifeCount;


        public static void SetDefaultGameLifeCount( int defaultGameLifeCount )
        {
            DefaultGameLifeCount = defaultGameLifeCount;
        }
        public static int GetDefaultGameLifeCount()
        {
            return DefaultGameLifeCount;
        }
        
        public static void IncrementGameLifeCount( int gameLife )
        {
            CurrentGameLifeCount += gameLife;
        }

        public static void DecrementGameLifeCount(BubbleType bubbleType)
        {
            // Every listed type costs one life; a type outside these cases costs 0.
            int BubbleLife = 0;
            switch(bubbleType)
            {
                case BubbleType.Single:
                    BubbleLife = 1;
                    break;
                case BubbleType.Double:
                    BubbleLife = 1;
                    break;
                case BubbleType.Tripple:
                    BubbleLife = 1;
                    break;
            }

            CurrentGameLifeCount -= BubbleLife;
            // Clamps at zero, so 0 lives minus 1 stays 0.
            CurrentGameLifeCount = CurrentGameLifeCount < 0 ? 0 : CurrentGameLifeCount;
        }

        public static void RefreshGameLifeCount()
        {
            CurrentGameLifeCount = DefaultGameLifeCount;
        }
        public static int GetCurrentGameLifeCount()
        {
            // Catches a negative total left by IncrementGameLifeCount with a negative amount and
            // writes the clamped value back.
            CurrentGameLifeCount = CurrentGameLifeCount < 0 ? 0 : CurrentGameLifeCount;
            return CurrentGameLifeCount;
        }
}
