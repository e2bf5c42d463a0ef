/*
 * SceneTest resets the statics that outlive a scene load, sends console output into a per-test
 * log, and offers the Do and Shown helpers. MainMenuTests sets preferences, builds the menu, then
 * clicks, waits and calls script methods. It checks visibility, texts, interactability,
 * preferences, URLs and loaded scenes. The assembly attribute runs tests one at a time, since they
 * share Engine.scene, PlayerPrefs and the console.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Resets the static state that the scripts keep, and drives the host as a user would.
public class SceneTest
{
    protected StringWriter log = new StringWriter();

    public SceneTest()
    {
        // Debug.Log output and Host.Run's error messages land in this log, which tests search for
        // printed lines.
        Console.SetOut(log);
        // This loads PlayerPrefs.txt on first use and then empties memory only; the file is
        // rewritten only by Save.
        PlayerPrefs.DeleteAll();
        BackStack.stack.Clear();
        Constant.Isnext = false;
        // Static fields keep their values between tests, so these are put back to their starting
        // values.
        Constant.currentLevel = 1;
        Application.loadedLevelName = Application.openedURL = null;
    }

    protected static void Do(params string[] lines)
    {
        foreach (string line in lines)
        {
            Host.Run(line);
        }
    }

    protected static bool Shown(string name)
    {
        // This uses activeInHierarchy, so an object under a hidden parent counts as hidden.
        return Host.Find(name).activeInHierarchy;
    }
}

public class MainMenuTests : SceneTest
{
    static string Coins(string name)
    {
        return Host.Find(name).GetComponent<Text>().text;
    }

    static bool Interactable(string name)
    {
        return Host.Find(name).GetComponent<Button>().interactable;
    }

    static MainMenuScript Menu()
    {
        return Host.Find("MainMenuScript").GetComponent<MainMenuScript>();
    }

    [Fact]
    public void MenuOpens()
    {
        // Preferences are set before Scenes.Load, whose one frame runs Awake and Start.
        PlayerPrefs.SetInt("Coins", 700);
        PlayerPrefs.SetInt(Constant.level, 5);
        Scenes.Load("MainMenu");
        Assert.True(Host.Find("MenuMusic").GetComponent<AudioSource>().isPlaying);
        Assert.Equal("700", Coins("CoinsText"));
        Assert.Equal(5, Constant.currentLevel);
        Assert.True(Shown("unlockAllEpisode") && Shown("UnlockAllCars") && Interactable("RemoveAds"));
        // After the load frame, 27 frames show no banner and 6 more do; 3 s later the popup is
        // expected.
        Do("wait 0.9");
        Assert.DoesNotContain("Ad: banner", log.ToString());
        Do("wait 0.2");
        Assert.Contains("Ad: banner", log.ToString());
        Do("wait 3");
        Assert.True(Shown("unlockEverythingPopup"));
        Do("click closeUnlockEverything");
        Assert.False(Shown("unlockEverythingPopup"));
    }

    [Fact]
    public void MenuOpensWithEverythingOwned()
    {
        Constant.SetMusicStatus(true);
        // With music off, all levels, no ads and all cars owned, every offer must be hidden or not
        // interactable.
        PlayerPrefs.SetInt(Constant.level, 10);
        PlayerPrefs.SetInt("RemoveAds", 1);
        PlayerPrefs.SetInt("CarLock1", 1);
        PlayerPrefs.SetInt("CarLock2", 1);
        PlayerPrefs.SetInt("CarLock3", 1);
        Scenes.Load("MainMenu");
        Do("wait 5");
        Assert.False(Host.Find("MenuMusic").GetComponent<AudioSource>().isPlaying);
        Assert.False(Shown("unlockAllEpisode") || Shown("UnlockLevelWatchVideoButton") || Interactable("StoreUnlockAllLevels"));
        Assert.False(Interactable("RemoveAds") || Interactable("StoreRemoveAds"));
        Assert.False(Shown("UnlockAllCars") || Shown("UnlockEverything") || Shown("unlockEverythingPopup"));
    }

    [Fact]
    public void Intro()
    {
        Scenes.Load("MainMenu");
        // AnotherCar hits IntroCar. After 87 frames the camera is still near IntroCar at z 50, and
        // 96 frames later it is near MenuView at z -10.
        Do("hit IntroCar AnotherCar", "wait 2.9");
        Assert.False(Host.Find("IntroCar").GetComponent<RCC_AICarController>().enabled);
        Assert.Equal(0.35f, Host.Find("IntroCar").GetComponent<RCC_CarControllerV3>().minEngineSoundPitch);
        Assert.True(Host.Find("MainCamera").transform.position.z > 40f);
        Do("wait 3.2");
        Assert.True(Host.Find("MainCamera").transform.position.z < -9f);
    }

    [Fact]
    public void IntroWhenNextOpensVehicleSelection()
    {
        // With Isnext set, the intro goes straight to vehicle selection; 3 s is 90 frames.
        Constant.Isnext = true;
        Scenes.Load("MainMenu");
        Do("wait 3");
        Assert.True(Shown("VehicleSelection") && !Shown("menuCanvas") && !Shown("AnotherCar"));
        Assert.True(Host.Find("MenuAnimator").GetComponent<Animator>().enabled);
        Assert.True(Host.Find("MainCamera").transform.position.z < -9f);
    }

    [Fact]
    public void Play()
    {
        Scenes.Load("MainMenu");
        Do("click Play");
        Assert.True(Shown("VehicleSelection") && !Shown("mmStuff") && !Shown("menuCanvas"));
        Do("click UnLoadVehicleSelection");
        Assert.True(!Shown("VehicleSelection") && Shown("mmStuff") && Shown("menuCanvas"));
    }

    [Fact]
    public void Store()
    {
        PlayerPrefs.SetInt("Coins", 900);
        Scenes.Load("MainMenu");
        // The word after the method name is converted to ShowStore's parameter, here a bool.
        Do("click ShowStore true");
        Assert.True(Shown("store") && !Shown("menuCanvas"));
        Assert.Equal("900", Coins("StoreCash"));
        Do("click ShowStore false");
        Assert.True(!Shown("store") && Shown("menuCanvas"));
        Assert.Equal("900", Coins("PlayerCoinsMainmenu"));
    }

    [Fact]
    public void LevelSelection()
    {
        PlayerPrefs.SetInt(Constant.level, 3);
        Scenes.Load("MainMenu");
        // EpisodeLevel1 starts hidden, so its level buttons get their Start only in a frame after
        // it is shown; the wait gives three frames.
        Do("click ShowLevelSelection", "click OnEpisode1Click", "wait 0.1");
        Assert.True(Shown("EpisodeLevel1") && !Shown("Episode"));
        Assert.True(Interactable("Level3") && !Interactable("Level4"));
        // Each back press goes one screen up: from levels to episodes, then from episodes to the
        // main menu.
        Do("click OnBackPressed");
        Assert.True(Shown("Episode") && !Shown("EpisodeLevel1") && Shown("backButton"));
        Do("click OnBackPressed");
        Assert.True(!Shown("Episode") && Shown("play") && !Shown("backButton"));
        Do("click OnEpisode2Click", "click OnBackPressed", "click OnEpisode3Click");
        Assert.True(Shown("EpisodeLevel3") && !Shown("EpisodeLevel2"));
        Do("click loadGameplayScene");
        // Gameplay goes through the loading screen, with CurrentScene naming the target.
        Assert.Equal(Constant.LoadingScreen, Application.loadedLevelName);
        Assert.Equal(Constant.GameplayScreen, Constant.CurrentScene);
    }

    [Fact]
    public void Settings()
    {
        Scenes.Load("MainMenu");
        // The source is taken before any click, since sound 0 is expected to play on the settings
        // button.
        AudioSource button = Host.Find("SoundManager").GetComponent<SoundManager>().sounds[0];
        Do("click OnSettingPresssed");
        Assert.True(button.isPlaying);
        Assert.True(Shown("Setting") && Shown("SoundON") && Shown("MusicON") && Shown("SettingBG"));
        // Sound goes off and music goes off; the next music press turns music back on.
        Do("click OnSoundPressed", "click OnMusicPressed");
        Assert.True(Constant.GetSoundStatus() && Shown("SoundOff") && !Shown("SoundON"));
        Assert.False(Host.Find("MenuMusic").GetComponent<AudioSource>().isPlaying);
        Do("click OnMusicPressed", "click OnSettingDownPressed", "click OnSettingBackPressed");
        Assert.True(Host.Find("MenuMusic").GetComponent<AudioSource>().isPlaying);
        Assert.False(Shown("SettingBG") || Shown("Setting"));
    }

    [Fact]
    public void ButtonSoundsSilentWhileSoundOff()
    {
        Constant.SetSoundStatus(true);
        Scenes.Load("MainMenu");
        Do("click OnSettingPresssed");
        Assert.True(Shown("SoundOff"));
        Assert.False(Host.Find("SoundManager").GetComponent<SoundManager>().sounds[0].isPlaying);
    }

    [Fact]
    public void RateUsAndMoreGames()
    {
        Scenes.Load("MainMenu");
        Do("click OnRateUSButtonPressed", "click RateUsLater");
        Assert.True(!Shown("rateUs") && Shown("play"));
        Do("click RateUsPressed");
        Assert.True(Shown("rateUs") && !Shown("play"));
        Do("click RateUs");
        // The expected store link is built from Constant.Package_Name.
        Assert.Equal("https://play.google.com/store/apps/details?id=" + Constant.Package_Name, Application.openedURL);
        Do("click MoregamesPressed");
        Assert.Equal(Constant.More_App_URL, Application.openedURL);
    }

    [Fact]
    public void InAppPurchaseFails()
    {
        Scenes.Load("MainMenu");
        // GSSInAppPurchases.PurchaseItem here calls PurchaseFailed for every item, so RemoveAds
        // stays 0 and a failure line is printed.
        Do("click OnInAppPressed", "click OnRemoveAdsPressed", "click buyItem " + Constant.RemoveAds);
        Assert.True(Shown("InAppsScreen"));
        Assert.Contains("InApp: Ads Removed Failed", log.ToString());
        Assert.Equal(0, PlayerPrefs.GetInt("RemoveAds"));
        Do("click OnInAppBackPressed");
        Assert.False(Shown("InAppsScreen"));
    }

    [Fact]
    public void PurchaseSuccessfulGrantsEachItem()
    {
        Scenes.Load("MainMenu");
        // Item ids are the package name, a dot and the short id. PurchaseSuccessful is called
        // directly because click refuses billing callbacks.
        string id = Constant.Package_Name + ".";
        Menu().PurchaseSuccessful(id + Constant.RemoveAds);
        Assert.Equal(1, PlayerPrefs.GetInt("RemoveAds"));
        Menu().PurchaseSuccessful(id + Constant.Unlocklevels);
        // Unlocklevels expects level 13; after DeleteAll, unlock everything expects level 10.
        Assert.Equal(13, PlayerPrefs.GetInt(Constant.level));
        Menu().PurchaseSuccessful(id + Constant.UnlockCars);
        Assert.Equal(1, PlayerPrefs.GetInt("CarLock3"));
        PlayerPrefs.DeleteAll();
        Menu().PurchaseSuccessful(id + Constant.UnlockEverything);
        Assert.True(PlayerPrefs.GetInt("CarLock1") == 1 && PlayerPrefs.GetInt(Constant.level) == 10 && Interactable("Level10"));
        Assert.False(Shown("UnlockEverything") || Interactable("StoreUnlockEveryting"));
        Menu().PurchaseSuccessful(id + Constant.Coins5000);
        Menu().PurchaseSuccessful(id + Constant.Coins10000);
        // 15500 = 500 + 5000 + 10000, with 500 matching Constant.defaultPlayerCoins after
        // DeleteAll.
        Assert.Equal("15500", Coins("PlayerCoinsMainmenu"));
    }

    [Fact]
    public void UnlockNextLevel()
    {
        bool unlocked = false;
        Scenes.Load("MainMenu");
        Do("click ShowLevelSelection", "click OnEpisode1Click");
        // The callback must run once the dialog's unlock button is clicked.
        Menu().ShowNextLevelUnlockDialog(() => unlocked = true);
        Assert.True(Shown("UnlockDialog") && Shown("Episode"));
        Do("click UnlockNextLevel");
        Assert.True(unlocked && !Shown("UnlockDialog"));
        // Unlocking from level 1 must both store and apply level 2.
        Assert.Equal(2, PlayerPrefs.GetInt(Constant.level));
        Assert.Equal(2, Constant.currentLevel);
    }

    [Fact]
    public void BackKeyShowsExitAd()
    {
        Scenes.Load("MainMenu");
        // Escape holds for one frame, in which the exit ad is expected.
        Do("key Escape");
        Assert.Contains("Ad: exit", log.ToString());
    }

    [Fact]
    public void LevelUpDialogCloses()
    {
        Scenes.Load("MainMenu");
        // LevelupDialog is in Scenes' hidden list, so it is shown by hand first.
        Host.Find("LevelupDialog").SetActive(true);
        Do("click CloseLevelUpDialog");
        Assert.False(Shown("LevelupDialog"));
    }
}
