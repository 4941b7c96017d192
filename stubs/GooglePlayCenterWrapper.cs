// Stand-in for the sign-in, leaderboard and achievement plug-in (GooglePlayCenterWrapper), not the
// plug-in: there is no account here, so sign-in fails. Each call says through Debug.Log what it
// was asked.
using System;
using UnityEngine;

public static class GooglePlayCenterWrapper
{
    public const string leaderboard_kill_board = "leaderboard_kill_board";
    public const string achievement_6 = "achievement_6";

    public static event Action onSignInFailedEvent;
    public static event Action onSignInSucceededEvent;

    public static void beginSignIn()
    {
        Debug.Log("Sign-in: no account here");
        onSignInFailedEvent?.Invoke();
    }

    public static void showLeaderboard(string leaderboardId) => Debug.Log("Sign-in: leaderboard " + leaderboardId);

    public static void showAcievements() => Debug.Log("Sign-in: achievements");

    public static void unlockAchievement(string achievementId) => Debug.Log("Sign-in: achievement " + achievementId + " unlocked");

    public static void SubmitScore(string leaderboardId, long score) => Debug.Log("Sign-in: score " + score + " to " + leaderboardId);
}
