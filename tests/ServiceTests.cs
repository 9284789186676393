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
        GameConfigs.mee.ShowAd();
        GameConfigs.mee.ShowAd();
        Assert.Equal(1, AdMobAndroid.shownCount);
        Engine.Run(0.4f);
        Assert.True(AdMobAndroid.isInterstitalReady());
        GameConfigs.mee.ShowUnityAd();
        Assert.Equal(1, Advertisement.shownCount);
    }

    [Fact]
    public void ShareSendsATextIntentToTheActivity()
    {
        Booted();
        GameConfigs.mee.Share();
        Assert.Contains("android.content.Intent.setAction(android.content.Intent.ACTION_SEND)", AndroidJavaObject.calls);
        Assert.Contains("android.content.Intent.setType(text/plain)", AndroidJavaObject.calls);
        Assert.Equal("com.unity3d.player.UnityPlayer.currentActivity.startActivity(android.content.Intent)", AndroidJavaObject.calls[^1]);
    }

    [Fact]
    public void MoreGamesOpensTheDevelopersStorePage()
    {
        Booted();
        GameConfigs.mee.ShowMoreGames();
        Assert.Equal("https://play.google.com/store/apps/developer?id=Sample+Studio", Application.openedURL);
    }
}
