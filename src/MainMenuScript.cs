/*
 * Runs the main-menu screens: at start it restores audio, ads and unlock state from PlayerPrefs,
 * then shows and hides panels in answer to UI button calls. Navigation goes through
 * BackStack.stack, where opening a panel pushes its GameObject and OnBackPressed pops it and
 * reactivates the new top, so play sits at the bottom. Purchases go out through
 * GSSInAppPurchases.PurchaseItem with this object as listener, and PurchaseSuccessful or
 * PurchaseFailed come back with the full SKU, matched against the package name plus each product
 * constant. Coin totals live under the "Coins" key, with Constant.defaultPlayerCoins as the
 * fallback.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using ConsoliDLL;

public class MainMenuScript : MonoBehaviour, IGSSInAppPurchases
{
    public GameObject InAppsScreen;
    public GameObject UnlockDialog;
    public Text UnlockLevelValue;
    public Transform unlockAllEpisode;
    public Transform unlockAllLevelEpisode01;
    public Transform unlockAllLevelEpisode02;
    public Transform unlockAllLevelEpisode03;
    public Image Episode1;
    public Image Episode2;
    public Image Episode3;
    public Image XpFiller;
    public Text PlayerLevel;
    public Text XpShowText;
    public Text Levelvalue;

    public Text PlayerCoins;
    public Text PlayerCoinsMainmenu;

    private int Playerlevel;
    private float currentXp;
    private float MaxXp;
    /// <summary>
    /// Found by tag in Start; the handlers that call it without a null check assume an object
    /// tagged "Sound" exists in the scene.
    /// </summary>
    private GameObject SoundManager;

    public GameObject Episode;
    public GameObject play;
    public GameObject LevelupDialog;
    public GameObject rateUs;
    public GameObject EpisodeLevel1;
    public GameObject EpisodeLevel2;
    public GameObject EpisodeLevel3;
    public GameObject backButton;
    public GameObject MenuMusic;

    public GameObject SettingUp;
    public GameObject SettingDown;
    public GameObject RemoveAds;
    public GameObject SettingBG;
    public GameObject SoundON;
    public GameObject SoundOff;
    public GameObject MusicON;
    public GameObject MusicOFF;

    public GameObject Setting;
    public GameObject UnlockLevelWatchVideoButton;

    public GameObject UnlockAllCars;
    public GameObject unlockEverythingPopup;

    public GameObject StoreUnlockAllCars;
    public GameObject StoreUnlockAllLevels;
    public GameObject StoreRemoveAds;
    public GameObject StoreUnlockEveryting;
    public GameObject UnlockEverything;
    public levelContainer AllLevels;

    public GameObject mainBackground;
    public GameObject VehicleSelection;
    public GameObject mmStuff;
    public GameObject menuCanvas;
    public GameObject carSelectionCanvas;
    public GameObject Coins;
    public Text CoinsText;

    /// <summary>
    /// Inspector switch: when ticked, Start wipes every saved key before reading any of them, so
    /// the menu starts from defaults.
    /// </summary>
    public bool ClearPrefs;

    public GameObject store;
    public Text StoreCash;
    public Text lvlSelectionCash;

    /// <summary>
    /// Callback stored by ShowNextLevelUnlockDialog and run by UnlockNextLevel; it is null until
    /// that dialog has been shown once.
    /// </summary>
    private Action LevelUnlock;

    void Start()
    {
        // This runs before any PlayerPrefs read, so every later check in Start sees default
        // values.
        if (ClearPrefs)
        {
            PlayerPrefs.DeleteAll();
        }

        SoundManager = GameObject.FindGameObjectWithTag("Sound");

        CustomAnalytics.logDesignEvent("MainMenu");
        // A true music status means muted: the menu music plays only while the flag is false,
        // matching OnMusicPressed.
        if (!Constant.GetMusicStatus())
        {
            MenuMusic.GetComponent<AudioSource>().Play();
        }
        else
        {
            MenuMusic.GetComponent<AudioSource>().Stop();
        }

        // Invoke finds the method by its string name, so the string must keep matching showAds;
        // the banner is requested one second after start.
        Invoke("showAds", 1.0f);
        // Returning with Isnext set skips straight to vehicle selection; otherwise an interstitial
        // may show first. Both paths push play as the bottom of the back stack.
        if (Constant.Isnext)
        {
            BackStack.stack.Push(play);
            Play();
        }
        else
        {
            showAdsOnSomeEvent();
            BackStack.stack.Push(play);
        }
        // A stored level above 1 replaces the current level, and NumberOfLeveUnlock keeps its last
        // digit: stored 12 gives currentLevel 12 and NumberOfLeveUnlock 2. At 1 or below,
        // currentLevel keeps its existing value.
        if (PlayerPrefs.GetInt(Constant.level) > 1)
        {
            Constant.currentLevel = PlayerPrefs.GetInt(Constant.level);
            Constant.NumberOfLeveUnlock = PlayerPrefs.GetInt(Constant.level) % 10;
        }

        if (Constant.currentLevel >= 13)
        {
            unlockAllEpisode.gameObject.SetActive(false);
        }
        // At level 10 or above, every level-unlock offer is hidden or disabled.
        if (Constant.currentLevel >= 10)
        {
            unlockAllEpisode.gameObject.SetActive(false);
            UnlockLevelWatchVideoButton.SetActive(false);
            StoreUnlockAllLevels.GetComponent<Button>().interactable = false;
        }
        if (PlayerPrefs.GetInt("RemoveAds", 0) == 1)
        {
            RemoveAds.GetComponent<Button>().interactable = false;
            StoreRemoveAds.GetComponent<Button>().interactable = false;
        }
        // All three CarLock keys equal to 1 means every car is owned, so the car offers are
        // switched off.
        if (PlayerPrefs.GetInt("CarLock1", 0) == 1 && PlayerPrefs.GetInt("CarLock2", 0) == 1 && PlayerPrefs.GetInt("CarLock3", 0) == 1)
        {
            UnlockAllCars.SetActive(false);
            StoreUnlockAllCars.GetComponent<Button>().interactable = false;
        }

        // The unlock-everything offer is withdrawn only when cars, ad removal and levels are all
        // owned; otherwise its popup opens four seconds after start.
        if (PlayerPrefs.GetInt("CarLock1", 0) == 1 && PlayerPrefs.GetInt("CarLock2", 0) == 1 && PlayerPrefs.GetInt("CarLock3", 0) == 1 && PlayerPrefs.GetInt("RemoveAds", 0) == 1 && Constant.currentLevel >= 10)
        {
            UnlockEverything.SetActive(false);
            StoreUnlockEveryting.GetComponent<Button>().interactable = false;
        }
        else
        {
            Invoke("popupUnlockEverything", 4);
        }

        if (PlayerPrefs.GetInt("RemoveAds", 0) == 1)
        {
            RemoveAds.GetComponent<Button>().interactable = false;
        }
        print("PlayerPrefs.GetInt, Constant.defaultPlayerCoins) mainmenu" + PlayerPrefs.GetInt("Coins",Constant.defaultPlayerCoins).ToString());
        // The default coin count is shown until a Coins key has been saved.
        CoinsText.text = PlayerPrefs.GetInt("Coins", Constant.defaultPlayerCoins).ToString();
    }
    public void closeUnlockEverything()
    {
        unlockEverythingPopup.SetActive(false);
    }
    void popupUnlockEverything()
    {
        unlockEverythingPopup.SetActive(true);
    }
    void showAds()
    {
        AdsUtility.showBanner();
    }
    void OnApplicationQuit()
    {
    }

    private void FillerXP(Image Filler, float currentvalue, float Maxvalue)
    {
        Filler.fillAmount = currentvalue / Maxvalue;
    }

    void Update()
    {
        // On Android the back button arrives as Escape, so each back press asks for an exit ad.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            AdsUtility.showExitAd();
        }
    }

    /// <summary>
    /// Called by the Play button and by Start when Isnext is set; the click sound is skipped if no
    /// Sound object was found.
    /// </summary>
    public void Play()
    {
        CustomAnalytics.logDesignEvent("PlayBTN");
        if (SoundManager != null)
        {
            SoundManager.GetComponent<SoundManager>().PlaySound(0);
        }
        LoadVehicleSelection();
    }

    /// <summary>
    /// True swaps the menu for the store and refreshes the store's coin label; false restores the
    /// menu and refreshes the menu coin label, so each label is updated only when its panel opens.
    /// </summary>
    public void ShowStore(bool flag)
    {
        if (flag)
        {
            mmStuff.SetActive(false);
            menuCanvas.SetActive(false);
            store.SetActive(true);
            StoreCash.text = PlayerPrefs.GetInt("Coins", Constant.defaultPlayerCoins).ToString();
        }
        else
        {
            mmStuff.SetActive(true);
            menuCanvas.SetActive(true);
            store.SetActive(false);
            PlayerCoinsMainmenu.text = PlayerPrefs.GetInt("Coins", Constant.defaultPlayerCoins).ToString();
        }
    }
    /// <summary>
    /// Nothing is pushed on the back stack here; UnLoadVehicleSelection is the matching close and
    /// also hides carSelectionCanvas.
    /// </summary>
    public void LoadVehicleSelection()
    {
        mmStuff.SetActive(false);
        menuCanvas.SetActive(false);
        VehicleSelection.SetActive(true);
    }
    public void UnLoadVehicleSelection()
    {
        if (SoundManager != null)
        {
            SoundManager.GetComponent<SoundManager>().PlaySound(0);
        }
        mmStuff.SetActive(true);
        menuCanvas.SetActive(true);
        carSelectionCanvas.SetActive(false);
        VehicleSelection.SetActive(false);
    }
    /// <summary>
    /// Pushes Episode so OnBackPressed can close it, and reads the coin total fresh each time it
    /// opens.
    /// </summary>
    public void ShowLevelSelection()
    {
        if (SoundManager != null)
        {
            SoundManager.GetComponent<SoundManager>().PlaySound(0);
        }
        BackStack.stack.Push(Episode);
        Episode.SetActive(true);
        lvlSelectionCash.text = PlayerPrefs.GetInt("Coins", Constant.defaultPlayerCoins).ToString();
    }
    public void CloseLevelUpDialog()
    {
        SoundManager.GetComponent<SoundManager>().PlaySound(0);
        LevelupDialog.SetActive(false);
    }

    /// <summary>
    /// Each episode button pushes its level panel and hides Episode: with a stack of play, Episode,
    /// EpisodeLevel1, a back press pops EpisodeLevel1 and reactivates Episode from the top.
    /// </summary>
    public void OnEpisode1Click()
    {
        SoundManager.GetComponent<SoundManager>().PlaySound(0);
        BackStack.stack.Push(EpisodeLevel1);
        Episode.SetActive(false);
        EpisodeLevel1.SetActive(true);
    }

    public void OnEpisode2Click()
    {
        BackStack.stack.Push(EpisodeLevel2);
        SoundManager.GetComponent<SoundManager>().PlaySound(0);
        Episode.SetActive(false);
        EpisodeLevel2.SetActive(true);
    }

    public void OnEpisode3Click()
    {
        BackStack.stack.Push(EpisodeLevel3);
        SoundManager.GetComponent<SoundManager>().PlaySound(0);
        Episode.SetActive(false);
        EpisodeLevel3.SetActive(true);
    }

    /// <summary>
    /// Clears the back stack and Isnext before leaving, then loads the loading screen with
    /// CurrentScene set to the gameplay scene as its destination.
    /// </summary>
    public void loadGameplayScene()
    {        
        BackStack.stack.Clear();
        Constant.Isnext = false;
        Constant.CurrentScene = Constant.GameplayScreen;
        Application.LoadLevel(Constant.LoadingScreen);
    }

    /// <summary>
    /// Pops the top screen, hides it and activates the new top. With play, Episode on the stack,
    /// Episode is popped, the count drops to 1, the back button is hidden and play shows again. The
    /// stack needs at least two entries: one to pop and one left to show.
    /// </summary>
    public void OnBackPressed()
    {
        if (SoundManager)
        {
            SoundManager.GetComponent<SoundManager>().PlaySound(0);
        }
        // A pending Isnext is cleared here, and that first back press also requests an ad.
        if (Constant.Isnext)
        {
            Constant.Isnext = false;
            AdsUtility.showAd(false);
        }
        GameObject lastScreen = BackStack.stack.Pop();
        if (BackStack.stack.Count == 1)
        {
            backButton.SetActive(false);
			AdsUtility.showAd(false);
        }

        lastScreen.SetActive(false);
        BackStack.stack.Peek().SetActive(true);
    }

    /// <summary>
    /// Toggles the stored sound flag, where true means sound off, and shows the icon for the new
    /// state.
    /// </summary>
    public void OnSoundPressed()
    {
        if (SoundManager)
        {
            SoundManager.GetComponent<SoundManager>().PlaySound(0);
        }
        if (!Constant.GetSoundStatus())
        {
            CustomAnalytics.logDesignEvent("Setting_Sounds_OFF");
            SoundOff.SetActive(true);
            SoundON.SetActive(false);
            Constant.SetSoundStatus(true);
            SoundManager.GetComponent<SoundManager>().PlaySound(11);
            SoundManager.GetComponent<SoundManager>().PlaySound(37);
        }
        else
        {
            CustomAnalytics.logDesignEvent("Setting_Sounds_ON");
            SoundOff.SetActive(false);
            SoundON.SetActive(true);
            Constant.SetSoundStatus(false);
        }
    }

    /// <summary>
    /// Same toggle for music, except that the menu AudioSource is stopped or started at once.
    /// </summary>
    public void OnMusicPressed()
    {
        if (!Constant.GetMusicStatus())
        {
            CustomAnalytics.logDesignEvent("Setting:Music:OFF");
            MusicOFF.SetActive(true);
            MusicON.SetActive(false);
            Constant.SetMusicStatus(true);
            MenuMusic.GetComponent<AudioSource>().Stop();
        }
        else
        {
            CustomAnalytics.logDesignEvent("Setting_Music_ON");
            MusicOFF.SetActive(false);
            MusicON.SetActive(true);
            Constant.SetMusicStatus(false);
            MenuMusic.GetComponent<AudioSource>().Play();
        }
    }

    /// <summary>
    /// Closes the rating prompt, brings play back and opens the store page built from
    /// Constant.Package_Name.
    /// </summary>
    public void RateUs()
    {
        CustomAnalytics.logDesignEvent("RateUS_MENU_YES");
        rateUs.SetActive(false);
        if (SoundManager)
        {
            SoundManager.GetComponent<SoundManager>().PlaySound(0);
        }
        play.SetActive(true);
        Application.OpenURL("https://play.google.com/store/apps/details?id=" + Constant.Package_Name);

    }
    public void RateUsLater()
    {
        Debug.Log("InApp: PurchaseSuccessful was called");
        CustomAnalytics.logDesignEvent("RateUS_MENU_NO");
        if (SoundManager)
        {
            SoundManager.GetComponent<SoundManager>().PlaySound(0);
        }
        play.SetActive(true);
        rateUs.SetActive(false);
    }

    public void OnRateUSButtonPressed()
    {
        rateUs.SetActive(true);
        if (SoundManager)
        {
            SoundManager.GetComponent<SoundManager>().PlaySound(0);
        }
    }

    /// <summary>
    /// SettingUp and SettingDown act as a toggle pair with only one active, and SettingBG is shown
    /// together with SettingDown.
    /// </summary>
    public void OnSettingUpPressed()
    {
        SoundManager.GetComponent<SoundManager>().PlaySound(0);
        SettingBG.SetActive(true);
        SettingUp.SetActive(false);
        SettingDown.SetActive(true);
    }

    public void OnSettingDownPressed()
    {
        SoundManager.GetComponent<SoundManager>().PlaySound(0);
        SettingBG.SetActive(false);
        SettingUp.SetActive(true);
        SettingDown.SetActive(false);
    }

    public void OnRemoveAdsPressed()
    {
        CustomAnalytics.logDesignEvent("RemoveAds_Selected");
        SoundManager.GetComponent<SoundManager>().PlaySound(0);
    }

    /// <summary>
    /// Sets both icon pairs from the stored flags before showing the panel, then opens the settings
    /// slide-out.
    /// </summary>
    public void OnSettingPresssed()
    {
        CustomAnalytics.logDesignEvent("Setting_Sounds_Music");
        SoundManager.GetComponent<SoundManager>().PlaySound(0);
        Setting.SetActive(true);
        #region
        if (!Constant.GetSoundStatus())
        {
            SoundOff.SetActive(false);
            SoundON.SetActive(true);
        }
        else
        {
            SoundOff.SetActive(true);
            SoundON.SetActive(false);
        }
        if (!Constant.GetMusicStatus())
        {
            MusicOFF.SetActive(false);
            MusicON.SetActive(true);
        }
        else
        {
            MusicOFF.SetActive(true);
            MusicON.SetActive(false);
        }
        #endregion
        OnSettingUpPressed();
    }

    /// <summary>
    /// Hides play while the prompt is open; RateUs and RateUsLater both show it again.
    /// </summary>
    public void RateUsPressed()
    {
        CustomAnalytics.logDesignEvent("RateUS_Button");
        if (SoundManager)
        {
            SoundManager.GetComponent<SoundManager>().PlaySound(0);
        }
        rateUs.SetActive(true);
        play.SetActive(false);
        OnSettingUpPressed();
    }

    public void MoregamesPressed()
    {
        CustomAnalytics.logDesignEvent("MoreGames");
        if (SoundManager)
        {
            SoundManager.GetComponent<SoundManager>().PlaySound(0);
        }
        Application.OpenURL(Constant.More_App_URL);
    }

    public void OnSettingBackPressed()
    {
        CustomAnalytics.logDesignEvent("Setting_Closed");
        if (SoundManager)
        {
            SoundManager.GetComponent<SoundManager>().PlaySound(0);
        }
        Setting.SetActive(false);
    }

    /// <summary>
    /// Acts only while ChartBoastPart is 1 and then resets it to 0, so each time that key is set
    /// yields one ad request; MM_Ad_Call alternates between 0 and 1 across runs.
    /// </summary>
    void showAdsOnSomeEvent()
    {
        if (PlayerPrefs.GetInt("ChartBoastPart") == 1)
        {
            if (PlayerPrefs.GetInt("MM_Ad_Call") == 0)
            {
				AdsUtility.showAd(false);
                Debug.Log("MM AD HZ");
                PlayerPrefs.SetInt("MM_Ad_Call", 1);
            }
            else
            {
				AdsUtility.showAd(false);
                Debug.Log("MM AD Unity");
                PlayerPrefs.SetInt("MM_Ad_Call", 0);
            }
            PlayerPrefs.SetInt("ChartBoastPart", 0);
        }
    }

    /// <summary>
    /// Shows the unlock dialog, closes the current screen through OnBackPressed and keeps the
    /// callback for UnlockNextLevel.
    /// </summary>
    public void ShowNextLevelUnlockDialog(Action UnlockLevel)
    {
        SoundManager.GetComponent<SoundManager>().PlaySound(0);
        UnlockDialog.SetActive(true);
        OnBackPressed();
        LevelUnlock = UnlockLevel;
    }

    public void OnInAppBackPressed()
    {
        SoundManager.GetComponent<SoundManager>().PlaySound(0);
        InAppsScreen.SetActive(false);
    }

    public void OnInAppPressed()
    {
        SoundManager.GetComponent<SoundManager>().PlaySound(0);
        InAppsScreen.SetActive(true);
    }

    /// <summary>
    /// The saved level is written as currentLevel + 1 before the in-memory increment, so both
    /// match: from 4, both become 5. The stored callback must have been set by
    /// ShowNextLevelUnlockDialog first.
    /// </summary>
    public void UnlockNextLevel()
    {
        SoundManager.GetComponent<SoundManager>().PlaySound(0);
        UnlockDialog.SetActive(false);
        PlayerPrefs.SetInt(Constant.level, Constant.currentLevel + 1);
        Constant.currentLevel++;
        LevelUnlock.Invoke();
        Constant.IsNeXtLevelUnlock = true;
    }

    #region Methods required for implementing IGSSInAppPurchases
    //Call this method when user wants to buy puchase a item
    public void buyItem(string inappID)
    {
        if (SoundManager)
        {
            SoundManager.GetComponent<SoundManager>().PlaySound(0);
        }
        CustomAnalytics.logDesignEvent("InApp_Selected" + inappID);
        // The full SKU is the package name, a dot and inappID; the result arrives through the
        // interface methods below.
        GSSInAppPurchases.PurchaseItem(Constant.Package_Name + "." + inappID, this);
    }

    //This method will be called when purchase happens successfully
    public void PurchaseSuccessful(string sku)
    {
        Debug.Log("InApp:PurchaseSuccessful was called");
        // Each branch compares the full SKU, so a SKU that matches no product constant changes
        // nothing.
        if (sku.Equals(Constant.Package_Name + "." + Constant.RemoveAds))
        {
            AdsUtility.removeAds();
            CustomAnalytics.logDesignEvent("InApp_AdsRemoved_successfully:");
            Debug.Log("InApp: Ads Removed successfully");
            RemoveAds.GetComponent<Button>().interactable = false;
            Application.LoadLevel(Constant.HomeScreen);
        }
        else if (sku.Equals(Constant.Package_Name + "." + Constant.Unlocklevels))
        {
            unlockAllEpisode.gameObject.SetActive(false);
            UnlockLevelWatchVideoButton.SetActive(false);
            // Storing 13 puts the next Start past both level thresholds, and Save writes it before
            // the home scene reloads.
            PlayerPrefs.SetInt(Constant.level, 13);
            PlayerPrefs.Save();
            BackStack.stack.Clear();
            CustomAnalytics.logDesignEvent("InApp_UnlockAllLevels_successfully");
            Debug.Log("InApp: Unlock All Levels successfully");
            Application.LoadLevel(Constant.HomeScreen);
			AdsUtility.showAd(false);
            RemoveAds.GetComponent<Button>().interactable = false;
        }
        else if (sku.Equals(Constant.Package_Name + "." + Constant.UnlockCars))
        {
            PlayerPrefs.SetInt("CarLock1", 1);
            PlayerPrefs.SetInt("CarLock2", 1);
            PlayerPrefs.SetInt("CarLock3", 1);
            AdsUtility.showAd(false);
            RemoveAds.GetComponent<Button>().interactable = false;
        }
        else if (sku.Equals(Constant.Package_Name + "." + Constant.UnlockEverything))
        {
            PlayerPrefs.SetInt("CarLock1", 1);
            PlayerPrefs.SetInt("CarLock2", 1);
            PlayerPrefs.SetInt("CarLock3", 1);
            UnlockAllCars.SetActive(false);
            unlockEverythingPopup.SetActive(false);
            unlockAllEpisode.gameObject.SetActive(false);
            // Level 10 is set both in memory and in prefs, so this scene reflects it without a
            // reload; AllLevels then refreshes which level buttons respond.
            Constant.currentLevel = 10;
            StoreUnlockAllCars.GetComponent<Button>().interactable = false;
            StoreUnlockAllLevels.GetComponent<Button>().interactable = false;
            StoreRemoveAds.GetComponent<Button>().interactable = false;
            StoreUnlockEveryting.GetComponent<Button>().interactable = false;

            PlayerPrefs.SetInt(Constant.level, 10);

            AdsUtility.showAd(false);
            RemoveAds.GetComponent<Button>().interactable = false;
            AllLevels.RefreshLevelIntractability();
            UnlockEverything.SetActive(false);
            CustomAnalytics.logDesignEvent("InApp_UnlockEverything_successfully");
        }
        else if (sku.Equals(Constant.Package_Name + "." + Constant.Coins5000))
        {
            // Adds to the stored total, or to the default if no key exists: with no Coins key and
            // a default of D, the new value is D + 5000.
            PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins", Constant.defaultPlayerCoins) + 5000);
            UpdateCoins(PlayerCoinsMainmenu);
            UpdateCoins(StoreCash);
            CustomAnalytics.logDesignEvent("InApp_Coins5000_successfully");
            AdsUtility.showAd(false);
            RemoveAds.GetComponent<Button>().interactable = false;
        }
        else if (sku.Equals(Constant.Package_Name + "." + Constant.Coins10000))
        {
            PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins", Constant.defaultPlayerCoins) + 10000);
            UpdateCoins(PlayerCoinsMainmenu);
            UpdateCoins(StoreCash);
            CustomAnalytics.logDesignEvent("InApp_Coins10000_successfully");
            AdsUtility.showAd(false);
            RemoveAds.GetComponent<Button>().interactable = false;
        }
    }

    /// <summary>
    /// Reads Coins with no default, so it would show 0 for a missing key; the purchase branches
    /// write the key before calling it.
    /// </summary>
    private void UpdateCoins(Text obj)
    {
        obj.text = PlayerPrefs.GetInt("Coins").ToString();
    }
    private void SaveCoins(int coins)
    {
        PlayerPrefs.Save();
    }

    //This method will be called when purchase failed
    public void PurchaseFailed(string sku)
    {
        // Failures are only logged to analytics and the debug log; no state or UI changes.
        if (sku.Equals(Constant.Package_Name + "." + Constant.RemoveAds))
        {
            CustomAnalytics.logDesignEvent("InApp_AdsRemoved_failed");
            Debug.Log("InApp: Ads Removed Failed");
        }
        else if (sku.Equals(Constant.Package_Name + "." + Constant.Unlocklevels))
        {
            CustomAnalytics.logDesignEvent("InApp_UnlockAllLevels_failed");
            Debug.Log("InApp: Unlock All Levels failed");
        }
        else if (sku.Equals(Constant.Package_Name + "." + Constant.UnlockCars))
        {
            CustomAnalytics.logDesignEvent("InApp_UnlockAllCars_failed");
            Debug.Log("InApp: InApp_UnlockAllCars_failed failed");
        }
        else if (sku.Equals(Constant.Package_Name + "." + Constant.UnlockEverything))
        {
            CustomAnalytics.logDesignEvent("InApp_UnlockEverything_failed");
            Debug.Log("InApp: InApp_UnlockEverything_failed");
        }
        else if (sku.Equals(Constant.Package_Name + "." + Constant.Coins5000))
        {
            CustomAnalytics.logDesignEvent("InApp_5000coins_failed");
            Debug.Log("InApp: InApp_5000coins_failed");
        }
        else if (sku.Equals(Constant.Package_Name + "." + Constant.Coins10000))
        {
            CustomAnalytics.logDesignEvent("InApp_10000coins_failed");
        }
    }

    #endregion
}
