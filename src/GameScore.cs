/*
 * Keeps the current score in a static field. Blasts add points by bubble type,
 * DecrementCurrentScore subtracts any amount, and RefreshCurrentScore resets it to 0.
 */
using UnityEngine;

public class GameScore
{

    private static int CurrentGameScore;

    public static void IncrementCurrentScore( BubbleType bubbleType )
    {
        // Single gives 10, Double 15 and Tripple 20, and any other type adds 0. Blasting one of
        // each adds 45.
        int ScoreValue = 0;
        switch(bubbleType)
        {
            case BubbleType.Single:
                ScoreValue = 10;
                break;
            case BubbleType.Double:
                ScoreValue = 15;
                break;
            case BubbleType.Tripple:
                ScoreValue = 20;
                break;
        }

        CurrentGameScore += ScoreValue;
    }
    public static void DecrementCurrentScore(int scoreValue)
    {
        CurrentGameScore -= scoreValue;
    }

    public static void RefreshCurrentScore()
    {
        CurrentGameScore = 0;
    }

    public static int GetCurrentScore()
    {
        return CurrentGameScore;
    }
}
