/*
 * Checks the game's services through the counters and call lists that the ad, Android and billing
 * types expose: interstitial and Unity ads, the share intent, the more-games page and in-app
 * purchases. Each test calls Booted or Splash before using GameConfigs.instance or
 * AndroidInApps.instance. It then reads PlayerPrefs, GoogleIAB.owned and the loaded scene list to
 * see what a purchase or a restore changed.
 */
using Prime31;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class ServiceTests : EngineTest
{
    [Fact]
    public void ShowAdDisplaysAReadyInterstitialAndRequestsAnother()
    {
        Booted();
        // The second call in a row finds no ready interstitial, so only one is shown; within 0.4
        // seconds a new one is ready.
        GameConfigs.instance.ShowAd();
        GameConfigs.instance.ShowAd();
        Assert.Equal(1, AdMobAndroid.shownCount);
        Engine.Run(0.4f);
        Assert.True(AdMobAndroid.isInterstitalReady());
        // NoAdsBuy set to 1 stops interstitials, yet ShowUnityAd still shows a Unity ad.
        PlayerPrefs.SetInt("NoAdsBuy", 1);
        GameConfigs.instance.ShowAd();
        Assert.Equal(1, AdMobAndroid.shownCount);
        GameConfigs.instance.ShowUnityAd();
        Assert.Equal(1, Advertisement.shownCount);
    }

    [Fact]
    public void ShareSendsATextIntentToTheActivity()
    {
        Booted();
        // The intent gets its action and type, then the store link as an extra, and startActivity
        // on the current activity is the last call made.
        GameConfigs.instance.Share();
        Assert.Contains("android.content.Intent.setAction(android.content.Intent.ACTION_SEND)", AndroidJavaObject.calls);
        Assert.Contains("android.content.Intent.setType(text/plain)", AndroidJavaObject.calls);
        Assert.Contains(AndroidJavaObject.calls, c => c.Contains("putExtra") && c.EndsWith("https://play.google.com/store/apps/details?id=com.bus.racing.game)"));
        Assert.Equal("com.unity3d.player.UnityPlayer.currentActivity.startActivity(android.content.Intent)", AndroidJavaObject.calls[^1]);
    }

    [Fact]
    public void MoreGamesOpensTheDevelopersStorePage()
    {
        Booted();
        GameConfigs.instance.ShowMoreGames();
        Assert.Equal("https://play.google.com/store/apps/developer?id=Sample+Studio", Application.openedURL);
    }

    const string NoAds = "com.bus.racing.game.noads", Unlock = "com.bus.racing.game.unlockbuses";

    static void AssertBusesUnlocked()
    {
        // Buses 2 to 6 must carry the unlocked flag; bus 1 is not checked.
        for (int bus = 2; bus <= 6; bus++)
            Assert.Equal(1, PlayerPrefs.GetInt("Bus" + bus + "Unlocked"));
    }

    [Fact]
    public void UnpaidPurchaseCreditsNothingAndQueriesAgain()
    {
        Booted();
        PlayerPrefs.SetInt("TotalCoins", 100);
        GoogleIAB.owned.Add(NoAds); // bought since the start: the query after the failure restores it
        // GoogleIAB.paid is left unset here, so the purchase fails: coins stay at 100 and no scene
        // is loaded.
        AndroidInApps.instance.BuyProduct("com.bus.racing.game.10000coins");
        Engine.Frame();
        Assert.Equal(100, PlayerPrefs.GetInt("TotalCoins"));
        Assert.Equal(1, PlayerPrefs.GetInt("NoAdsBuy"));
        Assert.Empty(loaded);
    }

    [Fact]
    public void PaidCoinPackIsConsumedCreditedAndOpensStore()
    {
        Booted();
        PlayerPrefs.SetInt("TotalCoins", 100);
        GoogleIAB.paid = true;
        // A paid 10000 pack brings 100 coins to 10100, is consumed so owned ends empty, and opens
        // Store.
        AndroidInApps.instance.BuyProduct("com.bus.racing.game.10000coins");
        Engine.Frame();
        Assert.Equal(10100, PlayerPrefs.GetInt("TotalCoins"));
        Assert.Empty(GoogleIAB.owned);
        Assert.Equal(new[] { "Store" }, loaded);
    }

    [Fact]
    public void PaidUnlockOpensTheBusesAndNoAdsStopsInterstitials()
    {
        Booted();
        GoogleIAB.paid = true;
        // Unlock and no-ads purchases load no scene, unlike a coin pack.
        AndroidInApps.instance.BuyProduct(Unlock);
        AndroidInApps.instance.BuyProduct(NoAds);
        AssertBusesUnlocked();
        GameConfigs.instance.ShowAd();
        Assert.Equal(0, AdMobAndroid.shownCount);
        Engine.Frame();
        Assert.Empty(loaded);
    }

    [Fact]
    public void StartRestoresOwnedProductsWithoutOpeningStore()
    {
        // At start the owned coin pack is credited, 100 + 50000 = 50100, and consumed, leaving
        // only the unlock owned; restoring opens no Store.
        GoogleIAB.owned.AddRange(new[] { Unlock, "com.bus.racing.game.50000coins" });
        PlayerPrefs.SetInt("TotalCoins", 100);
        Splash();
        Engine.Run(0.1f);
        AssertBusesUnlocked();
        Assert.Equal(50100, PlayerPrefs.GetInt("TotalCoins"));
        Assert.Equal(new[] { Unlock }, GoogleIAB.owned);
        Assert.Empty(loaded);
    }
}
