/*
 * Bridges the game to an Android activity through Unity's JNI wrappers, and takes ad results back
 * through the IAdCallback methods. On Android, Awake gets the current activity and its application
 * context, then hands the activity an AdCallBack that wraps this instance. Most calls are
 * forwarded by name to the activity; the rest go to static Java classes held in fields. Each
 * helper skips the call when its target is null, so without an activity the activity-bound calls
 * do nothing and queries fall back to defaults. Reward results credit coins and run one-shot
 * actions registered through AddAction.
 */
using System;
using UnityEngine;

public class LorrofenSDK : MagicSingleton<LorrofenSDK>, IAdSDK, IAdCallback
{
    private AndroidJavaObject activity;  //当前activity
    private AndroidJavaClass sdkClass;   //SDK类
    private AndroidJavaClass umengClass;   //umeng类
    private AndroidJavaClass umengEventClass;
    private AndroidJavaClass adjustClass; //Adjust监测
    private AndroidJavaClass facebookLikeClass;   //FacebookLike -- 跳转

    /// <summary>
    /// One-shot handlers for OnSuccess: videoAction runs after a video reward and rateAction after
    /// the rating reward, and each is cleared once it runs.
    /// </summary>
    private Action videoAction;
    private Action rateAction;

    private void Awake()
    {
        // Only Android has a UnityPlayer activity; elsewhere activity and _context stay null, and
        // the null checks below rely on that.
        if (Application.platform == RuntimePlatform.Android)
        {
            AndroidJavaClass player = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            activity = player.GetStatic<AndroidJavaObject>("currentActivity");
            _context = activity.Call<AndroidJavaObject>("getApplicationContext");
            // This goes through SafeActivityCall, so activity must already be set, as it is two
            // lines above.
            SetAdCallBack(new AdCallBack(this));
        }
    }

    /// <summary>
    /// With no extra arguments, C# passes an empty array, so the first branch is taken; args is
    /// null only when a caller passes null explicitly, as in SafeActivityCall("x", null).
    /// </summary>
    public void SafeActivityCall(string method, params object[] args)
    {
        if (activity != null)
        {
            if (args != null)
            {
                activity.Call(method, args);
            }
            else
            {
                activity.Call(method);
            }
        }
    }

    /// <summary>
    /// Returns default(T) (false, 0 or null) when there is no activity, which is what CanRate
    /// reports off Android.
    /// </summary>
    public T SafeActivityCall<T>(string method, params object[] args)
    {
        if (activity != null)
        {
            if (args != null)
            {
                return activity.Call<T>(method, args);
            }
            else
            {
                return activity.Call<T>(method);
            }
        }
        return default(T);
    }
    
    /// <summary>
    /// Queues the runnable on the activity's runOnUiThread so the Java view code runs on the
    /// Android UI thread; without an activity the runnable never runs.
    /// </summary>
    public void RunOnUIThread(AndroidJavaRunnable r)
    {
        SafeActivityCall("runOnUiThread", r);
    }

    /// <summary>
    /// Static calls on sdkClass are skipped while it is null; the generic form then returns
    /// default(T).
    /// </summary>
    private void SafeCall(string method, params object[] args)
    {
        if (sdkClass != null)
        {
            sdkClass.CallStatic(method, args);
        }
    }

    private T SafeCall<T>(string method, params object[] args)
    {
        return sdkClass != null ? sdkClass.CallStatic<T>(method, args) : default(T);
    }
    
    #region 原生信息流
    /// <summary>
    /// AndroidJavaRunnable takes no arguments, so ShowNative stores its values here and _ShowNative
    /// reads them later on the UI thread; a second ShowNative before that overwrites them, so the
    /// latest values are the ones used.
    /// </summary>
    private int _nativeWidth;
    private int _nativeHeight;
    private int _nativeX;
    private int _nativeY;
    public void ShowNative(int width, int height, int x, int y, string page)
    {
        _nativeWidth = width;
        _nativeHeight = height;
        _nativeX = x;
        _nativeY = y;
        RunOnUIThread(new AndroidJavaRunnable(_ShowNative));
    }

    void _ShowNative()
    {
        SafeCall("showNative", activity, _nativeWidth, _nativeHeight, _nativeX, _nativeY, "main");
    }

    public void HideNative()
    {
        RunOnUIThread(new AndroidJavaRunnable(_HideNative));
    }

    void _HideNative()
    {
        // Hiding goes to the activity instead of sdkClass and passes no arguments.
        SafeActivityCall("hideNative");
    }
    #endregion

    #region 视频
    public bool HasVideo()
    {
        bool hasVideo = false;
        if (activity != null)
        {
            hasVideo = SafeActivityCall<bool>("hasVideo", "main");
        }
        else
        {
            hasVideo = false;
        }
        return hasVideo;
    }
    #endregion

    #region 配置信息
    public string GetOnlineParam(string key)
    {
        // The guard checks activity, but the value comes from sdkClass: with no activity the
        // result is string.Empty, and with an activity but a null sdkClass it is null.
        if (activity != null)
        {
            return SafeCall<string>("getOnlineParam", key);
        }
        return string.Empty;
    }
    #endregion

