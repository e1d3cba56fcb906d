// Stand-in for Unity's own local social platform: sign-in of the local user succeeds, reported
// scores are kept in memory, and LoadScores gives the local user's rank among them.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        void Authenticate(Action<bool> callback);
    }

    public interface IScore
    {
        int rank { get; }
    }

    public interface ILeaderboard
    {
        string id { get; set; }
        IScore localUserScore { get; }
        void LoadScores(Action<bool> callback);
    }
}

namespace UnityEngine
{
    public static class Social
    {
        private const string LocalUserId = "local";
        // Board id -> user id -> best score.
        private static Dictionary<string, Dictionary<string, long>> _Scores = new Dictionary<string, Dictionary<string, long>>();
        private static LocalUser _LocalUser = new LocalUser();

        public static ILocalUser localUser { get { return _LocalUser; } }

        public static ILeaderboard CreateLeaderboard() { return new Leaderboard(); }

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            if (!_LocalUser.authenticated) { callback(false); return; }
            if (!_Scores.ContainsKey(board)) _Scores[board] = new Dictionary<string, long>();
            long best;
            if (!_Scores[board].TryGetValue(LocalUserId, out best) || score > best) _Scores[board][LocalUserId] = score;
            callback(true);
        }

        public static void ShowLeaderboardUI()
        {
            // Unity shows the platform's leaderboard view here; this stub only prints the boards
            // to the console.
            Console.WriteLine("Leaderboard: " + string.Join(", ", _Scores.Select(b => b.Key + " " + string.Join(" ", b.Value.Values))));
        }

        private class LocalUser : ILocalUser
        {
            public bool authenticated;
            public void Authenticate(Action<bool> callback) { authenticated = true; callback(true); }
        }

        private class Score : IScore
        {
            public int rank { get; set; }
        }

        private class Leaderboard : ILeaderboard
        {
            public string id { get; set; }
            public IScore localUserScore { get; private set; }

            // Rank 0 while the local user has no score on the board.
            public void LoadScores(Action<bool> callback)
            {
                Dictionary<string, long> board;
                long mine;
                int rank = 0;
                if (_Scores.TryGetValue(id, out board) && board.TryGetValue(LocalUserId, out mine)) rank = 1 + board.Values.Count(s => s > mine);
                localUserScore = new Score { rank = rank };
                callback(_LocalUser.authenticated);
            }
        }
    }
}
