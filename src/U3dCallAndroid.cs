/*
 * Static wrappers around the Android activity. Nearly every method looks up
 * UnityPlayer.currentActivity through AndroidJavaClass and invokes a Java method on it by name.
 * Only isValidPackage and isZh read strings back. isValidPackage also stores the locale flag in
 * GameData.bCh, which OpenPay later branches on. showAllAds picks one of the ad calls at random
 * and counts each invocation.
 */
using UnityEngine;

/// <summary>
/// 调用Android 方法
/// </summary>
/// 

public class U3dCallAndroid
{

    public static bool isValidPackage()
    {
        // Every call refreshes the locale flag. OpenPay reads GameData.bCh, so this method has to
        // run first for OpenPay's locale branch to reflect the device.
        GameData.bCh = isZh();

        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");

        string packageName = jo.Call<string>("getPackageName");

        string sign = jo.Call<string>("getSign");
        // The signature string is lower-cased before the substring test, so the check ignores the
        // case of the activity's result.
        sign = sign.ToLower();

        // Both tests must hold: an exact package-name match and the marker substring in the
        // lower-cased signature.
        return (GameData.packageName.Equals(packageName) && sign.Contains("@440edcbd"));

    }

    public static bool isZh()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");

        string landc = jo.Call<string>("getLandC");

        // Equals is exact and case-sensitive, so only "zh-CN" counts; "zh-TW" or "zh-cn" give
        // false.
        if ("zh-CN".Equals(landc))
            return true;
        return false;
    }

    /// <summary>
    /// showAllAds increments this once per call, whichever ad branch it took.
    /// </summary>
    public static int showAdsCount = 0;


    static int rV = -1;

    public static void showAllAds()
    {
        // The integer Random.Range excludes its upper bound, so rV is 0 to 5 and each case has a
        // one-in-six chance.
        rV = Random.Range(0, 6);
        switch (rV)
        {
            case 0:
                showChartboostAds();
                break;
            case 1:
                // The values 0 to 9 are possible, and <= 5 accepts six of them, so the first popup
                // is chosen 60% of the time and the activity popup 40%.
                if (Random.Range(0, 10) <= 5)
                    showLBPopAds();
                else
                    showPopActivityAds();
                break;
            case 2:
                ShowHeyZap();
                break;
            case 3:
                ShowAdMobInterstitial();
                break;
            case 4:
                ShowAppBrainInterstitial();
                break;
            case 5:
                ShowTapContext();
                break;
            default:
                ShowAdMobInterstitial();
                break;
        }

        showAdsCount++;

    }

    public static void showAdMobInterstitialOrChartboost()
    {
        // Here 5 to 9 take the first branch and 0 to 4 the second, giving an even split.
        int rv = Random.Range(0, 10);
        if (rv >= 5)
            ShowAdMobInterstitial();
        else
            showChartboostAds();
    }

    public static void showLBPopAds()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("showLBPopUpAds");
    }

    public static void showPopActivityAds()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("showAdsActivity");
    }

    public static void showChartboostAds()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("showChartboostAds");
    }

    public static bool OpenPay()
    {
        // OpenPay returns true in two cases. One is a zh-CN device with a nonzero
        // GameData.preTime. The other is a zh-CN device with preTime 0 and more than 300 s since
        // startup. Otherwise it returns false, and it calls showTapjoy except on zh-CN devices
        // where preTime is nonzero. For example, zh-CN with preTime 0 at 120 s shows it and
        // returns false, while at 400 s it returns true without showing.
        if (GameData.bCh)
        {
            if (GameData.preTime == 0)
            {
                if (Time.time > 300)
                {
                    return true;
                }
                showTapjoy();
            }
            else
            {
                return true;
            }
        }
        else
        {
            showTapjoy();
        }
        return false;
    }

    /// <summary>
    /// Opens the Wanpu list.
    /// </summary>
    public static void OpenWanpuList()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("OpenWanpuList");
    }

    public static void showTapjoy()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("showTapjoy");
    }

    // 打开该应用下载地址
    public static void rateGame()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("rateGame");
    }

    public static void ShowHeyZap()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("OpenHeyZap");
    }

    // Admob广告
    public static void ShowAdMobInterstitial()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("showAdMobInterstitial");
    }

    public static void ShareOther()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("ShareOther");
    }

    public static void OpenExitDialog()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("OpenExitAds");
    }

    /// <summary>
    /// Map上下文广告
    /// </summary>
    public static void ShowTapContext()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("showTapContext");
    }

    ///
    /// AppBrain插页式广告
    /// 
    public static void ShowAppBrainInterstitial()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("showAppBrainInterstitial");
    }

    /// <summary>
    /// 展现Admob 游戏Banner
    /// 
    /// </summary>
    public static void ShowAdmobBanner()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("showAdmobBanner");
    }

    /// <summary>
    /// 展现Inmobi游戏banner
    /// 
    /// </summary>
    public static void ShowInmobiBanner()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("showInmobiBanner");
    }

    // 提交分数 排行榜
    public static void ShowLeaderboards(string score)
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");

        // A string[] converts to the object[] params array, so the Java method receives the score
        // as its single string argument.
        string[] str = { score };
        jo.Call("ShowLeaderboards", str);

    }
}
