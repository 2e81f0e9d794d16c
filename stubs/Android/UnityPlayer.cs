// Stand-in for the game's Android activity (com.unity3d.player.UnityPlayer.currentActivity) and the ad, offer,
// share, rating and leaderboard services behind it: none is shown; each call prints its name and is recorded.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace com.unity3d.player
{
    public class UnityPlayer
    {
        public static UnityPlayerActivity currentActivity = new UnityPlayerActivity();
    }

    public class UnityPlayerActivity
    {
        public string installedPackage = "";
        public readonly List<string> calls = new List<string>();

        public string getPackageName() { return installedPackage; }

        // This build is unsigned: the signature is empty, and nothing sets it.
        public string getSign() { return ""; }

        public string getLandC() { return CultureInfo.CurrentCulture.Name; }

        void Show(string call)
        {
            Console.WriteLine("activity: " + call);
            calls.Add(call);
        }

        public void showLBPopUpAds() { Show("showLBPopUpAds"); }
        public void showAdsActivity() { Show("showAdsActivity"); }
        public void showChartboostAds() { Show("showChartboostAds"); }
        public void OpenWanpuList() { Show("OpenWanpuList"); }
        public void showTapjoy() { Show("showTapjoy"); }
        public void rateGame() { Show("rateGame"); }
        public void OpenHeyZap() { Show("OpenHeyZap"); }
        public void showAdMobInterstitial() { Show("showAdMobInterstitial"); }
        public void ShareOther() { Show("ShareOther"); }
        public void OpenExitAds() { Show("OpenExitAds"); }
        public void showTapContext() { Show("showTapContext"); }
        public void showAppBrainInterstitial() { Show("showAppBrainInterstitial"); }
        public void showAdmobBanner() { Show("showAdmobBanner"); }
        public void showInmobiBanner() { Show("showInmobiBanner"); }
        public void ShowLeaderboards(string score) { Show("ShowLeaderboards " + score); }
    }
}
