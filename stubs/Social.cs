// Stand-in for Unity's Social API (UnityEngine, UnityEngine.SocialPlatforms) in place of Google Play Games, which is not
// rebuilt: Authenticate signs a local player in, reports are recorded here, and the Show calls print what they would show.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public static class Social
    {
        public static LocalUser localUser = new LocalUser();
        public static List<string> achievements = new List<string>();
        public static Dictionary<string, long> scores = new Dictionary<string, long>();
        public static List<string> shown = new List<string>();

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            achievements.Add(achievementID);
            callback(true);
        }

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            scores[board] = score;
            callback(true);
        }

        public static void ShowAchievementsUI()
        {
            Show("achievements: " + string.Join(", ", achievements));
        }

        public static void ShowLeaderboardUI()
        {
            Show("leaderboard: " + string.Join(", ", scores));
        }

        static void Show(string screen)
        {
            Console.WriteLine(screen);
            shown.Add(screen);
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public class LocalUser
    {
        public bool authenticated;

        public void Authenticate(Action<bool> callback)
        {
            authenticated = true;
            callback(true);
        }
    }
}
