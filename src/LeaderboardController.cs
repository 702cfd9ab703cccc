using UnityEngine;

public class LeaderboardController : MonoBehaviour
{
    public static void AuthenticateToGameCenter()
    {
    }

    public static void ReportScore(long score, string leaderboardID)
    {
    }

    public static void ShowLeaderboard()
    {
    }
}
