/*
 * Drives the menu-side scripts through the engine's frames and checks the prefs they store, the
 * scenes they load and what they show. Each test starts from the clean state EngineTest's
 * constructor sets and places only the objects a script reads. Time then advances in slices that
 * fall just before and just after a script's delays, so a changed delay fails. Scene loads are
 * read from the loaded list, which Booted clears after the splash.
 */
using System.Linq;
using Prime31;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : EngineTest
{
    [Fact]
    public void BootRequestsAnAdAndOpensPreMenuOnAFirstRun()
    {
        Splash();
        // The billing stub reports an interstitial as ready only after requestInterstital, so this
        // shows the request went out within 0.6 s.
        Engine.Run(0.6f);
        Assert.True(AdMobAndroid.isInterstitalReady());
        // At 1.9 s in total nothing has loaded, and by 2.1 s PreMenu has, so the splash's switch
        // falls between the two.
        Engine.Run(1.3f);
        Assert.Empty(loaded);
        Engine.Run(0.2f);
        Assert.Equal("PreMenu", Scene);
        // Find only sees objects still in the engine's list, so the splash was kept through the
        // load.
        Assert.NotNull(GameObject.Find("Splash"));
    }

    [Fact]
    public void BootWithAStoredAvatarAndNoAdsOpensMenuAndRequestsNoAd()
    {
        PlayerPrefs.SetInt("AvatarSelected", 2);
        PlayerPrefs.SetInt("NoAdsBuy", 1);
        Splash();
        Engine.Run(2.1f);
        // With NoAdsBuy at 1, no interstitial is requested, and the stored avatar sends the boot
        // to Menu rather than PreMenu.
        Assert.False(AdMobAndroid.isInterstitalReady());
        Assert.Equal("Menu", Scene);
    }

    [Fact]
    public void ProfileRejectsAnEmptyNameKeepsTwelveCharactersAndStoresTheAvatar()
    {
        PreMenu menu = Add<PreMenu>("PreMenu");
        menu.PlayerName = Add<InputField>("Name");
        menu.AlertText = new GameObject("Alert");
        menu.SelectArrow = new GameObject("Arrow");
        Engine.Frame();
        // The first frame runs Start, which leaves the alert hidden.
        Assert.False(menu.AlertText.activeSelf);
        menu.DoneBtn();
        Engine.Frame();
        Assert.True(menu.AlertText.activeSelf);
        Assert.Empty(loaded);

        // Fifteen characters go in, and twelve are stored, ending at 'l'.
        menu.PlayerName.text = "Abcdefghijklmno";
        menu.Avatar4();
        menu.DoneBtn();
        Engine.Frame();
        Assert.Equal(170f, menu.SelectArrow.transform.localPosition.x);
        Assert.Equal(4, PlayerPrefs.GetInt("AvatarSelected"));
        Assert.Equal("Abcdefghijkl", PlayerPrefs.GetString("PlayerName"));
        Assert.Equal(new[] { "Menu" }, loaded);
    }

    [Fact]
    public void MenuButtonsSetTheModeShowAnAdAndGoThroughLoadingToTheirScene()
    {
        Booted();
        ButtonActions buttons = Add<ButtonActions>("Buttons");
        // Store and Home are expected to leave ModeSelected at 2, the value Multiplayer stored in
        // the pass before.
        foreach ((System.Action press, string scene, int mode) in new (System.Action, string, int)[] { (buttons.SinglePlayer, "BusSelection", 1),
            (buttons.Multiplayer, "MultiplayerSelectGame", 2), (buttons.Store, "Store", 2), (buttons.Home, "Menu", 2) })
        {
            loaded.Clear();
            press();
            // Half a second covers both loads: Loading, then the scene Loading opens.
            Engine.Run(0.5f);
            Assert.Equal(mode, PlayerPrefs.GetInt("ModeSelected"));
            Assert.Equal(new[] { "Loading", scene }, loaded);
        }
        // Four presses show four interstitials, one each.
        Assert.Equal(4, AdMobAndroid.shownCount);
    }

    [Fact]
    public void LoadingWithNoLevelNameOpensMenu()
    {
        // The base class emptied Loading.LevelName, so Loading falls back to Menu within a few
        // frames.
        UnityEngine.SceneManagement.SceneManager.LoadScene("Loading");
        Engine.Run(0.1f);
        Assert.Equal(new[] { "Loading", "Menu" }, loaded);
    }

    [Fact]
    public void MultiplayerEntryPopsTheAlertForThreeSecondsOrPaysItsFee()
    {
        PlayerPrefs.SetInt("TotalCoins", 700);
        GameObject alert = new GameObject("AlertText");
        // The alert starts at scale 0 so that its pop-up to 1 can be seen.
        alert.transform.localScale = new Vector3(0, 0, 0);
        ButtonActions buttons = Add<ButtonActions>("Buttons");
        buttons.MediumMode();
        Engine.Run(0.5f);
        Assert.Equal(1f, alert.transform.localScale.x);
        // 700 coins do not pay medium mode's fee, so the coins stay and the alert is scaled back
        // to 0 three seconds later.
        Assert.Equal(700, PlayerPrefs.GetInt("TotalCoins"));
        Engine.Run(3f);
        Assert.Equal(0f, alert.transform.localScale.y);

        buttons.EasyMode();
        Engine.Run(0.1f);
        // Easy mode takes 500 (700 − 500 = 200), stores MultiMode 1 and goes through Loading to
        // BusSelection.
        Assert.Equal(200, PlayerPrefs.GetInt("TotalCoins"));
        Assert.Equal(1, PlayerPrefs.GetInt("MultiMode"));
        Assert.Equal(new[] { "Loading", "BusSelection" }, loaded);
    }

    [Fact]
    public void CarouselMovesTheBusesByAThousandBetweenZeroAndMinusFiveThousand()
    {
        // The carousel is never handed to the script, which must find it by the name Buses.
        GameObject buses = new GameObject("Buses");
        ButtonActions buttons = Add<ButtonActions>("Buttons");
        buttons.BusSelNext();
        Engine.Run(0.2f);
        // The exact −1000 requires the tween to have finished, since values in between occur only
        // mid-tween.
        Assert.Equal(-1000f, buses.transform.localPosition.x);
        buttons.BusSelPrev();
        Engine.Run(0.2f);
        Assert.Equal(0f, buses.transform.localPosition.x);
        buses.transform.localPosition = new Vector3(-5000, 0, 0);
        buttons.BusSelNext();
        Engine.Run(0.2f);
        // At the −5000 end, Next leaves the row where it is.
        Assert.Equal(-5000f, buses.transform.localPosition.x);
    }

    [Fact]
    public void BusChoiceIgnoresALockedBusAndDrawsALevelAfterASecond()
    {
        Booted();
        PlayerPrefs.SetInt("ModeSelected", 1);
        BusSelectionButtonActions buses = Add<BusSelectionButtonActions>("Buses");
        buses.MultiplayerCanvas = new GameObject("Canvas");
        Engine.Frame();
        Assert.False(buses.MultiplayerCanvas.activeSelf);
        buses.Bus2();
        Engine.Run(1.5f);
        // Bus 2 has no unlock key set, so the press loads nothing even after 1.5 s.
        Assert.Empty(loaded);

        buses.Bus1();
        Engine.Run(0.9f);
        Assert.Empty(loaded);
        Engine.Run(0.2f);
        // Nothing has loaded at 0.9 s but has by 1.1 s, so Bus1's delay is about one second.
        Assert.Equal("Loading", loaded[0]);
        Assert.Matches("^Level_0[1-6]$", loaded[1]);
        Assert.Equal(1, PlayerPrefs.GetInt("SelectedBus"));
    }

    [Fact]
    public void MultiplayerBusChoiceShowsMatchmakingForFiveSeconds()
    {
        Booted();
        PlayerPrefs.SetInt("ModeSelected", 2);
        // Bus 6 is unlocked through its key so that the press is not ignored.
        PlayerPrefs.SetInt("Bus6Unlocked", 1);
        BusSelectionButtonActions buses = Add<BusSelectionButtonActions>("Buses");
        buses.MultiplayerCanvas = new GameObject("Canvas");
        Engine.Frame();
        buses.Bus6();
        Engine.Run(4.8f);
        Assert.True(buses.MultiplayerCanvas.activeSelf);
        Assert.Empty(loaded);
        Engine.Run(0.3f);
        // The canvas is up with nothing loaded at 4.8 s, and the level has loaded by 5.1 s,
        // bracketing five seconds.
        Assert.Matches("^Level_0[1-6]$", loaded[1]);
        Assert.Equal(6, PlayerPrefs.GetInt("SelectedBus"));
    }

    [Fact]
    public void MatchmakingShowsThePlayerAndStoresARandomOpponent()
    {
        PlayerPrefs.SetString("PlayerName", "Ann");
        PlayerPrefs.SetInt("AvatarSelected", 3);
        MultiplayerLoading match = Add<MultiplayerLoading>("Match");
        match.PlayerName = Add<Text>("Name");
        match.OpponentName = Add<Text>("Opponent");
        match.Avatar = Objects(5);
        match.OpponentAvatarImages = new GameObject("Images");
        Engine.Run(2.5f);
        Assert.Equal("Ann", match.PlayerName.text);
        // Avatar 3 of five leaves only index 2 active.
        Assert.Equal(new[] { false, false, true, false, false }, match.Avatar.Select(a => a.activeSelf));
        int avatar = PlayerPrefs.GetInt("OpponentAvatar");
        Assert.InRange(avatar, 1, 5);
        // The images sit at y = 300 × (avatar − 1): avatar 4 gives 900.
        Assert.Equal(300f * (avatar - 1), match.OpponentAvatarImages.transform.localPosition.y);
        string name = PlayerPrefs.GetString("OpponentName");
        Assert.Equal(name, match.OpponentName.text);
        Assert.Matches("^Player[0-9]{4}$", name);
        // The number after "Player" lies between 1211 and 9998.
        Assert.InRange(int.Parse(name.Substring(6)), 1211, 9998);
    }

    [Fact]
    public void CoinsGrantFiveThousandOnAFirstRunOnly()
    {
        CoinsValue coins = Add<CoinsValue>("Coins");
        coins.CurrentCoins = Add<Text>("Text");
        Engine.Frame();
        Assert.Equal("Coins: 5000", coins.CurrentCoins.text);

        // A stored balance, even a small one, is shown as it is rather than topped up.
        PlayerPrefs.SetInt("TotalCoins", 12);
        coins = Add<CoinsValue>("Coins");
        coins.CurrentCoins = Add<Text>("Text");
        Engine.Frame();
        Assert.Equal("Coins: 12", coins.CurrentCoins.text);
    }

    [Fact]
    public void ShopHidesUnlockedBusesAndSellsOnlyWhatTheCoinsCover()
    {
        PlayerPrefs.SetInt("Bus3Unlocked", 1);
        PlayerPrefs.SetInt("TotalCoins", 15000);
        GameObject[] locks = Objects(5);
        CheckBusLocks shop = Add<CheckBusLocks>("Shop");
        shop.Lock2 = locks[0];
        shop.Lock3 = locks[1];
        shop.Lock4 = locks[2];
        shop.Lock5 = locks[3];
        shop.Lock6 = locks[4];
        shop.TotalCoins = Add<Text>("Coins");
        Engine.Frame();
        // Only bus 3's lock is hidden; the locks of buses 2, 4, 5 and 6 stay.
        Assert.Equal(new[] { true, false, true, true, true }, locks.Select(l => l.activeSelf));

        shop.Bus4Buy();
        // 15000 coins do not buy bus 4, so the balance and its lock are unchanged.
        Assert.Equal(15000, PlayerPrefs.GetInt("TotalCoins"));
        Assert.True(locks[2].activeSelf);
        shop.Bus2Buy();
        // Bus 2 costs 10000 (15000 − 10000 = 5000). No frame runs before this check, so the buy
        // writes the label itself.
        Assert.Equal("Coins: 5000", shop.TotalCoins.text);
        Assert.False(locks[0].activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("Bus2Unlocked"));
    }
}
