/// <summary>
/// Holds the string and integer constants shared by the ad code: ad types, message types, page
/// names passed as the location of an ad request, banner gravity values and result codes.
/// </summary>
public class AdConstants
{
    //type
    public const string TYPE_INTERSTITIAL = "interstitial";
    /// <summary>
    /// TYPE_INTERSTITIAL, TYPE_VIDEO and the MT_* values below are compared with the second and
    /// first comma-separated fields of a message in MagicAndroidSDK.GetSDKMessage.
    /// </summary>
    public const string TYPE_VIDEO = "video";

    //messageType
    public const string MT_onAdError = "onAdError";
    public const string MT_onAdShow = "onAdShow";
    public const string MT_onAdClicked = "onAdClicked";
    public const string MT_onAdClosed = "onAdClosed";
    public const string MT_onRewarded = "onRewarded";

    //page 
    public const string PAGE_GIFT = "gift";
    public const string PAGE_HOME = "home";
    public const string PAGE_MAIN = "main";
    public const string PAGE_SUCCESS = "success";
    public const string PAGE_FAIL = "failed";
    public const string PAGE_PAUSE = "pause";
    public const string PAGE_EXIT = "exit";
    public const string PAGE_LOADING = "loading";
    public const string PAGE_OTHER = "other";
    public const string PAGE_PASS = "pass";
    public const string PAGE_SWITCHIN = "switchin";
    public const string PAGE_APPOUT = "appout";

    //native Gravity
    public const int GRAVITY_BOTTOM = 1;
    public const int GRAVITY_TOP = 2;

    //ResultCode
    public const int RESULT_CODE_VIDEO = 5;
    public const int RESULT_CODE_INTERSTITIAL = 3;
    public const int RESULT_CODE_GOTOMSRKET = 11;
}
