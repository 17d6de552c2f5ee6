// Stand-in for the sign-in and leaderboard service behind Social: sign-in always succeeds, and the
// scores and achievement progress reported are kept in memory; the two Show calls print them.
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
}

namespace UnityEngine
{
    public static class Social
    {
        static Dictionary<string, List<long>> scores = new Dictionary<string, List<long>>();
        static Dictionary<string, double> progress = new Dictionary<string, double>();

        static LocalUser user = new LocalUser();

        public static ILocalUser localUser => user;

        class LocalUser : ILocalUser
        {
            public bool authenticated { get; private set; }

            public void Authenticate(Action<bool> callback)
            {
                authenticated = true;
                Engine.Print("sign-in: signed in");
                callback(true);
            }
        }

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            if (!scores.ContainsKey(board))
                scores[board] = new List<long>();
            scores[board].Add(score);
            Engine.Print("sign-in: score " + score + " reported to " + board);
            callback(true);
        }

        public static void ReportProgress(string achievement, double percent, Action<bool> callback)
        {
            progress[achievement] = Math.Max(percent, progress.GetValueOrDefault(achievement));
            Engine.Print("sign-in: achievement " + achievement + " at " + percent + "%");
            callback(true);
        }

        public static void ShowLeaderboardUI()
        {
            Engine.Print("leaderboards: " + scores.Count + " board(s)");
            foreach (var board in scores)
                Engine.Print("  " + board.Key + ": " + string.Join(", ", board.Value));
        }

        public static void ShowAchievementsUI()
        {
            Engine.Print("achievements: " + progress.Count);
            foreach (var achievement in progress)
                Engine.Print("  " + achievement.Key + ": " + achievement.Value + "%");
        }
    }
}