    #region 任务
    public bool HasTaskList()
    {
        if (activity != null)
        {
            // 0, true and null are passed through unchanged; the result is false with no activity,
            // and also false when sdkClass is null.
            return SafeCall<bool>("hasOffer", 0, true, null);
        }
        return false;
    }

    /// <summary>
    /// 道具墙
    /// </summary>
    public void ShowTaskOffer(string enterType)
    {
        if (activity != null)
        {
            Debug.Log("调用JAVA端API--ShowTaskOffer--enterType=" + enterType);
            SafeCall("showOffer", 0, enterType);
        }
    }

    public void StatisticalWindowEvent(string type)
    {
        if (activity != null)
        {
            Debug.Log("调用JAVA端API--statisticalWindowEvent--type=" + type);
            SafeCall("statisticalWindowEvent", type);
        }
    }

    public bool GetCheckCtrl()
    {
        // Starts as true, so the check passes when there is no activity; with an activity but a
        // null sdkClass, SafeCall<bool> returns false.
        bool isCheckCtrlOk = true;
        if (activity != null)
        {
            isCheckCtrlOk = SafeCall<bool>("getCheckCtrl");
        }
        Debug.Log("<color=red>getCheckCtrl = " + isCheckCtrlOk + "</color>");
        return isCheckCtrlOk;
    }
    #endregion

    #region 退出
    public void Exit()
    {
        RunOnUIThread(new AndroidJavaRunnable(_Exit));
    }

    void _Exit()
    {
        SafeCall("exit", activity);
    }
    #endregion

    #region Adjust监测
    /// <summary>
    /// 发送Adjust监测 【暂时已转移至Java端处理】
    /// </summary>
    /// <param name="eventName"></param>
    public void AdjustEvent(string eventName)
    {
        // Builds a Java AdjustEvent from the name and passes it to the static trackEvent; the log
        // line runs only after trackEvent returns.
        if (adjustClass != null)
        {
            AndroidJavaObject au = new AndroidJavaObject("com.adjust.sdk.AdjustEvent", eventName);
            adjustClass.CallStatic("trackEvent", au);
            Debug.Log("Adjust统计事件ID ： " + eventName + " , 发送成功！");
        }
    }
    #endregion

    #region Umeng
    //Umeng
    private void UmengSafeCall(string method, params object[] args)
    {
        if (umengClass != null)
        {
            umengClass.CallStatic(method, args);
        }
    }

    private T UmengSafeCall<T>(string method, params object[] args)
    {
        return umengClass != null ? umengClass.CallStatic<T>(method, args) : default(T);
    }

    //游戏统计
    //1.关卡开始
    public void startLevel(string EventId)
    {
        Debug.Log("<color=yellow>startLevel" + EventId + "</color>");
        // These level events go to the activity, the same methods StartLevel and the others at the
        // end of the class use; this version only adds the coloured log line.
        SafeActivityCall("startLevel", EventId);
    }
    //2.关卡结束
    public void finishLevel(string EventId)
    {
        Debug.Log("<color=yellow>finishLevel" + EventId + "</color>");
        SafeActivityCall("finishLevel", EventId);
    }
    //3.关卡失败
    public void failLevel(string EventId)
    {
        Debug.Log("<color=yellow>failLevel" + EventId + " </color>");
        SafeActivityCall("failLevel", EventId);
    }
    //4.Umeng计价统计
    public void UMAnalayzForPaySuccess(double money, string itemID, int number, double gameMoney, int source = 1)
    {
        Debug.Log(
            "<color=yellow>money =" + money + ",itemID = " + itemID + ",number = " + number + ",gameMoney = " + gameMoney +
            ",source = " + source + " </color>");
        // Goes through umengClass and is skipped while that is null; source is 1 when omitted.
        UmengSafeCall("pay", money, itemID, number, gameMoney, source);
    }
    #endregion

    #region UmengEvent
    //UmengEvent
    private void UmengEventSafeCall(string method, params object[] args)
    {
        if (umengEventClass != null)
        {
            umengEventClass.CallStatic(method, args);
        }
    }

    private T UmengEventSafeCall<T>(string method, params object[] args)
    {
        return umengEventClass != null ? umengEventClass.CallStatic<T>(method, args) : default(T);
    }

    /// <summary>
    /// Both overloads pass the activity first, then the event id and any parameter; the log line is
    /// written even when no activity exists.
    /// </summary>
    public void onEvent(string eventId, string param)
    {
        Debug.Log("<color=yellow>onEvent : " + eventId + "  |  " + param + "</color>");
        if (activity != null)
        {
            UmengEventSafeCall("onEvent", activity, eventId, param);
        }
    }

    public void onEvent(string eventId)
    {
        Debug.Log("<color=yellow>onEvent : " + eventId + "</color>");
        if (activity != null)
        {
            UmengEventSafeCall("onEvent", activity, eventId);
        }
    }
    #endregion

