/*
 * Global state: the episode (starting at 1), the current and replay levels, the scene tags, and a
 * pass-through to GameAnalytics progression events.
 */
using GameAnalyticsSDK;

public static class Constant
{
    public static class TAG { public const string HUD = "HUD", MANAGER = "GameManager", PLAYER_CAM = "PlayerCam"; }

    public static int CurrEP = 1, CurrLevel, ReplayLevel;

    public static void LogProgressionEvent(GAProgressionStatus status, string progression01, string progression02, string progression03, int score) =>
        GameAnalytics.NewProgressionEvent(status, progression01, progression02, progression03, score);
}
