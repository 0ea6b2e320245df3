/*
 * Wraps Unity's Social API: Start signs the local user in, and static helpers report achievements
 * at 100 percent progress, post scores and open the platform screens, ignoring every callback
 * result.
 */
using UnityEngine;

public class PlayGameScript : MonoBehaviour
{
    void Start()
    {
        Social.localUser.Authenticate((bool success) => { });
    }

    public static void UnlockAchievement(string id)
    {
        Social.ReportProgress(id, 100, (bool success) => { });
    }

    public static void AddScoreToLeaderboard(string id, long score)
    {
        Social.ReportScore(score, id, (bool success) => { });
    }

    public static void ShowAchievementsUI()
    {
        Social.ShowAchievementsUI();
    }

    public static void ShowLeaderboardsUI()
    {
        Social.ShowLeaderboardUI();
    }
}
