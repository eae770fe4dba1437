using System.Text.Json;
using UnityEngine;

/// <summary>
/// Static face over MagicSdk for panels and MFineBootDataHelper.
/// </summary>
public static class MagicSDKUtil
{
    private const string EMAIL_ADDRESS = "support@example.com";

    /// <summary>
    /// Rating is offered once, after this many levels have been started (Prefs.PlayTimeTrack).
    /// </summary>
    private const int RATE_PLAY_TIMES = 3;

    public static string MagicGetOnlineParam(string key)
    {
        return MagicSingleton<MagicSdk>.Instance.GetOnlineParam(key);
    }

    public static bool MagicHasVideo()
    {
        return MagicSingleton<MagicSdk>.Instance.HasVideo();
    }

    public static void MagicShowInterstitial()
    {
        MagicSingleton<MagicSdk>.Instance.ShowInterstitial();
    }

    public static void MagicShowBanner(int type)
    {
        if (type == AdConstants.GRAVITY_TOP)
        {
            MagicSingleton<MagicSdk>.Instance.ShowBannerTop();
        }
        else
        {
            MagicSingleton<MagicSdk>.Instance.ShowBanner();
        }
    }

    /// <summary>
    /// An online param holds a JSON object, e.g. {"open":1,"cdSeconds":30}; gives the key's value as
    /// text ("1", "30"), or an empty string when the config or the key is missing.
    /// </summary>
    public static string ParseUMengOnlineConfig(string config, string key)
    {
        JsonElement value;
        if (string.IsNullOrEmpty(config) || !JsonDocument.Parse(config).RootElement.TryGetProperty(key, out value))
        {
            return string.Empty;
        }
        return value.ValueKind == JsonValueKind.String ? value.GetString() : value.GetRawText();
    }

    public static void SendEmailToUS()
    {
        Application.OpenURL("mailto:" + EMAIL_ADDRESS);
    }

    /// <summary>
    /// True once, when the rating prompt has never opened and enough levels have been started.
    /// showShareCard asks for RatingStarPanel instead of RatingPanel where the store can't be reached.
    /// </summary>
    public static bool ShowRateBoard(int playTimeTrack, bool isNeedShowBillingAfterRate, out bool showShareCard)
    {
        showShareCard = !AdManager.Instance.CanRate();
        return Prefs.IsRate == 0 && playTimeTrack >= RATE_PLAY_TIMES;
    }
}
