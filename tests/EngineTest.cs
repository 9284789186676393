using System.Collections.Generic;
using Prime31;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using Xunit;

// The engine's state is static: one test at a time, each from clean prefs and no scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class EngineTest
{
    protected readonly List<string> loaded = new List<string>();

    protected EngineTest()
    {
        Engine.Reset();
        Loading.LevelName = string.Empty;
        GoogleIAB.owned.Clear();
        GoogleIAB.paid = false;
        GoogleIABManager.purchaseSucceededEvent = null;
        GoogleIABManager.purchaseFailedEvent = null;
        GoogleIABManager.queryInventorySucceededEvent = null;
        GoogleIABManager.queryInventoryFailedEvent = null;
        GoogleIABManager.consumePurchaseSucceededEvent = null;
        AdMobAndroid.loaded = false;
        AdMobAndroid.shownCount = 0;
        Advertisement.shownCount = 0;
        Application.openedURL = null;
        AndroidJavaObject.calls.Clear();
        // The Loading scene carries its script, as in the game.
        SceneManager.sceneLoaded = scene =>
        {
            loaded.Add(scene.name);
            if (scene.name == "Loading") Add<Loading>("Loading");
        };
    }

    protected static string Scene => SceneManager.GetActiveScene().name;

    protected static T Add<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

    protected static GameObject[] Objects(int count)
    {
        GameObject[] objects = new GameObject[count];
        for (int i = 0; i < count; i++) objects[i] = new GameObject("Object" + i);
        return objects;
    }

    // Boots past the splash screen, which opens PreMenu on a first run.
    protected void Booted()
    {
        Splash();
        Engine.Run(2.1f);
        loaded.Clear();
    }

    // The splash object, kept across scenes, that every screen's ad and share buttons reach.
    protected static GameObject Splash()
    {
        GameObject splash = new GameObject("Splash");
        splash.AddComponent<GameConfigs>();
        splash.AddComponent<AndroidInApps>();
        splash.AddComponent<ShareScript>();
        return splash;
    }
}
