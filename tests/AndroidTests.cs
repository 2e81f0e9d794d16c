/*
 * Checks the static bridge from the game to the Android activity by giving each test a fresh
 * recording UnityPlayerActivity and reading back the method names it was asked to call. The tests
 * cover the package and language checks, which depend on the current culture, the ad dispatchers,
 * the pay gate and plain pass-through calls.
 */
using System;
using System.Globalization;
using System.Linq;
using com.unity3d.player;
using UnityEngine;
using Xunit;

public class AndroidTests : SceneTest
{
    static T InCulture<T>(string culture, Func<T> call)
    {
        // Restoring the culture in finally keeps a throwing call from leaving zh-CN or en-US set
        // for later tests.
        CultureInfo before = CultureInfo.CurrentCulture;
        CultureInfo.CurrentCulture = new CultureInfo(culture);
        try { return call(); }
        finally { CultureInfo.CurrentCulture = before; }
    }

    /// <summary>
    /// ToArray copies the recorded calls, so a later Clear does not change an array already taken.
    /// </summary>
    static string[] Calls() { return UnityPlayer.currentActivity.calls.ToArray(); }

    [Fact]
    public void PackageCheckRefusesTheUnsignedBuildEvenUnderTheRightPackage()
    {
        new Scene();
        // isValidPackage also writes GameData.bCh: true under zh-CN and false under en-US, while
        // returning false both times.
        Assert.False(InCulture("zh-CN", U3dCallAndroid.isValidPackage));
        Assert.True(GameData.bCh);
        UnityPlayer.currentActivity.installedPackage = "com.example.other";
        Assert.False(InCulture("en-US", U3dCallAndroid.isValidPackage));
        Assert.False(GameData.bCh);
    }

    [Theory]
    [InlineData("zh-CN", true)]
    [InlineData("zh-TW", false)]
    [InlineData("en-US", false)]
    public void OnlyChinaChineseCountsAsZh(string culture, bool zh)
    {
        Assert.Equal(zh, InCulture(culture, U3dCallAndroid.isZh));
    }

    [Fact]
    public void AdsReachTheActivityAndEveryShowAllAdsIsCounted()
    {
        // Three hundred calls are expected to reach all seven targets, and ordinal sorting of the
        // distinct names makes the comparison independent of call order and culture.
        for (int i = 0; i < 300; i++) U3dCallAndroid.showAllAds();
        Assert.Equal(300, U3dCallAndroid.showAdsCount);
        Assert.Equal(new[] { "OpenHeyZap", "showAdMobInterstitial", "showAdsActivity", "showAppBrainInterstitial",
            "showChartboostAds", "showLBPopUpAds", "showTapContext" }, Calls().Distinct().OrderBy(c => c, StringComparer.Ordinal));

        UnityPlayer.currentActivity.calls.Clear();
        // The either-or dispatcher reaches only AdMob or Chartboost.
        for (int i = 0; i < 100; i++) U3dCallAndroid.showAdMobInterstitialOrChartboost();
        Assert.Equal(new[] { "showAdMobInterstitial", "showChartboostAds" }, Calls().Distinct().OrderBy(c => c, StringComparer.Ordinal));

        UnityPlayer.currentActivity.calls.Clear();
        U3dCallAndroid.ShowAdmobBanner();
        U3dCallAndroid.ShowInmobiBanner();
        U3dCallAndroid.showLBPopAds();
        U3dCallAndroid.showPopActivityAds();
        U3dCallAndroid.OpenExitDialog();
        // Each single call forwards exactly one call, in order, some under another name, such as
        // showLBPopAds reaching showLBPopUpAds.
        Assert.Equal(new[] { "showAdmobBanner", "showInmobiBanner", "showLBPopUpAds", "showAdsActivity", "OpenExitAds" }, Calls());
    }

    [Fact]
    public void PayOpensForChinaAfterStoredTimeOrFiveMinutesElseOffersTapjoy()
    {
        GameData.bCh = true;
        // With bCh set, no stored time and the clock at 0, the gate stays shut; a preTime of 12
        // opens it, and so does a clock past 300 s with none stored.
        Assert.False(U3dCallAndroid.OpenPay());
        GameData.preTime = 12;
        Assert.True(U3dCallAndroid.OpenPay());
        GameData.preTime = 0;
        Engine.Step(300.5f);
        Assert.True(U3dCallAndroid.OpenPay());
        GameData.bCh = false;
        Assert.False(U3dCallAndroid.OpenPay());
        Assert.Equal(new[] { "showTapjoy", "showTapjoy" }, Calls());
    }

    [Fact]
    public void OffersRatingAndSharingReachTheActivity()
    {
        U3dCallAndroid.OpenWanpuList();
        U3dCallAndroid.showTapjoy();
        U3dCallAndroid.rateGame();
        U3dCallAndroid.ShareOther();
        Assert.Equal(new[] { "OpenWanpuList", "showTapjoy", "rateGame", "ShareOther" }, Calls());
    }

    [Fact]
    public void LeaderboardGetsTheScoreAsItsOneArgument()
    {
        // The score string is passed through as the one argument, recorded after the method name.
        U3dCallAndroid.ShowLeaderboards("1250");
        Assert.Equal(new[] { "ShowLeaderboards 1250" }, Calls());
    }
}
