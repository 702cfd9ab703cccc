/*
 * Stores the highest score in PlayerPrefs. Reading gives 0 when nothing is saved, and a new score
 * overwrites it only when strictly higher.
 */
using UnityEngine;

public class BestGameScore
{
    private const string BestScore = "BestGameScore";

    public static int GetBestScore()
    {
        return PlayerPrefs.GetInt(BestScore, 0);
    }

    public static void SetBestScore( int ScoreValue )
    {
        if(ScoreValue > GetBestScore())
        {
            PlayerPrefs.SetInt(BestScore, ScoreValue);
        }
    }
}
