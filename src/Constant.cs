/*
 * Holds program-wide settings. Static fields carry state such as the current level, the current
 * scene and the Isnext flag across scene loads. Constants name scenes, preference keys and store
 * items, and the sound and music switches live in PlayerPrefs.
 */
using UnityEngine;

public class Constant
{
    public static bool Isnext;
    public static bool IsNeXtLevelUnlock;
    /// <summary>
    /// Levels 1 to currentLevel are playable, and levelContainer enables that many buttons.
    /// </summary>
    public static int currentLevel = 1;
    public static int NumberOfLeveUnlock;
    public static string CurrentScene;

    public const string level = "Level";
    public const string SelectedCar = "SelectedCar";
    public const int defaultPlayerCoins = 500;

    public const string HomeScreen = "MainMenu";
    public const string GameplayScreen = "Gameplay";
    public const string LoadingScreen = "LoadingScreen";

    // Placeholders: the real ones are not known.
    public const string Package_Name = "com.example.cargame";
    public const string More_App_URL = "https://play.google.com/store/apps/developer?id=example";

    public const string RemoveAds = "removeads";
    public const string Unlocklevels = "unlocklevels";
    public const string UnlockCars = "unlockcars";
    public const string UnlockEverything = "unlockeverything";
    public const string Coins5000 = "coins5000";
    public const string Coins10000 = "coins10000";

    // true: sound is off
    public static bool GetSoundStatus()
    {
        // A missing key reads 0, so sound and music both start on; 1 means off.
        return PlayerPrefs.GetInt("Sound", 0) == 1;
    }

    public static void SetSoundStatus(bool off)
    {
        PlayerPrefs.SetInt("Sound", off ? 1 : 0);
    }

    // true: music is off
    public static bool GetMusicStatus()
    {
        return PlayerPrefs.GetInt("Music", 0) == 1;
    }

    public static void SetMusicStatus(bool off)
    {
        PlayerPrefs.SetInt("Music", off ? 1 : 0);
    }
}
