/*
 * Drives the race-scene behaviours through a simulated engine and checks what they visibly change.
 * The behaviours covered are level managers picking icons, rival and health panel from saved
 * preferences and releasing traffic over time, bus selectors choosing bodies and speed ranges, and
 * traffic cars driving and despawning. It also covers finish and boundary triggers loading the win
 * or fail scene, result screens paying coins, the colour picker and the reset key. Each test
 * builds objects with Add and sets preferences before the Engine.Frame that runs them. It then
 * advances time with Engine.Run and checks object activity, PlayerPrefs or the recorded list of
 * loaded scene names.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class RaceTests : EngineTest
{
    /// <summary>
    /// Holds the objects one level manager is wired to, so the test can inspect them after the
    /// manager runs: nine traffic cars, five player icons and five opponent icons.
    /// </summary>
    class Race
    {
        public GameObject[] traffic = Objects(9), playerIcons = Objects(5), opponentIcons = Objects(5);
        public GameObject opponent = new GameObject("Rival"), health = new GameObject("Health");
    }

    // Fields are wired by name, as a scene's serialized fields are.
    static Race Wire(MonoBehaviour manager)
    {
        Race race = new Race();
        // Health starts inactive so the later single-mode check that it is active shows the
        // manager turned it on.
        race.health.SetActive(false);
        // GetField finds public fields only, and the null-conditional skips any name a manager
        // type lacks, so one wiring list serves all four manager types.
        foreach ((string field, object value) in new (string, object)[] { ("AIVehicles", race.traffic), ("OpponentBus", race.opponent),
            ("HealthCanvas", race.health), ("PlayerIcon", race.playerIcons), ("OpponentIcon", race.opponentIcons) })
            manager.GetType().GetField(field)?.SetValue(manager, value);
        return race;
    }

    /// <summary>
    /// Level order matters: Take(3) below relies on Level4Manager being last.
    /// </summary>
    static Race[] Managers() => new[] { Wire(Add<Level1Manager>("Level1")), Wire(Add<Level2Manager>("Level2")),
        Wire(Add<level3Manager>("Level3")), Wire(Add<Level4Manager>("Level4")) };

    [Fact]
    public void LevelManagersSetUpTheRaceAndReleaseTrafficOnSchedule()
    {
        // Preferences count from 1, so avatar 2 should light the icon at index 1 and opponent
        // avatar 5 the icon at index 4.
        PlayerPrefs.SetInt("AvatarSelected", 2);
        PlayerPrefs.SetInt("OpponentAvatar", 5);
        PlayerPrefs.SetInt("ModeSelected", 1);
        Race[] single = Managers();
        // This frame lets the first four managers run under mode 1 before the mode switches to 2
        // for the second set.
        Engine.Frame();
        PlayerPrefs.SetInt("ModeSelected", 2);
        Race[] multi = Managers();
        Engine.Frame();
        foreach (Race race in single.Concat(multi))
        {
            Assert.Equal(new[] { false, true, false, false, false }, race.playerIcons.Select(o => o.activeSelf));
            Assert.Equal(new[] { false, false, false, false, true }, race.opponentIcons.Select(o => o.activeSelf));
        }
        // Mode 1 hides the rival and shows the health panel; mode 2 does the reverse.
        Assert.All(single, race => Assert.False(race.opponent.activeSelf));
        Assert.All(single, race => Assert.True(race.health.activeSelf));
        Assert.All(multi, race => Assert.True(race.opponent.activeSelf));
        Assert.All(multi, race => Assert.False(race.health.activeSelf));

        // Only the mode 1 managers of the first three levels are timed; Level4Manager and every
        // mode 2 manager are left out of the traffic checks.
        Race[] withTraffic = single.Take(3).ToArray();
        Assert.All(withTraffic, race => Assert.DoesNotContain(race.traffic, o => o.activeSelf));
        // One car is out after 1 second, eight after 24.9 seconds, and all nine after 25.1
        // seconds, so the ninth release falls between 24.9 and 25.1 seconds.
        Engine.Run(1f);
        Assert.All(withTraffic, race => Assert.Equal(1, race.traffic.Count(o => o.activeSelf)));
        Engine.Run(23.9f);
        Assert.All(withTraffic, race => Assert.Equal(8, race.traffic.Count(o => o.activeSelf)));
        Engine.Run(0.2f);
        Assert.All(withTraffic, race => Assert.All(race.traffic, o => Assert.True(o.activeSelf)));
    }

    [Fact]
    public void PlayerBusShowsTheChosenBodyWithItsSpeedRange()
    {
        PlayerBusSelect bus = Add<PlayerBusSelect>("Bus");
        RCC_CarControllerV3 car = bus.gameObject.AddComponent<RCC_CarControllerV3>();
        bus.BusBody = Objects(6);
        Engine.Frame();
        // With SelectedBus unset, the selector stores bus 1, shows body 0 and picks a top speed
        // from 50 to 69.
        Assert.Equal(1, PlayerPrefs.GetInt("SelectedBus"));
        Assert.True(bus.BusBody[0].activeSelf);
        Assert.InRange(car.maxspeed, 50, 69);

        // Bus 6 maps to the last of six bodies, index 5, with a top speed from 95 to 104; the
        // first bus stays in the scene beside this one.
        PlayerPrefs.SetInt("SelectedBus", 6);
        bus = Add<PlayerBusSelect>("Bus");
        car = bus.gameObject.AddComponent<RCC_CarControllerV3>();
        bus.BusBody = Objects(6);
        Engine.Frame();
        Assert.Equal(new[] { false, false, false, false, false, true }, bus.BusBody.Select(b => b.activeSelf));
        Assert.InRange(car.maxspeed, 95, 104);
    }

    [Fact]
    public void RivalBusShowsOneRandomBodyWithASpeedFromThirtyToNinetyNine()
    {
        OpponentBusSelect rival = Add<OpponentBusSelect>("Rival");
        RCC_CarControllerV3 car = rival.gameObject.AddComponent<RCC_CarControllerV3>();
        GameObject[] bodies = Objects(3);
        rival.Bus1 = bodies[0];
        rival.Bus2 = bodies[1];
        rival.Bus3 = bodies[2];
        Engine.Frame();
        // Exactly one of the three bodies is shown, whichever is picked.
        Assert.Single(bodies, b => b.activeSelf);
        Assert.InRange(car.maxspeed, 30, 99);
    }

    [Fact]
    public void TrafficCarDrivesToItsEndPointAndIsRemovedTwoSecondsLater()
    {
        CarDriving car = Add<CarDriving>("Car");
        // The end point is 50 units away along (0.6, 0, 0.8); at speed 25 the car covers 25 units
        // in the first second, giving x 15 and z 20, and it arrives after 2 seconds.
        car.mt_endPoint = new GameObject("End").transform;
        car.mt_endPoint.position = new Vector3(30, 0, 40);
        car.mf_carSpeed = 25;
        Engine.Run(1f);
        Assert.Equal(15f, car.transform.position.x, 1);
        Assert.Equal(20f, car.transform.position.z, 1);
        // By 2.5 seconds it is within 1 unit of the end point.
        Engine.Run(1.5f);
        Assert.InRange(Vector3.Distance(car.transform.position, car.mt_endPoint.position), 0f, 1f);
        // Arrival at about 2 seconds puts removal near 4 seconds: the car still exists at 3.8 and
        // is gone by 4.2.
        Engine.Run(1.3f);
        Assert.NotNull(GameObject.Find("Car"));
        Engine.Run(0.4f);
        Assert.Null(GameObject.Find("Car"));
    }

    [Fact]
    public void TrafficCarHitByThePlayerStopsAndIsRemovedTwoSecondsLater()
    {
        CarDriving car = Add<CarDriving>("Car");
        car.mt_endPoint = new GameObject("End").transform;
        car.mt_endPoint.position = new Vector3(0, 0, 100);
        car.mf_carSpeed = 10;
        Engine.Frame();
        // The collision comes from an object tagged Player, and z is recorded right after it so
        // any later movement would show.
        car.gameObject.SendMessage("OnCollisionEnter", new Collision(new GameObject("Bus") { tag = "Player" }));
        Vector3 hitAt = car.transform.position;
        // For 1.9 seconds the car keeps its z, and by 2.1 seconds it has been removed.
        Engine.Run(1.9f);
        Assert.Equal(hitAt.z, car.transform.position.z);
        Engine.Run(0.2f);
        Assert.Null(GameObject.Find("Car"));
    }

    [Fact]
    public void FinishOpensLevelWinForThePlayerAndLevelFailForTheRival()
    {
        CollisionScript finish = Add<CollisionScript>("Finish");
        // A collider on an untagged object loads no scene; only the Player tag arriving through
        // the trigger leads to LevelWin.
        finish.gameObject.SendMessage("OnTriggerEnter", Add<Collider>("Car"));
        Engine.Frame();
        Assert.Empty(loaded);
        finish.gameObject.SendMessage("OnTriggerEnter", new GameObject("Bus") { tag = "Player" }.AddComponent<Collider>());
        Engine.Frame();
        Assert.Equal(new[] { "LevelWin" }, loaded);

        // A fresh finish receives the lowercase opponent tag through a collision rather than a
        // trigger, and LevelFail is appended after LevelWin.
        finish = Add<CollisionScript>("Finish");
        finish.gameObject.SendMessage("OnCollisionEnter", new Collision(new GameObject("Rival") { tag = "opponent" }));
        Engine.Frame();
        Assert.Equal(new[] { "LevelWin", "LevelFail" }, loaded);
    }

    [Fact]
    public void OutOfBoundsDestroysTheRivalAndFailsThePlayer()
    {
        OutOfBoundsCheck bounds = Add<OutOfBoundsCheck>("Bounds");
        // The rival's object is destroyed without any scene load; the player's collision
        // afterwards loads LevelFail.
        bounds.gameObject.SendMessage("OnTriggerEnter", new GameObject("Rival") { tag = "opponent" }.AddComponent<Collider>());
        Engine.Frame();
        Assert.Null(GameObject.Find("Rival"));
        Assert.Empty(loaded);
        bounds.gameObject.SendMessage("OnCollisionEnter", new Collision(new GameObject("Bus") { tag = "Player" }));
        Engine.Frame();
        Assert.Equal(new[] { "LevelFail" }, loaded);
    }

    /// <summary>
    /// Builds a win screen with its three text fields wired, so each call gives a fresh screen that
    /// runs on the next frame.
    /// </summary>
    static LevelComplete WinScreen()
    {
        LevelComplete win = Add<LevelComplete>("Win");
        win.PriceText = Add<Text>("Price");
        win.EntryText = Add<Text>("Entry");
        win.Title = Add<Text>("Title");
        return win;
    }

    [Fact]
    public void WinScreenPaysByModeAndPlayAgainReturnsToMenu()
    {
        Booted();
        // Starting from 100 coins, the default mode pays 250, giving 350.
        PlayerPrefs.SetInt("TotalCoins", 100);
        LevelComplete win = WinScreen();
        Engine.Frame();
        Assert.Equal("LEVEL COMPLETED", win.Title.text);
        Assert.Equal("You Won 250 Coins", win.EntryText.text);
        Assert.Equal(350, PlayerPrefs.GetInt("TotalCoins"));

        // Mode 2 with MultiMode 3 shows a prize of 5000 and adds it to the 350 already saved,
        // giving 5350.
        PlayerPrefs.SetInt("ModeSelected", 2);
        PlayerPrefs.SetInt("MultiMode", 3);
        win = WinScreen();
        Engine.Frame();
        Assert.Equal("RACE WON", win.Title.text);
        Assert.Equal("5000", win.PriceText.text);
        Assert.Equal(5350, PlayerPrefs.GetInt("TotalCoins"));
        // PlayAgain goes through the Loading scene before Menu, and 0.1 seconds is enough for both
        // to be recorded.
        win.PlayAgain();
        Engine.Run(0.1f);
        Assert.Equal(new[] { "Loading", "Menu" }, loaded);
    }

    [Fact]
    public void FailScreenTitlesByModeAndItsStoreButtonOpensStore()
    {
        Booted();
        LevelFail fail = Add<LevelFail>("Fail");
        fail.Title = Add<Text>("Title");
        // Without ModeSelected set, the title reads LEVEL FAILED; mode 2 switches it to RACE
        // FAILED.
        Engine.Frame();
        Assert.Equal("LEVEL FAILED", fail.Title.text);
        PlayerPrefs.SetInt("ModeSelected", 2);
        fail = Add<LevelFail>("Fail");
        fail.Title = Add<Text>("Title");
        Engine.Frame();
        Assert.Equal("RACE FAILED", fail.Title.text);
        // Store also passes through Loading first.
        fail.Store();
        Engine.Run(0.1f);
        Assert.Equal(new[] { "Loading", "Store" }, loaded);
    }

    [Fact]
    public void ColourPickerTakesItsChannelsFromTheSliders()
    {
        ColorPickerBySliders picker = Add<ColorPickerBySliders>("Picker");
        picker.redSlider = Add<Slider>("Red");
        picker.greenSlider = Add<Slider>("Green");
        picker.blueSlider = Add<Slider>("Blue");
        picker.redSlider.value = 0.2f;
        picker.greenSlider.value = 0.4f;
        picker.blueSlider.value = 0.6f;
        // Each channel comes straight from its slider's value, and alpha stays at 1.
        Engine.Frame();
        Assert.Equal((0.2f, 0.4f, 0.6f, 1f), (picker.color.r, picker.color.g, picker.color.b, picker.color.a));
    }

    [Fact]
    public void ReleasingRReloadsTheActiveScene()
    {
        // Loading Menu then Level_03 makes Level_03 the active scene; the reset object adds no
        // load of its own on its first frame.
        SceneManager.LoadScene("Menu");
        Engine.Frame();
        SceneManager.LoadScene("Level_03");
        Engine.Frame();
        Add<RCC_ResetScene>("Reset");
        Engine.Frame();
        Assert.Equal(new[] { "Menu", "Level_03" }, loaded);
        // Only the release of R triggers the reload of the active scene, Level_03, whose build
        // index is 1.
        Engine.ReleaseKey(KeyCode.R);
        Engine.Frame();
        Assert.Equal(new[] { "Menu", "Level_03", "Level_03" }, loaded);
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
    }
}
