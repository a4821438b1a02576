// Stand-in for Play Games (GooglePlayGames and the engine's Social API): a local player signs in at
// once; achievements and scores are kept for the run and listed by the two screens.
using System;
using System.Collections.Generic;

namespace GooglePlayGames
{
    public static class PlayGamesPlatform
    {
        public static void Activate()
        {
            UnityEngine.Debug.Log("Play Games activated");
        }
    }
}

namespace UnityEngine
{
    public class LocalUser
    {
        public bool authenticated;

        /// <summary>
        /// Here sign-in always succeeds and calls back at once, while the real Play Games sign-in
        /// can fail or call back later.
        /// </summary>
        public void Authenticate(Action<bool> callback)
        {
            authenticated = true;
            Debug.Log("Play Games: signed in");
            callback(true);
        }
    }

    public static class Social
    {
        public static readonly LocalUser localUser = new LocalUser();
        private static readonly SortedDictionary<string, long> scores = new SortedDictionary<string, long>();
        private static readonly SortedDictionary<string, double> achievements = new SortedDictionary<string, double>();

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            scores[board] = score;
            callback(true);
        }

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            achievements[achievementID] = progress;
            callback(true);
        }

        public static void ShowAchievementsUI()
        {
            Console.WriteLine("Achievements:");
            foreach (KeyValuePair<string, double> achievement in achievements)
            {
                Console.WriteLine("  " + achievement.Key + " " + achievement.Value + "%");
            }
        }

        public static void ShowLeaderboardUI()
        {
            Console.WriteLine("Leaderboards:");
            foreach (KeyValuePair<string, long> score in scores)
            {
                Console.WriteLine("  " + score.Key + " " + score.Value);
            }
        }
    }
}
