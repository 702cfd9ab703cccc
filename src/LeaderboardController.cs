/*
 * Static helpers over Unity's Social API that sign the local user in, post a score to a
 * leaderboard and open the leaderboard view; authentication and score reporting log their success
 * flags from asynchronous callbacks.
 */
using UnityEngine;

public class LeaderboardController : MonoBehaviour
{
    public static void AuthenticateToGameCenter()
    {
        Social.localUser.Authenticate(success => Debug.Log("Leaderboard: authentication " + (success ? "succeeded" : "failed")));
    }

    public static void ReportScore(long score, string leaderboardID)
    {
        Social.ReportScore(score, leaderboardID, success => Debug.Log("Leaderboard: score " + score + " to " + leaderboardID + (success ? " reported" : " not reported")));
    }

    public static void ShowLeaderboard()
    {
        Social.ShowLeaderboardUI();
        Debug.Log("Leaderboard: shown");
    }
}
