// The host's part, in Unity's place: it creates each scene's objects with the game's scripts on
// them, wiring the fields the scene would, runs the engine's frames and taps what a player taps,
// from the splash screen to a won single-player race.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Runs one scripted play-through: Main lets Create build each scene as it loads, then alternates
/// taps with Engine.Run so that each queued load, Start and delayed call can happen.
/// </summary>
static class Program
{
    /// <summary>
    /// These scripts are created inside the sceneLoaded callback and kept here so that Main can tap
    /// their buttons once the scene exists.
    /// </summary>
    static PreMenu preMenu;
    static ButtonActions menu;
    static BusSelectionButtonActions busSelection;
    /// <summary>
    /// CreateLevel sets these; Main needs the bus's collider and the finish object to act out the
    /// finish.
    /// </summary>
    static GameObject playerBus, finish;
    static LevelComplete levelWin;

    static void Main()
    {
        // The handler is assigned before the first load so that no scene is missed; it replaces
        // any earlier handler.
        SceneManager.sceneLoaded = scene =>
        {
            Console.WriteLine("== scene: " + scene.name);
            Create(scene.name);
        };
        // The load is only queued: the first frame of the next Run applies it and builds the
        // splash objects.
        SceneManager.LoadScene("Splash");
        // The tests show PreMenu loading about two seconds after the splash wakes, so 2.5 s passes
        // that switch on a first run.
        Engine.Run(2.5f);

        // A name is typed first, because the tests show DoneBtn refusing an empty one.
        preMenu.PlayerName.text = "Driver";
        preMenu.Avatar2();
        preMenu.DoneBtn();
        Engine.Run(0.5f);
        menu.SinglePlayer();
        Engine.Run(0.5f);
        busSelection.Bus1();
        // Bus1's level loads, through Loading, about a second after the press, so 1.5 s ends
        // inside the level.
        Engine.Run(1.5f);
        Engine.Run(8f);
        // Acts out the bus reaching the finish: each script on the finish receives OnTriggerEnter
        // with the bus's collider.
        finish.SendMessage("OnTriggerEnter", playerBus.GetComponent<Collider>());
        Engine.Run(0.5f);

        // Prints what the win screen's script wrote into its blank texts, and the coin total the
        // scripts stored.
        Console.WriteLine(levelWin.Title.text + ": " + levelWin.EntryText.text);
        Console.WriteLine("Coins: " + PlayerPrefs.GetInt("TotalCoins"));
    }

    /// <summary>
    /// Builds a freshly loaded scene's objects by its name. Any name not listed, which on this path
    /// is the level Bus1 opened, gets the level layout.
    /// </summary>
    static void Create(string scene)
    {
        switch (scene)
        {
            case "Splash":
                GameObject splash = new GameObject("Splash");
                splash.AddComponent<GameConfigs>();
                splash.AddComponent<AndroidInApps>();
                splash.AddComponent<ShareScript>();
                break;
            case "PreMenu":
                preMenu = new GameObject("PreMenu").AddComponent<PreMenu>();
                preMenu.PlayerName = new GameObject("PlayerName").AddComponent<InputField>();
                preMenu.AlertText = new GameObject("AlertText");
                preMenu.SelectArrow = new GameObject("SelectArrow");
                break;
            case "Menu":
                CoinsValue coins = new GameObject("Coins").AddComponent<CoinsValue>();
                coins.CurrentCoins = coins.gameObject.AddComponent<Text>();
                menu = new GameObject("Buttons").AddComponent<ButtonActions>();
                break;
            case "Loading":
                new GameObject("Loading").AddComponent<Loading>();
                break;
            case "BusSelection":
                busSelection = new GameObject("BusSelection").AddComponent<BusSelectionButtonActions>();
                busSelection.MultiplayerCanvas = new GameObject("MultiplayerCanvas");
                busSelection.MultiplayerCanvas.SetActive(false);
                break;
            case "LevelWin":
                levelWin = new GameObject("LevelWin").AddComponent<LevelComplete>();
                levelWin.PriceText = new GameObject("Price").AddComponent<Text>();
                levelWin.EntryText = new GameObject("Entry").AddComponent<Text>();
                levelWin.Title = new GameObject("Title").AddComponent<Text>();
                break;
            default:
                CreateLevel();
                break;
        }
    }

    // Every drawn level gets the same plain layout: Level1Manager, its traffic, the player's bus and a finish.
    static void CreateLevel()
    {
        Level1Manager level = new GameObject("LevelManager").AddComponent<Level1Manager>();
        // Nine traffic cars sit 30 apart in z along x = 4, each given an end point 200 further on:
        // car 2 runs from z 60 to z 260.
        level.AIVehicles = Objects("Traffic", 9);
        for (int i = 0; i < level.AIVehicles.Length; i++)
        {
            level.AIVehicles[i].transform.position = new Vector3(4, 0, 30 * i);
            CarDriving car = level.AIVehicles[i].AddComponent<CarDriving>();
            car.mt_endPoint = new GameObject("TrafficEnd" + i).transform;
            car.mt_endPoint.position = new Vector3(4, 0, 30 * i + 200);
            car.mf_carSpeed = 15;
        }
        level.OpponentBus = new GameObject("OpponentBus");
        level.HealthCanvas = new GameObject("HealthCanvas");
        level.PlayerIcon = Objects("PlayerIcon", 5);
        level.OpponentIcon = Objects("OpponentIcon", 5);

        playerBus = new GameObject("PlayerBus") { tag = "Player" };
        playerBus.AddComponent<PlayerBusSelect>().BusBody = Objects("BusBody", 6);
        playerBus.AddComponent<RCC_CarControllerV3>();
        // Main passes this collider to the finish; GetComponent finds it here.
        playerBus.AddComponent<Collider>();
        finish = new GameObject("Finish");
        finish.AddComponent<CollisionScript>();
    }

    /// <summary>
    /// Names are numbered from 1, unlike EngineTest.Objects: ("BusBody", 6) gives BusBody1 to
    /// BusBody6.
    /// </summary>
    static GameObject[] Objects(string name, int count)
    {
        GameObject[] objects = new GameObject[count];
        for (int i = 0; i < count; i++)
            objects[i] = new GameObject(name + (i + 1));
        return objects;
    }
}
