// Stand-in for the sign-in and leaderboard service behind UnityEngine.Social (not rebuilt here):
// scores are kept per board only while the player is signed in.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Social
    {
        public static LocalUser localUser = new LocalUser();
        public static Dictionary<string, List<long>> scores = new Dictionary<string, List<long>>();

        public static void ShowLeaderboardUI()
        {
            Debug.Log("Leaderboards:");
            foreach (var board in scores)
                Debug.Log(board.Key + ": " + string.Join(", ", board.Value));
        }

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            if (localUser.authenticated)
            {
                if (!scores.ContainsKey(board))
                    scores[board] = new List<long>();
                scores[board].Add(score);
            }
            Debug.Log("ReportScore " + score + " to " + board + (localUser.authenticated ? "" : ": not signed in"));
            callback(localUser.authenticated);
        }
    }
}
