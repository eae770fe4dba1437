/*
 * Wraps an ad SDK in a singleton that survives scene loads. Start keeps the object alive across
 * scenes and takes LorrofenSDK as the IAdSDK, and most public methods pass their call straight to
 * it. Banners are handled differently: ShowBanner records that a banner is up and calls
 * SetTimer(30f) on a WTimer. Update then asks the SDK for the main-page banner again whenever the
 * timer, queried with that flag, reports expiry while the flag is still set. Level reports reach
 * the SDK only when it is a LorrofenSDK.
 */
using System;
using UnityEngine;

public class AdManager : MagicSingleton<AdManager>
{
    public static class BANNER_1_POS_type
    {
        public const int MAIN_PANEL = AdConstants.GRAVITY_BOTTOM;
    }

    public static class BANNER_1_LOCATION_type
    {
        public const string main = AdConstants.PAGE_MAIN;
    }

    private IAdSDK mAdSDK;
    /// <summary>
    /// ShowBanner checks this flag to skip repeat calls, and only HideBanner clears it.
    /// </summary>
    private bool isBannerShow = false;
    private WTimer wTimer;

    void Start()
    {
        DontDestroyOnLoad(gameObject);
        // The timer starts with -1f; ShowBanner calls SetTimer(30f) on it before each banner it
        // shows.
        wTimer = new WTimer(-1f);
        mAdSDK = MagicSingleton<LorrofenSDK>.Instance;
    }

    public void Update()
    {
        if (wTimer == null)
        {
            wTimer = new WTimer(30f);
        }

        // The repeat request uses gravity 1 and the main page, not the arguments of the last
        // ShowBanner call.
        if (wTimer.IsExpired(isBannerShow) && isBannerShow)
        {
            Debug.Log("----->AdManager::Update[expired,show banner again]");
            mAdSDK.ShowBanner(1, AdConstants.PAGE_MAIN);
        }
    }

    /// <summary>
    ///     展示Banner,如果Banner当前已经展示，则不重新调用
    /// </summary>
    /// <param name="gravity"></param>
    /// <param name="eventType"></param>
    public void ShowBanner(int gravity, string eventType)
    {
        // While the flag is set, a second call is ignored, so a banner with a different gravity or
        // page cannot replace the current one until HideBanner runs.
        if (isBannerShow)
        {
            return;
        }

        wTimer.SetTimer(30f);
        mAdSDK.ShowBanner(gravity, eventType);
        isBannerShow = true;
    }

    public void HideBanner()
    {
        // Clearing the flag also stops the repeat requests in Update.
        isBannerShow = false;
        mAdSDK.HideBanner();
    }

    public void ShowVideo(string type)
    {
        mAdSDK.ShowVideo(type);
    }

    public void HideVideo()
    {
        mAdSDK.HideVideo();
    }

    public void ShowNative(int width, int height, int x, int y, string page)
    {
        mAdSDK.ShowNative(width, height, x, y, page);
    }

    public void HideNative()
    {
        mAdSDK.HideNative();
    }

    public void ShowInterstitial(string type)
    {
        mAdSDK.ShowInterstitial(type);
    }

    public void ShowExit()
    {
        mAdSDK.ShowExit();
    }

    public void GotoMarket()
    {
        mAdSDK.GotoMarket();
    }

    public bool CanRate()
    {
        return mAdSDK.CanRate();
    }

    /// <summary>
    ///     上报开始关卡信息
    /// </summary>
    /// <param name="level"></param>
    public void StartLevel(string level)
    {
        // Only LorrofenSDK gets level reports; with any other SDK this call does nothing.
        if (mAdSDK is LorrofenSDK)
        {
            LorrofenSDK lorrofenSDK = (LorrofenSDK) mAdSDK;
            lorrofenSDK.startLevel(level);
        }
    }

    /// <summary>
    ///     上报关卡失败信息
    /// </summary>
    /// <param name="level"></param>
    public void FailLevel(string level)
    {
        if (mAdSDK is LorrofenSDK)
        {
            LorrofenSDK lorrofenSDK = (LorrofenSDK) mAdSDK;
            lorrofenSDK.failLevel(level);
        }
    }

    /// <summary>
    ///     上报通关信息
    /// </summary>
    /// <param name="level"></param>
    public void FinishLevel(string level)
    {
        if (mAdSDK is LorrofenSDK)
        {
            LorrofenSDK lorrofenSDK = (LorrofenSDK) mAdSDK;
            lorrofenSDK.finishLevel(level);
        }
    }

    public void AddAction(string key, Action action)
    {
        mAdSDK.AddAction(key, action);
    }
}
