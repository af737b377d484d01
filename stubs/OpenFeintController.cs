// Stand-in for the leaderboard service, which is not rebuilt: what it is given is logged.
using UnityEngine;

public static class OpenFeintController
{
    public static void UpdateHighScore(int score) { Debug.Log("Leaderboard high score: " + score); }

    public static void UnlockAchievement(string id) { Debug.Log("Leaderboard achievement: " + id); }
}
