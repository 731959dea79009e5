// Stand-in for Unity's Social API (Google Play Games sign-in, achievements, leaderboards): it keeps what was
// reported, answers success, and its UI prints what was reported.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Social
    {
        static readonly Dictionary<string, double> achievements = new Dictionary<string, double>();
        static readonly Dictionary<string, long> leaderboards = new Dictionary<string, long>();

        /// <summary>
        /// Always answers true at once; in Unity the active social platform gives the result.
        /// </summary>
        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            achievements[achievementID] = progress;
            callback(true);
        }

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            leaderboards[board] = score;
            callback(true);
        }

        public static void ShowAchievementsUI()
        {
            Console.WriteLine("achievements: " + achievements.Count);
            foreach (KeyValuePair<string, double> pair in achievements) { Console.WriteLine(pair.Key + ": " + pair.Value + "%"); }
        }

        public static void ShowLeaderboardUI()
        {
            Console.WriteLine("leaderboards: " + leaderboards.Count);
            foreach (KeyValuePair<string, long> pair in leaderboards) { Console.WriteLine(pair.Key + ": " + pair.Value); }
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    // Named by the scripts' usings; nothing in it is called.
    internal static class Unused { }
}
