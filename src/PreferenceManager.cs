/*
 * Static flags, plus readers over PlayerPrefs for the saved level (default 1) and the key tutorial
 * (default 0).
 */
using UnityEngine;

public class PreferenceManager
{
    public static bool pinPlacement, paintSpray;

    public static int getCurrentLevel() => PlayerPrefs.GetInt("CurrentLevel", 1);
    public static int getKeyTutorialValue() => PlayerPrefs.GetInt("KeyTutorial", 0);
}
