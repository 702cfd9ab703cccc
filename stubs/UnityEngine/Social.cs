// Stand-in for Game Center through the Unity engine's Social API, a sign-in service that is not
// rebuilt here: authentication succeeds, a score is taken only once authenticated, each board keeps
// its best score, and the leaderboard UI logs each board with its score.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }

    public interface IScore
    {
        string leaderboardID { get; }
        long value { get; }
    }
}

namespace UnityEngine
{
    public static class Social
    {
        private class LocalUser : ILocalUser
        {
            public bool authenticated { get; private set; }

            public void Authenticate(Action<bool> callback)
            {
                authenticated = true;
                callback(true);
            }
        }

        private class Score : IScore
        {
            public string leaderboardID { get; set; }
            public long value { get; set; }
        }

        private static LocalUser user = new LocalUser();
        private static SortedDictionary<string, long> boards = new SortedDictionary<string, long>();

        public static ILocalUser localUser { get { return user; } }

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            if (!user.authenticated || string.IsNullOrEmpty(board))
            {
                callback(false);
                return;
            }
            long best;
            if (!boards.TryGetValue(board, out best) || score > best) boards[board] = score;
            callback(true);
        }

        public static void LoadScores(string board, Action<IScore[]> callback)
        {
            long best;
            callback(boards.TryGetValue(board, out best) ? new IScore[] { new Score { leaderboardID = board, value = best } } : new IScore[0]);
        }

        public static void ShowLeaderboardUI()
        {
            foreach (KeyValuePair<string, long> board in boards) Debug.Log("Game Center: " + board.Key + " best " + board.Value);
        }
    }
}