    #region FacebookLike
    //FacebookLike
    private void FacebookLikeSafeCall(string method, params object[] args)
    {
        if (facebookLikeClass != null)
        {
            facebookLikeClass.CallStatic(method, args);
        }
    }

    public void OpenFacebook(string url)
    {
        if (activity != null)
        {
            FacebookLikeSafeCall("openFacebook", activity, url);
        }
    }
    #endregion

    #region 原生吐司
    /// <summary>
    /// Holds the text for the parameterless _showToast runnable; if two toasts are queued before
    /// either runs, both show the newer value.
    /// </summary>
    private string _toastData;
    private AndroidJavaObject _context; //上下文

    public void ShowAndroidToast(string data)
    {
        if (activity != null && _context != null)
        {
            // Null or empty text is replaced with "error", so the toast always has text.
            if (string.IsNullOrEmpty(data))
            {
                _toastData = "error";
            }
            else
            {
                _toastData = data;
            }
            activity.Call("runOnUiThread", new AndroidJavaRunnable(_showToast));
        }
    }

    void _showToast()
    {
        AndroidJavaClass JCtoast = new AndroidJavaClass("android.widget.Toast");
        // Wrapped as java.lang.String so that it matches the CharSequence parameter of makeText;
        // LENGTH_SHORT is read from the Toast class.
        AndroidJavaObject text = new AndroidJavaObject("java.lang.String", _toastData);
        AndroidJavaObject obj = JCtoast.CallStatic<AndroidJavaObject>("makeText", _context, text, JCtoast.GetStatic<int>("LENGTH_SHORT"));
        obj.Call("show");
    }
    #endregion

    #region O5_3
    /// <summary>
    /// Everything in this region forwards to activity methods of the same name, so it works without
    /// sdkClass.
    /// </summary>
    public void ShowInterstitial(string type)
    {
        SafeActivityCall("showInterstitial", type);
    }

    public void ShowVideo(string type)
    {
        SafeActivityCall("showVideo", type);
    }

    public void HideVideo()
    {
        SafeActivityCall("hideVideo");
    }

    public void ShowBanner(int gravity, string eventType)
    {
        SafeActivityCall("showBanner", gravity, eventType);
    }

    public void HideBanner()
    {
        SafeActivityCall("hideBanner");
    }

    public void ShowExit()
    {
        SafeActivityCall("showExit");
    }

    public void GotoMarket()
    {
        SafeActivityCall("gotoMarket");
    }

    public void SetAdCallBack(AdCallBack callback)
    {
        SafeActivityCall("setAdCallBack", callback);
    }

    /// <summary>
    /// Only logged; no action is run or cleared, so a registered action stays until a later
    /// success.
    /// </summary>
    public void OnFaild(int errCode, string msg)
    {
        Debug.Log("----->OnFaild");
    }

    public void OnSuccess(int resultCode, string msg)
    {
        // Only codes 11, 3 and 5 are handled; any other code does nothing.
        switch (resultCode)
        {
            case 11:
                // Code 11 pays once: with the flag at 0, coinNum rises by 100 (40 becomes 140) and
                // the flag becomes 1, so a repeated code 11 adds nothing and does not run
                // rateAction.
                if (Prefs.isGotRateCoins == 0)
                {
                    Prefs.coinNum += 100;
                    Prefs.isGotRateCoins = 1;
                    Debug.Log("----->AdConstants.RESULT_CODE_GOTOMSRKET");
                    if (rateAction != null)
                    {
                        rateAction();
                        rateAction = null;
                    }
                }
                break;
            case 5:
            case 3:
                // Codes 3 and 5 add 25 coins every time (140 becomes 165), even when no
                // videoAction is registered.
                Prefs.coinNum += 25;
                Debug.Log("----->AdConstants.RESULT_CODE_VIDEO");
                if (videoAction != null)
                {
                    videoAction();
                    // Cleared after running, so each AddAction("video", ...) is used up by a
                    // single reward.
                    videoAction = null;
                }
                else
                {
                    Debug.Log("----->AdConstants.RESULT_CODE_VIDEO videoAction is null");
                }
                break;
        }
    }

    public void OnMessage(int code, string msg)
    {
        Debug.Log("----->OnMessage");
    }

    public bool CanRate()
    {
        return SafeActivityCall<bool>("canRate");
    }

    /// <summary>
    /// Only "video" and "rate" are recognised, and other keys are ignored; a new action replaces an
    /// earlier one that has not run yet.
    /// </summary>
    public void AddAction(string key, Action action)
    {
        switch (key)
        {
            case "video":
                videoAction = action;
                break;
            case "rate":
                rateAction = action;
                break;
        }
    }
    #endregion

    #region SpBaseAnalysisInterface
    /// <summary>
    /// These three send to the same activity methods as startLevel, finishLevel and failLevel
    /// above, without the log line.
    /// </summary>
    public void StartLevel(string level)
    {
        SafeActivityCall("startLevel", level);
    }

    public void FailLevel(string level)
    {
        SafeActivityCall("failLevel", level);
    }

    public void FinishLevel(string level)
    {
        SafeActivityCall("finishLevel", level);
    }
    #endregion
}
