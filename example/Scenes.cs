// The host's scenes, built as a scene file would hold them, then started with one frame.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// These are the field names whose screens start inactive; every other screen built from a menu
    /// field starts active.
    /// </summary>
    static readonly string[] Hidden = { "Episode", "EpisodeLevel1", "EpisodeLevel2", "EpisodeLevel3", "VehicleSelection", "carSelectionCanvas", "store", "rateUs", "Setting", "SettingBG", "SettingDown", "UnlockDialog", "InAppsScreen", "LevelupDialog", "unlockEverythingPopup" };
    /// <summary>
    /// These screens also get a Button, so their interactable flag can be set and read.
    /// </summary>
    static readonly string[] WithButton = { "RemoveAds", "StoreRemoveAds", "StoreUnlockAllCars", "StoreUnlockAllLevels", "StoreUnlockEveryting" };

    public static void Load(string name)
    {
        // The previous scene's objects, timers and Awake/Start records are dropped, and time
        // restarts at zero.
        Engine.Clear();
        if (name == Constant.GameplayScreen)
        {
            Gameplay();
        }
        else
        {
            MainMenu();
        }
        // This one frame runs Awake, Start and a first Update, so Time.frameCount is 1 before any
        // command.
        Engine.Frame(1f / Host.FramesPerSecond);
    }

    static GameObject Child(string name, GameObject parent, params Type[] components)
    {
        GameObject child = new GameObject(name, components);
        // The object is created in the scene first and then parented; parent must not be null.
        child.transform.parent = parent.transform;
        return child;
    }

    static void MainMenu()
    {
        MainMenuScript menu = new GameObject("MainMenuScript").AddComponent<MainMenuScript>();
        // One object is made per public field declared on MainMenuScript itself, named after the
        // field. Inherited fields and bool fields are skipped.
        foreach (FieldInfo field in typeof(MainMenuScript).GetFields())
        {
            if (field.DeclaringType != typeof(MainMenuScript) || field.FieldType == typeof(bool)) continue;
            GameObject screen = new GameObject(field.Name);
            screen.SetActive(Array.IndexOf(Hidden, field.Name) < 0);
            if (Array.IndexOf(WithButton, field.Name) >= 0) screen.AddComponent<Button>();
            // A GameObject field gets the object, a Transform field gets its transform, and a
            // field of any other type gets a new component of that type on the object.
            field.SetValue(menu, field.FieldType == typeof(GameObject) ? screen : field.FieldType == typeof(Transform) ? (object)screen.transform : screen.AddComponent(field.FieldType));
        }
        menu.MenuMusic.AddComponent<AudioSource>();
        // AllLevels sits under EpisodeLevel1, which starts hidden, so the level buttons count as
        // hidden and levelContainer's Start waits until that screen is shown.
        menu.AllLevels.transform.parent = menu.EpisodeLevel1.transform;
        menu.AllLevels.levels = new Button[10];
        for (int i = 0; i < 10; i++)
        {
            // Buttons Level1 to Level10 become children of AllLevels, in that order.
            menu.AllLevels.levels[i] = Child("Level" + (i + 1), menu.AllLevels.gameObject, typeof(Button)).GetComponent<Button>();
        }

        SoundManager sound = new GameObject("SoundManager") { tag = "Sound" }.AddComponent<SoundManager>();
        // There are 38 sources on the one object, indexed by SoundManager.PlaySound.
        sound.sounds = new AudioSource[38];
        for (int i = 0; i < 38; i++)
        {
            sound.sounds[i] = sound.gameObject.AddComponent<AudioSource>();
        }
        Child("MenuAnimator", new GameObject("Menu") { tag = "Menu" }, typeof(Animator)).GetComponent<Animator>().enabled = false;

        GameObject introCar = new GameObject("IntroCar", typeof(RCC_CarControllerV3), typeof(RCC_AICarController), typeof(MainMenu3D));
        introCar.transform.position = new Vector3(0f, 0f, 50f);
        introCar.GetComponent<MainMenu3D>().AnotherCar = new GameObject("AnotherCar", typeof(RCC_CarControllerV3), typeof(RCC_AICarController));
        GameObject menuView = new GameObject("MenuView");
        menuView.transform.position = new Vector3(0f, 3f, -10f);
        GameObject camera = new GameObject("MainCamera", typeof(Camera), typeof(SmoothFollowMainMenu)) { tag = "MainCamera" };
        // The camera starts by following IntroCar at z 50; switchTarget moves it on to MenuView at
        // z -10.
        camera.GetComponent<SmoothFollowMainMenu>().targets = new[] { introCar.transform, menuView.transform };
    }

    static void Gameplay()
    {
        PlayerSpawner spawner = new GameObject("PlayerSpawner").AddComponent<PlayerSpawner>();
        spawner._player_cars = new GameObject[3];
        spawner._spawnPos = new Transform[3];
        for (int i = 0; i < 3; i++)
        {
            GameObject car = new GameObject("Car" + i, typeof(RCC_CarControllerV3), typeof(HealthScript), typeof(ShadowControler), typeof(PlayerWheelie)) { tag = "Player" };
            // Children are added before MakePrefab so that it removes them along with the car:
            // FrontLeftWheel is child 0 and Shadow is child 1.
            car.GetComponent<RCC_CarControllerV3>().FrontLeftWheelCollider = Child("FrontLeftWheel", car, typeof(WheelCollider)).GetComponent<WheelCollider>();
            car.GetComponent<ShadowControler>().shadowPlaner = Child("Shadow", car);
            Engine.MakePrefab(car);
            spawner._player_cars[i] = car;
            spawner._spawnPos[i] = new GameObject("SpawnPoint" + i).transform;
            // Spawn point i sits at x = 10i and faces y = 90i, so car 2 lands at x 20, rotated
            // 180.
            spawner._spawnPos[i].position = new Vector3(i * 10f, 0f, 0f);
            spawner._spawnPos[i].rotation = Quaternion.Euler(0f, i * 90f, 0f);
        }
        spawner.RccCamera = new GameObject("RCCCamera").AddComponent<RCC_Camera>();

        GameObject drum = new GameObject("Drum", typeof(ProbesDamage)) { tag = "Drum" };
        drum.GetComponent<ProbesDamage>().Explosion = Child("Explosion", drum);
        drum.GetComponent<ProbesDamage>().Explosion.SetActive(false);
        GameObject box = new GameObject("WoodBox", typeof(ProbesDamage)) { tag = "WoodBox" };
        Child("Pieces", box).SetActive(false);
        Child("Box", box);
        new GameObject("Enemy", typeof(HealthScript)) { tag = "Enemy" };
        new GameObject("RepairButton", typeof(RepairVehcile));
        new GameObject("Coin", typeof(SimpleRotate));
    }
}
